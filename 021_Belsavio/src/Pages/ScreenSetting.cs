/*
 * Applies display settings. The frame rate follows FPS tiers. On non-PC platforms the resolution
 * becomes a fullscreen size scaled down from the screen captured at construction, keeping that
 * aspect ratio. ScreenSize and AspectRatio come from the page panel's RectTransform, not from the
 * device screen.
 */
using Belsavio.DataModels;
using UnityEngine;
using Screen = UnityEngine.Screen;

namespace Belsavio.Pages
{
    /// <summary>
    /// インゲームの設定を変更するクラス
    /// </summary>
    public class ScreenSetting : IScreenSetting
    {
        private const float MaxHeight = 1280.0f;

        public ScreenSetting(
            RectTransform upperPanel,
            RectTransform pagePanel)
        {
            UpperPanel = upperPanel;
            _pagePanel = pagePanel;

            // Captured once. Setting a resolution later changes Screen.width and Screen.height, so
            // keeping these values lets every tier scale from the starting size rather than from
            // the previous choice.
            _bestQualityScreenWidth = Screen.width;
            _bestQualityScreenHeight = Screen.height;
        }

        /// <summary>
        /// ゲーム画面のサイズを取得する
        /// </summary>
        public Vector2 ScreenSize
        {
            get { return _pagePanel.sizeDelta; }
        }

        /// <summary>
        /// 上部パネル
        /// </summary>
        public RectTransform UpperPanel { get; private set; }

        /// <summary>
        /// ゲーム画面の縦横比を取得する
        /// </summary>
        public float AspectRatio
        {
            // Width over height of the page panel: a panel 720 wide and 1280 tall gives 0.5625.
            get { return ScreenSize.x / ScreenSize.y; }
        }
        
        public ResolutionType Resolution {
            set { SetResolution(value); }
        }

        public static bool IsPC
        {
            get
            {
                // True for the Windows editor and the Windows, macOS and Linux players; every
                // other platform, including other editors, counts as non-PC.
                return Application.platform == RuntimePlatform.WindowsEditor ||
                       Application.platform == RuntimePlatform.WindowsPlayer ||
                       Application.platform == RuntimePlatform.OSXPlayer ||
                       Application.platform == RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>
        /// FPS
        /// </summary>
        public FpsType Fps
        {
            set
            {
                // Max, High and Low map to 60, 30 and 15 frames per second; any other value leaves
                // the target frame rate unchanged.
                switch (value)
                {
                    case FpsType.Max:
                        SetFps(60);
                        break;
                    case FpsType.High:
                        SetFps(30);
                        break;
                    case FpsType.Low:
                        SetFps(15);
                        break;
                }
            }
        }

        public void SetFps(int fps)
        {
            Application.targetFrameRate = fps;
        }
        
        /// <summary>
        /// 解像度
        /// </summary>
        private void SetResolution(ResolutionType resolutionType)
        {
            // Values with no case keep this 1280 default.
            int height = 1280;
            switch (resolutionType)
            {
                case ResolutionType.Max:
                    height = 1600;
                    break;
                case ResolutionType.High:
                    height = 1280;
                    break;
                case ResolutionType.Medium:
                    height = 960;
                    break;
                case ResolutionType.Low:
                    height = 640;
                    break;
            }
            // No tier goes above the height captured at construction.
            if (height > _bestQualityScreenHeight)
            {
                height = _bestQualityScreenHeight;
            }
            // Width keeps the captured aspect ratio. With 1080x1920 captured, Medium gives 1080 /
            // 1920 * 960 = 540 by 960, and Max asks for 1600, below 1920, giving 900 by 1600.
            int width = (int) ((float)_bestQualityScreenWidth / _bestQualityScreenHeight * height);

            // On PC the resolution is left untouched, so the setting has no effect there.
            if (!IsPC)
            {
                Screen.SetResolution(width, height, true);
            }
        }

        private RectTransform _pagePanel;
        private int _bestQualityScreenWidth;
        private int _bestQualityScreenHeight;
    }
}
