/*
 * Keeps the camera viewport between 9:16 and 3:4 by adding bars, recalculating in Awake and
 * whenever the screen size changes, edit mode included.
 */
using UnityEngine;

namespace Belsavio
{
	[ExecuteInEditMode, RequireComponent (typeof (Camera))]
	public class CameraRectManager : MonoBehaviour
	{
		Camera _camera;
		Vector2 _resolution;

		void Awake ()
		{
			_camera = GetComponent<Camera> ();
			_resolution = new Vector2 (Screen.width, Screen.height);
			SetAspectRatio ();
		}

		void Update ()
		{
			if ((_resolution.x != Screen.width) || (_resolution.y != Screen.height)) {
				_resolution.x = Screen.width;
				_resolution.y = Screen.height;

				SetAspectRatio ();
			}
		}

		void SetAspectRatio ()
		{
			float scaleWidth, scaleHeight;

			// 現在のアスペクト比を計算
			float ratio = (float)Screen.width / (float)Screen.height;
			// ゲームの解像度を設定（ここでは、9:16の縦長の画面）
			Rect rect = new Rect (0, 0, 1, 1);

			//  9:16よりも縦長、または3:4よりも横長の場合
			//  Camera.rectを調整する
			if (ratio < 0.5625 || ratio > 0.75) {

				// Example: 1080×2400 gives 0.45, so 0.45 / 0.5625 = 0.8 and bars of 0.1 top and
				// bottom. 2048×1536 gives 1.333 / 0.75 = 1.778, so width 0.5625 at x 0.21875.
				// Ratios from 0.5625 to 0.75 keep the full rect.
				float base_ratio = ratio < 0.5625 ? 0.5625f : 0.75f;
				//現在のアスペクト比 / 変更したいアスペクト比を計算
				scaleHeight = (ratio / base_ratio);
				// 上下の余白を設定
				if (1f > scaleHeight) {
					rect.x = 0;
					rect.y = (1f - scaleHeight) / 2f;
					rect.width = 1;
					rect.height = scaleHeight;
				} else {// 左右の余白を設定
					scaleWidth = 1f / scaleHeight;
					rect.x = (1f - scaleWidth) / 2f;
					rect.y = 0;
					rect.width = scaleWidth;
					rect.height = 1;
				}
			}

			// カメラのrect値に出力する値を設定
			_camera.rect = rect;
		}
	}
}
