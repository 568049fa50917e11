/*
 * Shows the reward thumbnail for an expedition. The view hands the reward to a content control, or
 * hands over a placeholder model when the reward is null. The unknown-reward view is declared for
 * that placeholder model. The placeholder holds no data, and its view adds nothing beyond the
 * shared start handling.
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
	public class ExpeditionRewardThumbnailContentModel
	{
		public ExpeditionRewardThumbnailContentModel (ExpeditionRewardInfo info)
		{
			Info = info;
		}

		public ExpeditionRewardInfo Info { get; private set; }
	}

	[DataContextType (typeof(ExpeditionRewardThumbnailContentModel))]
	public class ExpeditionRewardThumbnailContent : CommonView, IDataContextType
	{
		[SerializeField]
		ContentControl
			_contentControl;

		#region IDataContextType implementation

		System.Type IDataContextType.DataContextType {
			get { return typeof(ExpeditionRewardThumbnailContentModel); }
		}

		public ExpeditionRewardThumbnailContentModel ViewModel { get { return (ExpeditionRewardThumbnailContentModel)this.DataContext; } }

		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}

					SetBindingThis (ViewModel);
				});

			if (ViewModel != null) {
				SetBindingThis (ViewModel);
			}
		}

		#endregion

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();

			// Subscribed after OnStart has bound the model. The returned subscription is disposed
			// along with Disposables.
			Disposables.Add (CommonView.Subscribe (_contentControl, this));
		}

		/// <summary>
		/// Runs at start and on each non-null data context change.
		/// </summary>
		void SetBindingThis (ExpeditionRewardThumbnailContentModel value)
		{
			// A null reward gets a fresh placeholder model instead of null, so the control always
			// receives a model.
			if (value.Info.Reward == null) {
				_contentControl.DataContext = new ExpeditionRewardUnknownThumbnailContentModel ();
			} else {
				_contentControl.DataContext = value.Info.Reward;
			}
		}
	}

	/// <summary>
	/// The attribute and the DataContextType property below pair this view with the placeholder
	/// model type.
	/// </summary>
	[DataContextType (typeof(ExpeditionRewardUnknownThumbnailContentModel))]
	public class ExpeditionRewardUnknownThumbnailContent : CommonTangible, IDataContextType
	{
		#region IDataContextType implementation

		System.Type IDataContextType.DataContextType {
			get { return typeof(ExpeditionRewardUnknownThumbnailContentModel); }
		}

		public ExpeditionRewardUnknownThumbnailContentModel ViewModel { get { return (ExpeditionRewardUnknownThumbnailContentModel)this.DataContext; } }

		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}
				});

			if (ViewModel != null) {
			}
		}

		#endregion

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();
		}
	}

	public class ExpeditionRewardUnknownThumbnailContentModel
	{
		public ExpeditionRewardUnknownThumbnailContentModel ()
		{
		}
	}
}
