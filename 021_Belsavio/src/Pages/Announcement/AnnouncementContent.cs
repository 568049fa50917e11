/*
 * A list row for one announcement: title, type icon, new and important markers, description, and
 * an optional banner image scaled to fit. It uses the same startup pattern as the banner tile. It
 * subscribes to data-context replacement and to source property changes, then applies any model
 * that is already present. The detail button publishes a click through _Click with this row as the
 * payload, so listeners can tell which announcement was chosen.
 */
using WelneLio;
using WelneLio.Diagnostics;
using WelneLio.UI;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(AnnouncementContentModel))]
	public class AnnouncementContent : CommonTangibleView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		Text _typeText;

		[SerializeField]
		Image _typeImage;

		[SerializeField]
		List<Sprite> _typeSprites;

		[SerializeField]
		Image _importantIconImage;

		[SerializeField]
		Image _newIconImage;

		[SerializeField]
		CommonButton _detailButton;

		[SerializeField]
		RawImage _bannerImage;

		[SerializeField]
		Text _descriptionText;

		System.Type IDataContextType.DataContextType
		{
			get { return typeof(AnnouncementContentModel); }
		}

		public AnnouncementContentModel ViewModel
		{
			get { return (AnnouncementContentModel)DataContext; }
		}

		void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetTitle(ViewModel?.Title);
				SetType(ViewModel?.Type ?? AnnouncementType.Normal);
				SetDescription(ViewModel?.Description);
				SetIsNew(ViewModel?.IsNew ?? false);
				SetIsImportant(ViewModel?.IsImportant ?? false);
				SetImageId(ViewModel?.ImageId);
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					// Changes to Outline, Id and Date have no visual effect in this row.
					case nameof(AnnouncementContentModel.Outline):
					case nameof(AnnouncementContentModel.Id):
						break;
					case nameof(AnnouncementContentModel.Title):
						SetTitle(ViewModel?.Title);
						break;
					case nameof(AnnouncementContentModel.Type):
						SetType(ViewModel?.Type ?? AnnouncementType.Normal);
						break;
					case nameof(AnnouncementContentModel.Date):
						break;
					case nameof(AnnouncementContentModel.Description):
						SetDescription(ViewModel?.Description);
						break;
					case nameof(AnnouncementContentModel.IsNew):
						SetIsNew(ViewModel?.IsNew ?? false);
						break;
					case nameof(AnnouncementContentModel.IsImportant):
						SetIsImportant(ViewModel?.IsImportant ?? false);
						break;
					case nameof(AnnouncementContentModel.ImageId):
						SetImageId(ViewModel?.ImageId);
						break;
				}
			});
			if (ViewModel != null)
			{
				SetTitle(ViewModel?.Title);
				SetType(ViewModel?.Type ?? AnnouncementType.Normal);
				SetDescription(ViewModel?.Description);
				SetIsNew(ViewModel?.IsNew ?? false);
				SetIsImportant(ViewModel?.IsImportant ?? false);
				SetImageId(ViewModel?.ImageId);
			}
		}

		protected override void StartInternal()
		{
			OnStart();
			// The detail label is set from localization once at start.
			_detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Detail;
			// This subscription goes into Disposables rather than DataContextDisposables, so it
			// outlives data-context replacement.
			Disposables.Add(
				_detailButton.Click.Subscribe(_ => _Click.OnNext(this)));
		}
		private void SetTitle(string value)
		{
			// The announcement title is displayed in the _typeText field.
			_typeText.text = value;
		}
		private void SetType(AnnouncementType value)
		{
			// The sprite is looked up by name, so AnnouncementType.Normal looks for "Type_Normal"
			// in _typeSprites.
			var typeSpriteName = "Type_" + value.ToString();
			_typeImage.SetSprite(_typeSprites, typeSpriteName, false);
		}
		private void SetIsImportant(bool value)
		{
			// The important and new markers are toggled by activating the GameObject, unlike the
			// banner tile, which uses alpha.
			_importantIconImage.gameObject.SetActive(value);
		}
		private void SetIsNew(bool value)
		{
			_newIconImage.gameObject.SetActive(value);
		}
		private void SetImageId(int? value)
		{
			// A null ImageId clears the texture. Otherwise the texture loads asynchronously, and
			// the layout size is set only after the load completes.
			if (value != null)
			{
				_bannerImage.SetBannerTextureAsync(
					this.GetAssetManager(), value.Value,
					WWWBannerTextureType.Announcement).Then(_ =>
					{
						var le = _bannerImage.GetComponent<LayoutElement>();
						float width = _bannerImage.texture.width;
						float height = _bannerImage.texture.height;
						const float defaultWidth = 580f;
						// Textures wider than 580 are shrunk proportionally, so 1160x400 becomes a
						// minimum size of 580x200. A 400x300 texture keeps its own size.
						if (width > defaultWidth)
						{
							height *= defaultWidth / width;
							width = defaultWidth;
						}
						le.minWidth = width;
						le.minHeight = height;
					}).FireAndForget();
			}
			else
			{
				_bannerImage.SetTexture(null);
			}
		}
		private void SetDescription(string value)
		{
			_descriptionText.text = value;
		}
	}
}
