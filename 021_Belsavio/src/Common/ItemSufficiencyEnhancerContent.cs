/*
 * Binds an enhancer sufficiency model to a cell view: the entry becomes a hidden-quantity
 * thumbnail tinted by whether the amount is enough, with a lack overlay when it is not. Data
 * arrives through SetData, which checks the type, lets the base class store it, then applies Info
 * and the optional tooltip click. Later source changes to Info reapply only the thumbnail and
 * overlay.
 */
using System;
using System.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Common
{
	[DataContextType(typeof(ItemSufficiencyContentModel<Enhancer>))]
	public class ItemSufficiencyEnhancerContent : ItemSufficiencyContentBase<Enhancer>, IComposite, IDataContextType, IAssetConsumer
	{
		Type IDataContextType.DataContextType { get { return typeof(ItemSufficiencyContentModel<Enhancer>); } }

		/// <summary>
		/// Runs alongside the base class's click subscription, so with tooltips on, one click plays
		/// the sound, emits _Click and shows the item name over the thumbnail.
		/// </summary>
		void OnDataInitialized(ItemSufficiencyContentModel<Enhancer> data)
		{
			if (data.ShowToolTip) {
				DataContextDisposables.Add(_thumbnailContent.Click.Subscribe (() => {
					_tooltip.Show(_thumbnailContent.Content.gameObject, data.Info.Item.Name);
				}));
			}
		}

		[BindingProperty("Info")]
		public IItemSufficiency<Enhancer> Info
		{
			set { 
				// The thumbnail quantity is always hidden here; items that are not enough get
				// Disabled tinting and the lack overlay.
				_thumbnailContent.DataContext = new EnhancerThumbnailContentModel (value.Item, QuantityDisplayMode.Hidden) {
					ColorTransition = value.IsEnough ? ThumbnailContentModelBase.ColorTransitionType.Enabled : ThumbnailContentModelBase.ColorTransitionType.Disabled
				};

				_lackImage.gameObject.SetActive (!value.IsEnough);
			}   
		}

		public ItemSufficiencyContentModel<Enhancer> ViewModel { get { return (ItemSufficiencyContentModel<Enhancer>)DataContext; } }

		/// <summary>
		/// Stops on null data or a destroyed component, where Unity's overloaded equality makes
		/// this compare equal to null; a wrong model type throws before the base class sees it.
		/// </summary>
		protected override void SetData(object source)
		{
			if (source == null || this == null) {
				return;
			}

			var data = source as ItemSufficiencyContentModel<Enhancer>;
			if (data == null) {
				throw new InvalidCastException (source.GetType () + " can't cast Belsavio.Common.ItemSufficiencyContentModel<Belsavio.DataModels.Enhancer>");
			}

			base.SetData (source);

			SetData (data);
		}

		private void SetData(ItemSufficiencyContentModel<Enhancer> data)
		{
			this.Info = data.Info;
			OnDataInitialized (data);
		}

#region PropertyChanged
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var viewModel = DataContext as ItemSufficiencyContentModel<Enhancer>;
			if (viewModel == null) {
				return;
			}
		}
		#endregion PropertyChanged

#region SourcePropertyChanged
		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = DataContext as ItemSufficiencyContentModel<Enhancer>;
			if (viewModel == null) {
				return;
			}
			switch (e.PropertyName) {
			// Only Info is reapplied; the tooltip subscription made in SetData is left as it was.
			case "Info":                this.Info = viewModel.Info;                return;
			}
		}
#endregion SourcePropertyChanged
	}

}
