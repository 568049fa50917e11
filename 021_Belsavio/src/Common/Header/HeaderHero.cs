/*
 * Shows the hero's thumbnail, level, experience bar and captured or sealed state from a
 * HeaderHeroViewModel. Values are applied when Start runs with a model present, whenever a
 * non-null model is assigned, and when ThumbnailImageId, HeroLevelParameter or HeroStatusType
 * change. The last applied status is remembered, so the death voice plays only on later status
 * updates and never on the first one.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Header
{
	[DataContextType(typeof(HeaderHeroViewModel))]
	public class HeaderHero : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private GameObject _heroGroup;

		[SerializeField]
		private RawImage _heroImage;

		[SerializeField]
		private Image _capturedImage;

		[SerializeField]
		private Text _levelText;

		[SerializeField]
		private Slider _expSlider;

		/// <summary>
		/// Null until the first SetHeroStatusType call; it is used only to tell the first call from
		/// later ones.
		/// </summary>
		private HeroStatusType? _heroStatusType;

		Type IDataContextType.DataContextType
		{
			get { return typeof(HeaderHeroViewModel); }
		}

		public HeaderHeroViewModel ViewModel
		{
			get { return (HeaderHeroViewModel)DataContext; }
		}

		private void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;

				SetThumbnailImageId(ViewModel == null ? 0 : ViewModel.ThumbnailImageId);
				SetHeroLevelParameter(ViewModel == null ? null : ViewModel.HeroLevelParameter);
				SetHeroStatusType(ViewModel == null ? HeroStatusType.Active : ViewModel.HeroStatusType);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "ThumbnailImageId":
						SetThumbnailImageId(ViewModel == null ? 0 : ViewModel.ThumbnailImageId);
						break;
					case "HeroLevelParameter":
						SetHeroLevelParameter(ViewModel == null ? null : ViewModel.HeroLevelParameter);
						break;
					case "HeroFriendshipPointLevelParameter":
						break;
					case "HeroStatusType":
						SetHeroStatusType(ViewModel == null ? HeroStatusType.Active : ViewModel.HeroStatusType);
						break;
					case "HasAlertEnemy":
						break;
				}
			});

			if (ViewModel != null)
			{
				SetThumbnailImageId(ViewModel == null ? 0 : ViewModel.ThumbnailImageId);
				SetHeroLevelParameter(ViewModel == null ? null : ViewModel.HeroLevelParameter);
				SetHeroStatusType(ViewModel == null ? HeroStatusType.Active : ViewModel.HeroStatusType);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}

		private void SetHeroLevelParameter(ILevelParameter value)
		{
			// A null parameter leaves the previous level text and bar untouched.
			if (value == null) return;

			_levelText.text = value.Level.ToString();
			// The bar value is the progress scaled by the constant; a progress of 0.5 with a
			// constant of 100 would give 50.
			var sliderRate = value.GetExpProgress() * ViewConstants.HeroExpSliderMaxtValue;
			_expSlider.value = sliderRate;
		}

		private void SetThumbnailImageId(int value)
		{
			// The texture load is started and not awaited, so the image changes only when the load
			// completes.
			_heroImage.SetHeroHeaderTextureAsync(this.GetAssetManager(), value);
		}

		private void SetHeroStatusType(HeroStatusType value)
		{
			// Skipped on the first call, so a hero that is already dead when the header first
			// binds stays silent. After that, the voice plays each time Dead is applied, even if
			// the status was Dead before.
			if (_heroStatusType != null)
			{
				switch (value)
				{
					case HeroStatusType.Dead:
						this.PlayVoice(VoiceType.Dead);
						break;
					case HeroStatusType.Inactive:
						break;
				}
			}

			// Captured shows the hero with the captured overlay, Sealed hides both, and any other
			// status shows the hero without the overlay.
			switch (value)
			{
				case HeroStatusType.Captured:
					_heroGroup.SetActive(true);
					_capturedImage.gameObject.SetActive(true);
					break;
				case HeroStatusType.Sealed:
					_heroGroup.SetActive(false);
					_capturedImage.gameObject.SetActive(false);
					break;
				default:
					_heroGroup.SetActive(true);
					_capturedImage.gameObject.SetActive(false);
					break;
			}

			_heroStatusType = value;
		}
	}
}
