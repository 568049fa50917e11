/*
 * Shows an equipment-series banner whose texture is chosen by the bound model's ImageId. The
 * banner is reloaded when the data context is replaced, when ImageId raises a change, and once at
 * start if a model is already bound. Changes to Master are ignored.
 */
using System;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
	[DataContextType(typeof(SmithyEquipmentSeriesContentModel))]
	public class SmithyEquipmentSeriesContent : CommonTangibleView, IComposite, IAssetConsumer
	{
		#region Editor

		[SerializeField]
		RawImage _bannerImage;

		#endregion

		#region View Model

		public SmithyEquipmentSeriesContentModel ViewModel
		{
			get { return (SmithyEquipmentSeriesContentModel)DataContext; }
		}

		#endregion

		#region Setup

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;

					// When no model is bound, the ?? supplies 0 as the image id.
					SetImageId(ViewModel?.ImageId ?? 0);
				})
				;

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ViewModel.ImageId):
							SetImageId(ViewModel?.ImageId ?? 0);
							break;

						case nameof(ViewModel.Master):
						default:
							break;
					}
				})
				;

			if (ViewModel != null)
			{
				SetImageId(ViewModel?.ImageId ?? 0);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		#endregion

		#region Property

		private void SetImageId(int value)
		{
			// The texture load is not awaited, so several quick ImageId changes each start their
			// own load.
			_bannerImage.SetBannerTextureAsync(this.GetAssetManager(), value, WWWBannerTextureType.EquipmentSeries).FireAndForget();
		}
		#endregion
	}
}
