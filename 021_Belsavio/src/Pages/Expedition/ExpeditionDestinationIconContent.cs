/*
 * Supplies the icon for a destination marker. A plain model copies image ids from the destination
 * master. The view loads the icon image by IconImageId, and a base and a frame sprite by names
 * built from FrameImageId. The model raises no change notifications, so the view refreshes only at
 * start or when its data context is replaced.
 */
using System;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.Support.Unity;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionDestinationIconContentModel
	{
		public ExpeditionDestinationIconContentModel (ExpeditionDestinationMaster master)
		{
			this.Master = master;
		}

		public ExpeditionDestinationMaster Master { get; private set; }

		public int IconImageId { get { return this.Master.IconImageId; } }

		public int FrameImageId { get { return this.Master.FrameImageId; } }
	}

	[DataContextType (typeof(ExpeditionDestinationIconContentModel))]
	public class ExpeditionDestinationIconContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		Image
			_baseImage;

		[SerializeField]
		Image
			_iconImage;

		[SerializeField]
		Image
			_frameImage;

		#region IDataContextType implementation

		System.Type IDataContextType.DataContextType { get { return typeof(ExpeditionDestinationIconContentModel); } }

		public ExpeditionDestinationIconContentModel ViewModel { get { return (ExpeditionDestinationIconContentModel)this.DataContext; } }

		/// <summary>
		/// Applies the current model at start and on each non-null context change.
		/// </summary>
		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}

					SetIconImageId ((ViewModel == null ? 0 : ViewModel.IconImageId));
					SetFrameImageId ((ViewModel == null ? 0 : ViewModel.FrameImageId));
				});

			if (ViewModel != null) {
				SetIconImageId ((ViewModel == null ? 0 : ViewModel.IconImageId));
				SetFrameImageId ((ViewModel == null ? 0 : ViewModel.FrameImageId));
			}
		}

		#endregion

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();
		}

		void SetIconImageId (int value)
		{
			_iconImage.SetExpeditionDestinationIconAsync (this.GetAssetManager (), value);
		}

		void SetFrameImageId (int value)
		{
			// Both sprite names come from the same padded frame id, so base and frame always
			// belong together and differ only in prefix.
			var baseName = string.Format ("Base_{0}", value.ToZeroPadding (5));
			_baseImage.SetExpeditionDestinationUISpriteAsync (this.GetAssetManager (), baseName);
			var frameName = string.Format ("Frame_{0}", value.ToZeroPadding (5));
			_frameImage.SetExpeditionDestinationUISpriteAsync (this.GetAssetManager (), frameName);
		}
	}
}
