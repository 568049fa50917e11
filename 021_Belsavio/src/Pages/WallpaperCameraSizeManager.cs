/*
 * Keeps an orthographic camera's horizontal view no narrower than at 9:16 for wallpaper mode. Each
 * Update compares the screen aspect ratio with the last one handled. When it has changed, the
 * camera size goes back to the base size captured at construction, or is enlarged for screens
 * narrower than 9:16.
 */
using System;
using WelneLio;
using UnityEngine;

namespace Belsavio.Pages
{
    /// <summary>
    /// 壁紙モード用カメラ サイズ調整
    /// </summary>
    public class WallpaperCameraSizeManager : IDisposable, IUpdatable
    {
        private const float _aspectRatioThreshold = (9f / 16f);

        public WallpaperCameraSizeManager(Camera camera)
        {
            _camera = camera;
            _baseSize = _camera.orthographicSize;
        }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            // Only sets the flag; Update does not check it.
            IsDisposed = true;
        }

        public void Update()
        {
            UpdateSize();
        }

        // 画面アスペクト比
        private float ScreenAspectRatio => (float)Screen.width / (float)Screen.height;

        // 画面の変更の有無を確認して、カメラのサイズを調整する
        private void UpdateSize()
        {
            var aspect = ScreenAspectRatio;
            // _previousAspectRatio starts at 0, so the first Update always applies a size.
            if (_previousAspectRatio == aspect)
            {
                // 画面の変更が無い場合は何もしない
                return;
            }
            
            if (_aspectRatioThreshold <= aspect)
            {
                // 9:16未満なら通常のサイズ
                _camera.orthographicSize = _baseSize;
                _previousAspectRatio = aspect;
            }
            else
            {
                // 9:16以上なら、サイズを9:16時と同じになるように調整する
                var adaptedSize = _baseSize * (_aspectRatioThreshold) / aspect;
                _camera.orthographicSize = adaptedSize;
                _previousAspectRatio = aspect;
            }
        }

        private Camera _camera;
        private float _baseSize;
        private float _previousAspectRatio;
    }
}
