/*
 * Shows one rotating banner's image and a "new" marker, and sends taps back to its model. On start
 * it subscribes to data-context replacement and to source property changes. Then, if a model is
 * already set, it applies that model once. A tap plays a sound and calls the model's OnTapBanner,
 * which sets IsNew to false. That change comes back through the property-change handler and hides
 * the marker.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using System;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(AnnouncementBannerContentModel))]
	public class AnnouncementBannerContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		Button _bannerButton;

		[SerializeField]
		RawImage _bannerRawImage;

		[SerializeField]
		CanvasGroup _newIconCanvasGroup;

		System.Type IDataContextType.DataContextType
		{
			get { return typeof(AnnouncementBannerContentModel); }
		}

		public AnnouncementBannerContentModel ViewModel
		{
			get { return (AnnouncementBannerContentModel)DataContext; }
		}

		/// <summary>
		/// Both subscriptions are registered before the immediate apply. A model present at start
		/// is drawn at once, and later replacements or property changes are handled by the
		/// subscriptions.
		/// </summary>
		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
				SetImageId(ViewModel?.ImageId ?? 0);
				SetIsNew(ViewModel?.IsNew ?? false);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(AnnouncementBannerContentModel.ImageId):
						SetImageId(ViewModel?.ImageId ?? 0);
						break;

					case nameof(AnnouncementBannerContentModel.IsNew):
						SetIsNew(ViewModel?.IsNew ?? false);
						break;

					// Duration and banner changes are deliberately ignored, since nothing drawn
					// here depends on them.
					case nameof(AnnouncementBannerContentModel.DurationSeconds):
					case nameof(AnnouncementBannerContentModel.Banner):
						break;
				}
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetImageId(ViewModel?.ImageId ?? 0);
				SetIsNew(ViewModel?.IsNew ?? false);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
		}
		private void SetBindingThis(AnnouncementBannerContentModel value)
		{
			// The button is enabled only when the banner has a transition action. The click
			// subscription goes into DataContextDisposables rather than Disposables, which ties it
			// to the current data context.
			if (value.Banner.TransitionAction != null)
			{
				_bannerButton.interactable = true;
				DataContextDisposables.Add(
					Click.Subscribe(() => {
						this.Play(SoundEffectNames.OkSmall).FireAndForget();
						ViewModel.OnTapBanner(); }));
			}
			else
			{
				_bannerButton.interactable = false;
			}
		}
		private void SetImageId(int value)
		{
			_bannerRawImage.SetBannerTextureAsync(
				this.GetAssetManager(), value,
				WWWBannerTextureType.Announcement);
		}
		private void SetIsNew(bool value)
		{
			// Alpha 0 hides the icon while its GameObject stays active.
			_newIconCanvasGroup.alpha = value ? 1 : 0;
		}
	}
}
