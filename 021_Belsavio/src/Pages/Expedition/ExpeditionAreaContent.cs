/*
 * Builds the view model for one expedition area map and the view that shows it. The model wraps
 * each destination info in a destination model, keeps them all in an observable collection and
 * exposes only those that pass the current filter. The view hands that filtered list to its list
 * view and loads the area background prefab asynchronously by id. It reports the background's
 * laid-out width back to the model, which republishes it through BackgroundObjectLoaded. A
 * destination picked in the list is stored in Result before the view raises its own click.
 */
using System;
using WelneLio.ComponentModel;
using System.Linq;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.ObjectModel;
using System.Reactive.Subjects;
using WelneLio.ComponentModel.Inventories;
using WelneLio.Support.Unity;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using UniRx.Triggers;
using System.Collections;
using System.Collections.Generic;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionAreaContentModel : DisposeOnDetachingBindableBase, IIndexedContentModel
	{
		FilteredObservableCollection<ExpeditionDestinationContentModel> _filteredItems;
		readonly Subject<Null> _backgroundObjectLoaded = new Subject<Null> ();
		ExpeditionDestinationFilterType _currentFilterType;

		public ExpeditionAreaContentModel (
			ExpeditionAreaMaster master,
			IEnumerable<ExpeditionDestinationInfo> infos,
			ExpeditionDestinationFilterType filterType)
		{
			// ToArray runs the lazy iterator once, so each info gets exactly one destination
			// model.
			var items = CreateDestinationContentModels (infos).ToArray ();
			_items = new ObservableCollection<ExpeditionDestinationContentModel> (items);
			// The filtered collection must exist before CurrentFilterType is assigned below,
			// because that setter writes to _filteredItems.Predicate.
			_filteredItems = new FilteredObservableCollection<ExpeditionDestinationContentModel>
			(_items, GetPredicate);
			CurrentFilterType = filterType;
			BackgroundImageId = master.BackgroundImageId;
		}

		ObservableCollection<ExpeditionDestinationContentModel> _items { get; set; }
		public IList Items { get { return _filteredItems; } }

		public ExpeditionDestinationFilterType CurrentFilterType {
			get { return this._currentFilterType; }
			set {
				this._currentFilterType = value;
				// The same predicate method is reassigned each time. It reads CurrentFilterType,
				// so the field above must be written first.
				_filteredItems.Predicate = GetPredicate;
			}
		}

		public int BackgroundImageId { get; private set; }
		/// <summary>
		/// Stays 0 until OnBackgroundObjectLoaded is called with a measured width.
		/// </summary>
		public int BackgroundWidth;

		public IObservable<Null> BackgroundObjectLoaded { get { return this._backgroundObjectLoaded; } }

		public int Index { get; set; }

		/// <summary>
		/// The width is stored before the signal fires, so subscribers of BackgroundObjectLoaded
		/// read the new BackgroundWidth.
		/// </summary>
		public void OnBackgroundObjectLoaded (int width)
		{
			this.BackgroundWidth = width;
			this._backgroundObjectLoaded.OnNext (null);
		}

		private IEnumerable<ExpeditionDestinationContentModel> CreateDestinationContentModels (IEnumerable<ExpeditionDestinationInfo> infos)
		{
			foreach (var info in infos) {
				yield return new ExpeditionDestinationContentModel (info, info.Layout);
			}
		}

		/// <summary>
		/// Hidden masters never pass. Solo keeps destinations whose master has no CompanionInfo,
		/// and every other filter value keeps only those with one. For example, a companion
		/// destination shows under any non-Solo filter but not under Solo.
		/// </summary>
		private bool GetPredicate (ExpeditionDestinationContentModel model)
		{
			if (model.Info.Master.IsHidden) {
				return false;
			}
			switch (CurrentFilterType) {
			case ExpeditionDestinationFilterType.Solo:
				return model.Info.Master.CompanionInfo == null;
			default:
				return model.Info.Master.CompanionInfo != null;
			}
		}
	}

	[DataContextType (typeof(ExpeditionAreaContentModel))]
	public class ExpeditionAreaContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IViewResult<ExpeditionDestinationMaster>
	{
		[SerializeField]
		ListView
			_contentListView;

		[SerializeField]
		RectTransform _backgroundParent;

		GameObject _backgroundObject;

		#region IDataContextType implementation

		Type IDataContextType.DataContextType { get { return typeof(ExpeditionAreaContentModel); } }

		public ExpeditionAreaContentModel ViewModel { get { return (ExpeditionAreaContentModel)this.DataContext; } }

		/// <summary>
		/// Applies the view model now if one is already set, and again on each later data context
		/// change. A null context is ignored here.
		/// </summary>
		void OnStart ()
		{
			this.DataContextChanged
				.Subscribe (dc => {
					var viewModel = ViewModel;
					if (viewModel == null) {
						return;
					}
			
					SetBindingThis (ViewModel);
					SetItems ((ViewModel == null ? null : ViewModel.Items));
					SetBackgroundImageId ((ViewModel == null ? 0 : ViewModel.BackgroundImageId));
				});

			SourcePropertyChangedEvent
				.Subscribe (value => {
					switch (value.EventArgs.PropertyName) {
					case "Items":
						SetItems ((ViewModel == null ? null : ViewModel.Items));
						break;
					case "CurrentFilterType":
						break;
					case "BackgroundImageId":
						SetBackgroundImageId ((ViewModel == null ? 0 : ViewModel.BackgroundImageId));
						break;
					}
				});
	

			if (ViewModel != null) {
				SetBindingThis (ViewModel);
				SetItems ((ViewModel == null ? null : ViewModel.Items));
				SetBackgroundImageId ((ViewModel == null ? 0 : ViewModel.BackgroundImageId));
			}
		}

		#endregion

		public ExpeditionDestinationMaster Result { get; private set; }

		protected override void StartInternal ()
		{
			base.StartInternal ();

			OnStart ();
		}

		void SetBindingThis (ExpeditionAreaContentModel value)
		{
			// Subscriptions go into DataContextDisposables. A width of 0 is not reported, as
			// happens after OnDataContextChanged resets the size.
			DataContextDisposables.Add (_backgroundParent.OnRectTransformDimensionsChangeAsObservable ().Subscribe ((_) => {
				var width = (int)_backgroundParent.sizeDelta.x;
				if (width != 0) {
					value.OnBackgroundObjectLoaded (width);
				}
			}));

			// Result is set before _Click fires, so click listeners can read the chosen
			// destination master.
			DataContextDisposables.Add (_contentListView.SubscribeResult<ExpeditionDestinationMaster> (x => {
				Result = x;
				_Click.OnNext (this);
			}));
		}

		void SetBackgroundImageId (int value)
		{
			// A null prefab leaves any current background in place.
			this.GetAssetManager ().GetExpeditionAreaGameObjectAsync (value).Fire (t => {
				if (t.Result != null) {
					CreateBackground (t.Result);
				}
			});
		}

		void CreateBackground (GameObject prefab)
		{
			DestroyBackground ();
			// The prefab's own size is read before instancing and becomes the minimum size of the
			// new object, so a layout can size the parent from it.
			var backgroundSize = prefab.GetComponent<RectTransform> ().sizeDelta;
			_backgroundObject = prefab.Create (_backgroundParent.gameObject);
			var layoutElement = this._backgroundObject.AddComponent<LayoutElement> ();
			layoutElement.minWidth = backgroundSize.x;
			layoutElement.minHeight = backgroundSize.y;
		}

		void DestroyBackground ()
		{
			if (_backgroundObject != null) {
				// DetachChildren detaches every child of the parent, not only the background
				// object, before that object is destroyed.
				_backgroundParent.transform.DetachChildren ();
				Destroy (_backgroundObject);
			}
		}

		void SetItems (IList value)
		{
			_contentListView.DataContext = value;
		}

		protected override void OnDataContextChanged ()
		{
			base.OnDataContextChanged ();

			if (this.DataContext == null) {
				DestroyBackground ();
			}
			// Runs on every context change. A cleared context also loses its background.
			_backgroundParent.sizeDelta = Vector2.zero;
		}

	}
}
