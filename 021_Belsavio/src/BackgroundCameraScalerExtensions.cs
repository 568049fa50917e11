/*
 * Zooms a BackgroundCameraScaler out by a fraction of its current scale, animating with a duration
 * of 500 unless already at MinScale.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio
{
	public static class BackgroundCameraScalerExtensions {
		public static Task ScaleAsync (this BackgroundCameraScaler scaler, float ratio, CancellationToken ct) {
			// Scale 2 with ratio 0.25 gives 2 − 0.5 = 1.5, floored at MinScale.
			var scale = Math.Max (scaler.Scale - ratio * scaler.Scale, scaler.MinScale);
			return (scaler.Scale == scaler.MinScale)
				? Task.CompletedTask
				: scaler.UpdateScaleAsync (scale, 500, ct);
		}
	}
}
