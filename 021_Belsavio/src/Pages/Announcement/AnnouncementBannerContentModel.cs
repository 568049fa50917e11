/*
 * A bindable model for one rotating banner. At construction it copies the image id, unread state
 * and display duration from a RotationBanner, and it raises change notifications when those values
 * are set. One factory ties the model to an AnnouncementModel so that a tap records the read. The
 * other passes null, so a tap only clears IsNew locally.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Diagnostics;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using TaskStateMachine;
using UnityEngine;

namespace Belsavio.Pages.Announcement
{

	public class AnnouncementBannerContentModel
		: BindableBase
	{
		const int DefaultDurationSeconds = 5;
		/// <summary>
		/// The three notifying values share one struct field, and each setter passes SetProperty a
		/// ref to its own member of _value.
		/// </summary>
		struct NotifyRecord
		{
			public int ImageId;

			public bool IsNew;

			public double DurationSeconds;
		}

		NotifyRecord _value;

		AnnouncementModel _model;

		AnnouncementBannerContentModel(
			AnnouncementModel model,
			RotationBanner rotationBanner) : base()
		{
			_model = model;
			Banner = rotationBanner;
			ImageId = rotationBanner.ImageId;
			IsNew = !rotationBanner.IsRead;
			// A banner with a null Duration gets 5, so DurationSeconds becomes 5.0.
			DurationSeconds = rotationBanner.Duration ?? DefaultDurationSeconds;
		}

		public int ImageId
		{
			get { return _value.ImageId; }
			set { SetProperty(ref _value.ImageId, value, ImageIdProperty); }
		}
		/// <summary>
		/// The event args are created once per property and reused for every notification of that
		/// property.
		/// </summary>
		static readonly System.ComponentModel.PropertyChangedEventArgs
			ImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(ImageId));

		public bool IsNew
		{
			get { return _value.IsNew; }
			set { SetProperty(ref _value.IsNew, value, IsNewProperty); }
		}
		static readonly System.ComponentModel.PropertyChangedEventArgs
			IsNewProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(IsNew));

		public double DurationSeconds
		{
			get { return _value.DurationSeconds; }
			set { SetProperty(ref _value.DurationSeconds, value, DurationSecondsProperty); }
		}
		static readonly System.ComponentModel.PropertyChangedEventArgs
			DurationSecondsProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(DurationSeconds));

		public RotationBanner Banner { get; private set; }

		public static AnnouncementBannerContentModel CreateForAnnouncement(AnnouncementModel model, RotationBanner rotationBanner)
		{
			return new AnnouncementBannerContentModel(model, rotationBanner);
		}

		public static AnnouncementBannerContentModel CreateWithoutReadManagement(RotationBanner rotationBanner)
		{
			return new AnnouncementBannerContentModel(null, rotationBanner);
		}

		public void OnTapBanner()
		{
			// For models built by CreateWithoutReadManagement this call does nothing, but IsNew is
			// still cleared and the view is still notified.
			_model?.ReadBanner(Banner);
			IsNew = false;
		}

	}
}
