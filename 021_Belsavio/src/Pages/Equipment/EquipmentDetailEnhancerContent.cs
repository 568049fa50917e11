/*
 * Displays an enhancer entry of the equipment detail by giving the model's enhancer thumbnail to a
 * child content control and forwarding that control's clicks as clicks of this view. Binding
 * happens both on every non-null data-context change and once at start for an existing model.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using UnityEngine;

namespace Belsavio.Pages.Equipment
{
	[JetBrains.Annotations.UsedImplicitly (JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
	[WelneLio.DataContextType (typeof (EquipmentDetailEnhancerContentModel))]
	public class EquipmentDetailEnhancerContent : CommonView,
		IDataContextType
	{
		[SerializeField] ContentControl _thumbnailContent = null;

		System.Type WelneLio.IDataContextType.DataContextType {
			get { return typeof (EquipmentDetailEnhancerContentModel); }
		}

		public EquipmentDetailEnhancerContentModel ViewModel {
			get	{ return (EquipmentDetailEnhancerContentModel)this.DataContext; }
		}

		private void OnStart ()
		{
			this.DataContextChanged.Subscribe (dc =>
				{
					if (ViewModel == null) return;
					this.SetThumbnail (this.ViewModel == null ? null : this.ViewModel.Thumbnail);
				});

			if (ViewModel != null) {
				this.SetThumbnail (this.ViewModel == null ? null : this.ViewModel.Thumbnail);
			}
		}

		protected override void StartInternal ()
		{
			// Runs the base start before this view subscribes.
			base.StartInternal();
			OnStart ();

			// The click argument is discarded; the sender is always this view.
			_thumbnailContent.Click.Subscribe(_ => this._Click.OnNext(this));
		}

		private void SetThumbnail (Belsavio.Common.Thumbnail.EnhancerThumbnailContentModel value)
		{
			this._thumbnailContent.DataContext = value;
		}
	}
}
