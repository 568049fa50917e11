/*
 * Displays one enhancer slot as a thumbnail. A non-null slot is bound at start and on every
 * data-context change. A filled slot goes to the base thumbnail setup; an empty one hides the
 * thumbnail and grade images.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Pages.Equipment
{
	[JetBrains.Annotations.UsedImplicitly (JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
	[WelneLio.DataContextType (typeof (Belsavio.DataModels.EnhancerSlot))]
	public class EquipmentEnhancerContent : ThumbnailBase,
		IComposite,
		IDataContextType,
		IAssetConsumer
	{
		System.Type WelneLio.IDataContextType.DataContextType {
			get { return typeof (Belsavio.DataModels.EnhancerSlot); }
		}

		public Belsavio.DataModels.EnhancerSlot ViewModel {
			get	{ return (Belsavio.DataModels.EnhancerSlot)this.DataContext; }
		}

		private void OnStart ()
		{
			this.DataContextChanged.Subscribe (dc =>
				{
					if (ViewModel == null) return;
					this.SetBindingThis (this.ViewModel);
				});

			if (ViewModel != null) {
				this.SetBindingThis (this.ViewModel);
			}
		}

		protected override void StartInternal ()
		{
			// Base start runs before bindings are applied.
			base.StartInternal ();
			OnStart ();
		}

		private void SetBindingThis (Belsavio.DataModels.EnhancerSlot value)
		{
			// Expects a non-null slot; both callers check for null first.
			if (!value.IsEmpty) {
				this.SetThumbnail (value);
			} else {
				// Nothing turns these images back on here, so a slot that goes from empty to
				// filled relies on SetThumbnail to show them.
				_thumbnailImage.gameObject.SetActive (false);
				_gradeImage.gameObject.SetActive (false);
			}
		}
	}
}
