/*
 * Shows an equipment sufficiency entry as a thumbnail that is tinted and overlaid when the amount
 * falls short, and answers a click with a sound and a tooltip of the item name. Start subscribes
 * to data context and source property changes, then applies any model already set, so a model
 * assigned before start is not missed.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;

namespace Belsavio.Common
{
	[DataContextType(typeof(ItemSufficiencyEquipmentContentModel))]
	public class ItemSufficiencyEquipmentContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		protected ContentControl _thumbnailContent;
		[SerializeField]
		protected UnityEngine.UI.Image _lackImage;
		[SerializeField]
		protected Tooltip _tooltip;
		
		Type IDataContextType.DataContextType { get { return typeof(ItemSufficiencyEquipmentContentModel); } }
		
		public ItemSufficiencyEquipmentContentModel ViewModel { get { return (ItemSufficiencyEquipmentContentModel)DataContext; } }

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}
					// Adds the click handler to DataContextDisposables on each data context
					// change; the handler does not read ShowToolTip.
					SetBindingThis(ViewModel);
					SetInfo(ViewModel?.Info);
				});

			SourcePropertyChangedEvent.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						// Info changes redraw the thumbnail but do not add another click handler.
						case @"Info":
							SetInfo(ViewModel?.Info);
							break;
						case @"ShowToolTip":
							break;
					}
				});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetInfo(ViewModel?.Info);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		void SetBindingThis(ItemSufficiencyEquipmentContentModel value)
		{
			DataContextDisposables.Add(_thumbnailContent.Click
				.Subscribe(() =>
				{
					this.Play(SoundEffectNames.OkSmall);
					_tooltip.Show(_thumbnailContent.Content.gameObject, value.Info.Item.Name);
				}));
		}

		void SetInfo(DataModels.IItemSufficiency<DataModels.Equipment> value)
		{
			// A null entry leaves the previous thumbnail and overlay in place.
			if (value == null)
			{
				return;
			}

			_thumbnailContent.DataContext = new Thumbnail.EquipmentThumbnailContentModel(value.Item)
			{
				ColorTransition = GetColorTransitionType(value)
			};
				
    		_lackImage.gameObject.SetActive(!value.IsEnough);
		}

		/// <summary>
		/// Enough maps to the Enabled tint, short to Disabled.
		/// </summary>
		static Thumbnail.ThumbnailContentModelBase.ColorTransitionType GetColorTransitionType(DataModels.IItemSufficiency<DataModels.Equipment> value)
		{
			return value.IsEnough ? Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Enabled : Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled;
		}
	}
}
