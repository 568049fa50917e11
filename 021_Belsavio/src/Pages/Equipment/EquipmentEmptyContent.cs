/*
 * Displays an equipment thumbnail that has no equipment shown, with a list of enhancer slots. On a
 * non-null data-context change it applies the model's color transition and hands the slot array to
 * a list view. Later model property changes are filtered by name, and only a change of Enhancers
 * rebinds the list.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
	[JetBrains.Annotations.UsedImplicitly (JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
	[WelneLio.DataContextType (typeof (EquipmentEmptyContentModel))]
	public class EquipmentEmptyContent : ThumbnailBase,
		IDataContextType
	{
		/// <summary>
		/// Receives the model's EnhancerSlot array as its data context.
		/// </summary>
		[SerializeField] ListView _enhancerListView;

		System.Type WelneLio.IDataContextType.DataContextType {
			get { return typeof (EquipmentEmptyContentModel); }
		}

		public EquipmentEmptyContentModel ViewModel {
			get	{ return (EquipmentEmptyContentModel)this.DataContext; }
		}

		private void OnStart ()
		{
			this.DataContextChanged.Subscribe (dc =>
				{
					if (ViewModel == null)
						return;
					this.SetBindingThis (this.ViewModel);
					this.SetEnhancers (this.ViewModel == null ? null : this.ViewModel.Enhancers);
				});

			// Property names are matched as literal strings, so a renamed model property would
			// stop refreshing the list.
			this.SourcePropertyChangedEvent.Subscribe (value => {
				switch (value.EventArgs.PropertyName) {
					case "Enhancers":
						this.SetEnhancers (this.ViewModel == null ? null : this.ViewModel.Enhancers);
						break;

					// These names are recognized but change nothing here.
					case "DisplayMode":
						break;
					case "Quantity":
						break;
					case "ColorTransition":
						break;
				}
			});

			if (ViewModel != null) {
				this.SetBindingThis (this.ViewModel);
				this.SetEnhancers (this.ViewModel == null ? null : this.ViewModel.Enhancers);
			}
		}

		protected override void StartInternal ()
		{
			OnStart ();
		}

		private void SetBindingThis (EquipmentEmptyContentModel value)
		{
			// A null model leaves the current color transition in place.
			if (value != null) {
				this.SetColorTransition (value.ColorTransition);
			}
		}

		private void SetEnhancers (Belsavio.DataModels.EnhancerSlot[] value)
		{
			this._enhancerListView.DataContext = value;
			// Resets the button's graphics after each list rebind, including a null array.
			Button.ResetGraphics ();
		}
	}
}
