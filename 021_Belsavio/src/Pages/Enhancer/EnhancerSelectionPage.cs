/*
 * Lists enhancers in a virtualizing grid, with sort and ability-search dialogs and a remembered
 * scroll position, all bound to an EnhancerSelectionPageModel. Enhancers and ViewPosition flow in
 * from the model through DataContextChanged and property-change events. On Dispose, the scroll
 * position is written back to the model. Callers await AwaitEnhancerClick, AwaitSearch or
 * AwaitReturn. A sort result is written straight into the model's CurrentSort, while a search
 * result goes through the _searched subject.
 */
namespace Belsavio.Pages.Enhancer
{
	using GeneratedCommon.Tasks;
	using I2.Loc;
	using Belsavio.Dialog;
	using Belsavio.ResourceModel;
	using WelneLio;
	using WelneLio.Audio;
	using WelneLio.UI.Controls;
	using System;
	using System.Reactive.Linq;
	using System.Reactive.Subjects;
	using System.Threading;
	using System.Threading.Tasks;
	using TaskNavigation.Behaviours;
	using UnityEngine;
	using UnityEngine.UI;
	using Belsavio.Controls;

	[DataContextType(typeof(EnhancerSelectionPageModel))]
	public class EnhancerSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, ISortDialogUser
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private CommonButton _sortButton;
		[SerializeField]
		private ScrollRectManager _scrollManager;
		[SerializeField]
		private Text _contentListText;
		[SerializeField]
		private VirtualizingGridListView _contentListView;
		[SerializeField]
		private CommonButton _returnButton;
		[SerializeField]
		private CommonButton _searchButton;

		/// <summary>
		/// Receives filter conditions from the ability-filter dialog; AwaitSearch completes with
		/// the first one pushed after it subscribes.
		/// </summary>
		private ISubject<AbilityFilterCondition> _searched = new Subject<AbilityFilterCondition>();

		#region Object Lifetime

		public EnhancerSelectionPage() { }

		#endregion Object Lifetime

		#region IDataContextType

		/// <summary>
		/// Gets `System.Type` of `ViewModel` of this view.
		/// </summary>
		Type IDataContextType.DataContextType
		{
			get { return typeof(EnhancerSelectionPageModel); }
		}

		/// <summary>
		/// Gets view model of this view.
		/// </summary>
		public EnhancerSelectionPageModel ViewModel { get { return (EnhancerSelectionPageModel)DataContext; } }

		/// <summary>
		/// Same wiring as the detail page. CurrentSort changes are ignored here, so a new sort
		/// reaches the grid only if the model also raises Enhancers.
		/// </summary>
		void OnStart()
		{
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null) return;
				SetBindingThis(ViewModel);
				SetEnhancers(ViewModel != null ? ViewModel.Enhancers : null);
				SetViewPosition(ViewModel != null ? ViewModel.ViewPosition : null);
			});

			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "Enhancers":
						SetEnhancers(ViewModel != null ? ViewModel.Enhancers : null);
						break;

					case "ViewPosition":
						SetViewPosition(ViewModel != null ? ViewModel.ViewPosition : null);
						break;

					case "CurrentSort":
						break;

					default:
						break;
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetEnhancers(ViewModel != null ? ViewModel.Enhancers : null);
				SetViewPosition(ViewModel != null ? ViewModel.ViewPosition : null);
			}
		}
		#endregion IDataContextType


		protected override void StartInternal()
		{
			base.StartInternal();

			_titleText.text = ScriptLocalization.TermDefinition.Enhancer;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			_sortButton.Label = ScriptLocalization.TermDefinition.SortEnhancer;

			OnStart();
		}

		#region Inputs

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		/// <summary>
		/// Maps each grid click to its enhancer and plays the confirm sound inside the projection.
		/// Items are expected to be EnhancerThumbnailContentModel, as SetEnhancers supplies; any
		/// other type gives null from the cast.
		/// </summary>
		public Task<Belsavio.DataModels.Enhancer> AwaitEnhancerClick(CancellationToken ct)
		{
			return _contentListView.ItemClicked.Select(x =>
			{
				this.Play(SoundEffectNames.OkSmall, EnsembleMode.IgnoreInCategory);
				var content = x.EventArgs.Item as Belsavio.Common.Thumbnail.EnhancerThumbnailContentModel;
				return content.Enhancer;
			}).ToFirstTask(ct);
		}

		public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct)
		{
			return _searched.ToFirstTask(ct);
		}

		#endregion
		#region Bindings

		private void SetBindingThis(EnhancerSelectionPageModel value)
		{
			// The token is read once at bind time, so every sort dialog opened from this binding
			// is cancelled by that same token.
			var ct = CancelOnUnsubscribed;
			DataContextDisposables.Add(_sortButton.Click.Subscribe(() => ShowSortDialogAsync(value, ct).FireAndForget()));
			DataContextDisposables.Add(_searchButton.Click.Subscribe(() => ShowFilterAbilitiesDialogIterator(value).StartCoroutine().FireAndForget()));
		}

		private void SetEnhancers(Belsavio.Common.Thumbnail.EnhancerThumbnailContentModel[] value)
		{
			// An empty array shows the NoEnhancer text and a non-empty one clears it. value must
			// be non-null, since its Length is read.
			_contentListText.text = value.Length > 0 ? string.Empty : ScriptLocalization.TermDefinition.NoEnhancer;
			_contentListView.DataContext = value;
		}

		private void SetViewPosition(float? value)
		{
			ViewPosition = value;
		}

		#endregion


		#region Public Properties

		/// <summary>
		/// Reads and writes the scroll manager's normalized vertical position directly, so setting
		/// it scrolls the list and getting it reports the current scroll.
		/// </summary>
		public float? ViewPosition
		{
			get
			{
				return _scrollManager.VerticalNormalizedPosition;
			}
			set
			{
				_scrollManager.SetVerticalNormalizedPosition(value);
			}
		}

		public Belsavio.Common.Thumbnail.EnhancerThumbnailContentModel[] Enhancers
		{
			set
			{
				_contentListText.text = value.Length > 0 ? string.Empty : ScriptLocalization.TermDefinition.NoEnhancer;
				_contentListView.DataContext = value;
			}
		}

		#endregion

		#region IDisposable

		/// <summary>
		/// Saves the current scroll position into the model, so a later binding of the same model
		/// can restore it through SetViewPosition.
		/// </summary>
		public void Dispose()
		{
			if (ViewModel != null)
				ViewModel.ViewPosition = ViewPosition;
		}

		#endregion IDisposable

		#region IEnumerator

		System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(EnhancerSelectionPageModel value)
		{
			// GetAllAbilities is passed as a delegate, not called here. The dialog opens with no
			// preset condition, BodyPart.Any and the search-enhancer title, and each result is
			// forwarded to _searched.
			var model = new FilterAbilitiesDialogModel(value.GetAllAbilities, null, DataModels.BodyPart.Any, false, false, I2.Loc.ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEnhancer);
			yield return this.SearchByFilterAbilitiesDialog(model, _searched.OnNext);
		}

		#endregion IEnumerator


		#region Methods

		/// <summary>
		/// A null result leaves the current sort unchanged; a non-null result replaces CurrentSort
		/// on the same model instance that was captured at bind time.
		/// </summary>
		Task ShowSortDialogAsync(EnhancerSelectionPageModel data, CancellationToken ct)
		{
			var itemSort = data.CurrentSort;
			return this.ShowSortDialog(SortLocation.InventoryEnhancer, itemSort, ct).OnSuccess(result =>
			 {
				 if (result != null)
				 {
					 data.CurrentSort = result;
				 }
			 });
		}

		#endregion
	}
}
