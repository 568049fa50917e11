/*
 * Camera image effect that blurs each rendered frame by passing it back and forth between two
 * temporary render textures through shader passes 1 and 2, _iteration times. Zero iterations copy
 * the frame unchanged. Show and Hide animate the count between its current value and 4 or 0;
 * hiding ends by zeroing it and disabling the component, and SetBlur re-enables it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Timeline;
using UnityEngine;

/// <summary>
/// ガウスブラーフィルター
/// </summary>
[ExecuteInEditMode]
public class GaussianBlurFilter : MonoBehaviour
{
    enum DownSampleMode
    {
        Off,
        Half,
        Quarter,
    }

    [SerializeField]    Shader     _shader;
    [SerializeField]    DownSampleMode  _downSampleMode;
    [SerializeField, Range(0, 8)] int _iteration;
    Material _material;

	int DefaultIteration = 4;

	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// 処理負荷軽減のため、iteration = 0の場合は画像を加工しない
		if (_iteration == 0) {
			Graphics.Blit(source, destination);
			return;
		}

        // The material is built once from _shader and flagged so it is neither shown nor saved
        // with the scene.
        if (_material == null) {
            _material = new Material(_shader);
            _material.hideFlags = HideFlags.HideAndDontSave;
        }

        // エフェクト用に縮小テクスチャを作る
        RenderTexture rt0, rt1;
        // Half copies plainly into half-size targets (1920×1080 becomes 960×540); Quarter shrinks
        // through shader pass 0; Off keeps full size.
        if (_downSampleMode == DownSampleMode.Half)
        {
            rt0 = RenderTexture.GetTemporary(source.width / 2, source.height / 2);
            rt1 = RenderTexture.GetTemporary(source.width / 2, source.height / 2);
            Graphics.Blit (source, rt0);
        }
        else if (_downSampleMode == DownSampleMode.Quarter)
        {
            rt0 = RenderTexture.GetTemporary(source.width / 4, source.height / 4);
            rt1 = RenderTexture.GetTemporary(source.width / 4, source.height / 4);
            // 縮小テクスチャに変換
            Graphics.Blit (source, rt0, _material, 0);
        }
        else
        {
            rt0 = RenderTexture.GetTemporary(source.width, source.height);
            rt1 = RenderTexture.GetTemporary(source.width, source.height);
            Graphics.Blit (source, rt0);
        }

		// エフェクトを目一杯かける
		for (int i = 0; i < _iteration; i++) {
			// One iteration is pass 1 into rt1 then pass 2 back into rt0, so the result always
			// ends in rt0.
			Graphics.Blit (rt0, rt1, _material, 1);
			Graphics.Blit (rt1, rt0, _material, 2);
		}

		// 描画先のレンダリングテクスチャに出力
		Graphics.Blit (rt0, destination);

		// Both temporaries are returned every frame, so nothing is held between frames.
		RenderTexture.ReleaseTemporary (rt0);
		RenderTexture.ReleaseTemporary (rt1);
	}

	public Task ShowBlurAsync(float duration, CancellationToken ct)
	{
		return StartAnimationAsync (duration, _iteration, DefaultIteration, ct);
	}

	public Task HideBlurAsync(float duration, CancellationToken ct)
	{
		// HideBlur runs only after the count reaches 0, disabling the effect entirely.
		return StartAnimationAsync (duration, _iteration, 0, ct)
			.Then (_ => HideBlur ());
	}

	public void ShowBlur ()
	{
		SetBlur (DefaultIteration);
	}

	public void HideBlur() 
	{
		_iteration = 0;
		this.enabled = false;
	}

	Task StartAnimationAsync(float duration, int from, int to, CancellationToken ct)
	{
        // An already cancelled token throws here instead of returning a completed task.
        ct.ThrowIfCancellationRequested ();

        // Seconds become the integer given to Duration: 0.3 becomes 300. Starting from 0 eases in,
        // otherwise out.
        var anim = new IntegerAnimation {
			Duration = new Duration((int) (duration * 1000f)),
			From = from,
			To = to,
			EasingFunction = new CubicEase {
				Mode = (from == 0) ? EasingMode.EaseIn : EasingMode.EaseOut,
			}
		};

		return anim.StartAsync (() => {
			// Skips updates once the component has been destroyed, since Unity's comparison then
			// reports null.
			if (this != null) {
				SetBlur (anim.Value);
			}
		}, ct);
	}
    
    void SetBlur(int iteration)
    {
        if (!this.enabled) {
            this.enabled = true;
        }
        _iteration = iteration;
    }
}
