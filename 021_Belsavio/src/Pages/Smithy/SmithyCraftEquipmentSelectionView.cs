/*
 * Drives the smithy screen for choosing equipment to craft: it binds a page model to a scrollable
 * recipe list with one toggle tab per body part. StartInternal sets the labels and wires the tabs,
 * then calls OnStart, which subscribes to data-context and property changes and applies the
 * current model at once. Selecting a tab writes SelectedTab to the model, and the model's change
 * notification brings the list and tab back in sync. The sort dialog writes CurrentSort to the
 * model, while search results pass through a subject. The Await methods turn the next click or
 * search into a single task for the navigating caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using TaskNavigation;
using TaskNavigation.Navigatables;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Smithy
{	
	[DataContextType(typeof(SmithyCraftEquipmentSelectionPageModel))]
	public class SmithyCraftEquipmentSelectionView : CommonView, ISortDialogUser, IHelpDialogUser
	{
		[SerializeField]
		Text _titleText;
		[SerializeField]
		CommonButton _sortButton;
		[SerializeField]
		CommonButton _searchButton;
		[SerializeField]
		CommonButton _seriesButton;
		[SerializeField]
		ScrollRectManager _scrollManager;
		[SerializeField]
		Text _contentListText;
		[SerializeField]
		VirtualizingGridListView _contentListView;
		[SerializeField]
		List<CommonToggle> _tabToggles;
		[SerializeField]
		CommonButton _returnButton;
		
		/// <summary>
		/// Filter-dialog results are pushed here by OnNext, and AwaitSearch completes with the
		/// first one that arrives after it subscribes.
		/// </summary>
		ISubject<AbilityFilterCondition> _search = new Subject<AbilityFilterCondition>();
	    
		/// <summary>
		/// The order must match _tabToggles, because InitializeToggles pairs them by position and
		/// the tab accessors index the list by position.
		/// </summary>
		static readonly List<BodyPart> _bodyTabIndex = new List<BodyPart>
		{
			BodyPart.RightHand,
			BodyPart.Head,
			BodyPart.Body,
			BodyPart.Legs,
			BodyPart.Accessory,
		};
		
		public SmithyCraftEquipmentSelectionPageModel ViewModel => (SmithyCraftEquipmentSelectionPageModel)DataContext;

		void OnStart()
		{
			// Each new data context rebinds the buttons and reapplies list, tab and scroll state;
			// a null context is ignored.
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
					{
						return;
					}

					SetBindingThis(ViewModel);
					SetContentModels(ViewModel?.ContentModels);
					SetSelectedTab(ViewModel?.SelectedTab ?? BodyPart.RightHand);
					SetViewPosition(ViewModel?.ViewPosition);
				});

			SourcePropertyChangedEvent
				.Subscribe(value =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(SmithyCraftEquipmentSelectionPageModel.ContentModels):
							SetContentModels(ViewModel?.ContentModels);
							break;
						case nameof(SmithyCraftEquipmentSelectionPageModel.SelectedTab):
							SetSelectedTab(ViewModel?.SelectedTab ?? BodyPart.RightHand);
							break;
						case nameof(SmithyCraftEquipmentSelectionPageModel.CurrentSort):
							break;
						case nameof(SmithyCraftEquipmentSelectionPageModel.ViewPosition):
							SetViewPosition(ViewModel?.ViewPosition);
							break;
					}
				});

			// Covers a model assigned before these subscriptions existed, which DataContextChanged
			// would not report.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
				SetContentModels(ViewModel?.ContentModels);
				SetSelectedTab(ViewModel?.SelectedTab ?? BodyPart.RightHand);
				SetViewPosition(ViewModel?.ViewPosition);
			}
		}

		/// <summary>
		/// These accessors require _tabToggles to hold at least five entries in _bodyTabIndex
		/// order.
		/// </summary>
		CommonToggle HandTab => _tabToggles[0];

		CommonToggle HeadTab => _tabToggles[1];

		CommonToggle BodyTab => _tabToggles[2];

		CommonToggle LegsTab => _tabToggles[3];

		CommonToggle AccessoryTab => _tabToggles[4];

		protected override void StartInternal()
		{
			base.StartInternal();
			_titleText.text = ScriptLocalization.TermDefinition_Common.ForgeEquipment;
			_sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
			_seriesButton.Label = ScriptLocalization.TermDefinition_SmithyCraftEquipmentSelectionView.EventEquipment;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

			HandTab.GetComponent<DramaFocusUIView>().Name = "HandTab";
			HeadTab.GetComponent<DramaFocusUIView>().Name = "HeadTab";
			BodyTab.GetComponent<DramaFocusUIView>().Name = "BodyTab";
			LegsTab.GetComponent<DramaFocusUIView>().Name = "LegsTab";
			AccessoryTab.GetComponent<DramaFocusUIView>().Name = "AccessoryTab";

			InitializeToggles();

			// OnStart runs after InitializeToggles, so the IsOn set by SetSelectedTab already
			// reaches ChangeTab.
			OnStart();
			_returnButton.Sound = SoundEffectNames.Cancel;
		}

		private void SetBindingThis(SmithyCraftEquipmentSelectionPageModel value)
		{
			// Handlers are registered in DataContextDisposables and capture the model that was
			// current when they were bound.
			DataContextDisposables.Add(
				_sortButton.Click
				.Subscribe(() => ShowSortDialogIterator(value).FireAndForget())
			);

			// Clicking the focus view of toggle i turns that toggle on; the index i comes from
			// Select, so each handler targets its own tab.
			DataContextDisposables.Add(
				_tabToggles
					.Select((x, i) => x.GetComponent<DramaFocusUIView>().Click
						.Subscribe(_ => _tabToggles[i].IsOn = true))
					.ToArray());

			DataContextDisposables.Add(
				_searchButton.Click
				.Subscribe(() => TaskHelper.StartCoroutine(ShowFilterAbilitiesDialogIterator(value), null).FireAndForget()));
		}
		
		Task ShowSortDialogIterator(SmithyCraftEquipmentSelectionPageModel value) =>
			this.ShowSortDialog(SortLocation.SmithyCraftEquipment, value.CurrentSort, this.GetNavigationToken())
				.OnSuccess(result =>
				{
					// A null result leaves the current sort unchanged.
					if (result != null)
					{
						value.CurrentSort = result;
					}
				});
		
		void InitializeToggles()
		{
			// The labels and IsOnChanged handlers are set up once at start, not per data context,
			// and the zipped list replaces _tabToggles.
			_tabToggles = _tabToggles
				.ZipEx(_bodyTabIndex, (t, b) =>
				{
					var label = b.Format();
					t.Label = label;
					t.IsOnChanged.Subscribe(isOn => ChangeTab(b, isOn));
					return t;
				})
				.ToList();
		}

		void ChangeTab(BodyPart part, bool isOn)
		{
			// Off events are ignored, so switching a tab off never clears the model's selection.
			if (isOn)
			{
				ViewModel.SelectedTab = part;
			}
		}

		void SetSelectedTab(BodyPart value)
		{
			GetTab(value).IsOn = true;
		}
		
		/// <summary>
		/// Any part not listed falls back to the hand tab, as SetSelectedTab's null default does.
		/// </summary>
		CommonToggle GetTab(BodyPart part) =>
			part switch
			{
				BodyPart.RightHand => HandTab,
				BodyPart.Head => HeadTab,
				BodyPart.Body => BodyTab,
				BodyPart.Legs => LegsTab,
				BodyPart.Accessory => AccessoryTab,
				_ => HandTab,
			};

		void SetContentModels(SmithyCraftEquipmentSelectionContentModel[] value)
		{
			// A null or empty array shows the "nothing craftable" message with the selected tab's
			// name, for example the Head tab's label; any entry clears it.
			_contentListText.text =
				value.EmptyIfNull().Any()
							? string.Empty
							: string.Format(ScriptLocalization.TermDefinition_SmithyCraftEquipmentSelectionView.NoEquipmentThatCanBeCraftedFormat,
								ViewModel.SelectedTab.Format());

			_contentListView.DataContext = value;
		}

		void SetViewPosition(float? value)
		{
			// A null position is passed through unchanged to the scroll manager.
			_scrollManager.SetVerticalNormalizedPosition(value);
		}

		/// <summary>
		/// Reads the same normalized vertical position that SetViewPosition applies.
		/// </summary>
		public float ViewPosition => _scrollManager.VerticalNormalizedPosition;

		public Task AwaitReturn(CancellationToken ct) =>
			_returnButton.Click.ToFirstTask(ct);

		/// <summary>
		/// Casts the clicked item to the content model type that SetContentModels supplies and
		/// returns its recipe.
		/// </summary>
		public Task<EquipmentRecipeMaster> AwaitItemClick(CancellationToken ct) =>
			_contentListView.ItemClicked.ToFirstTask(ct)
				.OnSuccess(x => ((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe);

		public Task AwaitEquipmentSeriesButtonClick(CancellationToken ct) =>
			_seriesButton.Click.ToFirstTask(ct);

		public Task<AbilityFilterCondition> AwaitSearch(CancellationToken ct) =>
			_search.ToFirstTask(ct);

		IEnumerator ShowFilterAbilitiesDialogIterator(SmithyCraftEquipmentSelectionPageModel value)
		{
			// The dialog is seeded with the model's ability source and current tab, and each
			// chosen condition is forwarded to _search.
			var model = new FilterAbilitiesDialogModel(value.GetAllAbilities, null, value.SelectedTab, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment);
			yield return this.SearchByFilterAbilitiesDialog(model, _search.OnNext);
		}
	}
}
