/*
 * Shows a list of equipment that matches an ability filter, and lets the player sort it, change
 * the filter, pick an item to upgrade or go back. StartInternal sets the labels and then runs
 * OnStart. OnStart binds the view model in three ways: on each data context change, on property
 * change notices, and at once if a model is already assigned. Clicks that pass the upgrade checks
 * go to the _selected subject, which AwaitEquipmentClick turns into a task; AwaitReturn does the
 * same for the back button. On dispose the scroll position is written back into the view model so
 * a later bind can restore it.
 */
using System;
using System.ComponentModel;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio.UI;
using Belsavio.Pages;
using Belsavio.Pages.Equipment;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Smithy
{
        [DataContextType(typeof (SmithyInventoryEquipmentFilteredSelectionPageModel))]
        public partial class SmithyInventoryEquipmentFilteredSelectionPage : PageViewBase<MainScene>, IDisposable, IComposite, IDataContextType, IDialogUser, ISortDialogUser
        {
                Type IDataContextType.DataContextType => typeof (SmithyInventoryEquipmentFilteredSelectionPageModel);

                /// <summary>
                /// With a model bound, the current scroll offset is saved into its ViewPosition,
                /// which SetViewPosition applies again on the next bind; with no model nothing is
                /// saved.
                /// </summary>
                void IDisposable.Dispose()
                {
                        SmithyInventoryEquipmentFilteredSelectionPageModel viewModel = this.ViewModel;
                        if (viewModel != null)
                        {
                                viewModel.ViewPosition = this.ViewPosition;
                        }
                }

                public SmithyInventoryEquipmentFilteredSelectionPageModel ViewModel => (SmithyInventoryEquipmentFilteredSelectionPageModel) base.DataContext;

                private void OnStart()
                {
                        // A null data context is skipped, so the controls keep whatever they last
                        // showed. Each non-null context gets new handlers, added to
                        // DataContextDisposables, and a full refresh of all three shown
                        // properties.
                        this.DataContextChanged.Subscribe(delegate(object dc) {
                                if (ViewModel == null)
                                {
                                        return;
                                }
                                SetBindingThis(ViewModel);
                                SetContentModels(((ViewModel != null) ? ViewModel.ContentModels : null));
                                SetViewPosition(((ViewModel != null) ? ViewModel.ViewPosition : null));
                                SetContentListText(((ViewModel != null) ? ViewModel.ContentListText : null));
                        });
                        // Only the named property is pushed to its control, and names not listed
                        // here are ignored. CurrentSort is matched but changes nothing on this
                        // page itself; it is only read and written by the sort button handler.
                        base.SourcePropertyChangedEvent.Subscribe(delegate(WelneLio.UI.Controls.BindingTarget.EventPattern<PropertyChangedEventArgs> value) {
                                string propertyName = value.EventArgs.PropertyName;
                                switch (propertyName)
                                {
                                case "ContentModels":
                                        SetContentModels(((ViewModel != null) ? ViewModel.ContentModels : null));
                                        break;

                                case "ViewPosition":
                                        SetViewPosition(((ViewModel != null) ? ViewModel.ViewPosition : null));
                                        break;

                                case "CurrentSort":
                                        break;

                                case "ContentListText":
                                        SetContentListText(((ViewModel != null) ? ViewModel.ContentListText : null));
                                        break;
                                }
                        });
                        // A model assigned before these subscriptions exist gets its binding and
                        // first refresh here.
                        if (ViewModel != null)
                        {
                                SetBindingThis(ViewModel);
                                SetContentModels(((ViewModel != null) ? ViewModel.ContentModels : null));
                                SetViewPosition(((ViewModel != null) ? ViewModel.ViewPosition : null));
                                SetContentListText(((ViewModel != null) ? ViewModel.ContentListText : null));
                        }
                }

                protected override void StartInternal()
                {
                        base.StartInternal();
                        this._titleText.text = ScriptLocalization.TermDefinition_Common.SearchResults;
                        this._sortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
                        this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
                        this.OnStart();
                }

                private void SetBindingThis(SmithyInventoryEquipmentFilteredSelectionPageModel value)
                {
                        // The sort dialog opens on the model's current sort. A null result leaves
                        // CurrentSort as it is. The task runs fire-and-forget, so the click
                        // handler returns at once.
                        base.DataContextDisposables.Add(this._sortButton.Click.Subscribe(delegate(ViewEventPattern _) {
                                Task task = SortDialogUserExtensions.ShowSortDialog(this, SortLocation.SmithyUpgradeEquipment, value.CurrentSort, this.GetNavigationToken()).OnSuccess(delegate(ItemSort result) {
                                        if (result != null)
                                        {
                                                value.CurrentSort = result;
                                        }
                                });
                                task.FireAndForget();
                        }));
                        // The clicked item must be an EquipmentContentModel, or the cast throws.
                        // IsUpgrading is checked before CanUpgrade, so an item being upgraded
                        // always gets that warning, even if CanUpgrade is true. Only an item that
                        // is not upgrading and can upgrade reaches _selected; every other item
                        // shows a warning instead.
                        base.DataContextDisposables.Add(this._contentListView.ItemClicked.Subscribe(delegate(ItemEventPattern x) {
                                EquipmentContentModel equipmentContentModel = (EquipmentContentModel) x.EventArgs.Item;
                                bool isUpgrading = equipmentContentModel.IsUpgrading;
                                if (isUpgrading)
                                {
                                        DialogGroupExtensions.ShowWarningMessageAsync(this.GetDialogGroup(), ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.CannotSelectThisEquipmentBecauseEnhancementIsInProgress, default(CommonDialogMode), null, null).FireAndForget();
                                }
                                else
                                {
                                        bool canUpgrade = equipmentContentModel.CanUpgrade;
                                        if (canUpgrade)
                                        {
                                                _selected.OnNext(equipmentContentModel.Equipment);
                                        }
                                        else
                                        {
                                                DialogGroupExtensions.ShowWarningMessageAsync(this.GetDialogGroup(), ScriptLocalization.TermDefinition_SmithyInventoryEquipmentSelectionPage.CannotEnhanceThisEquipmentFurther, default(CommonDialogMode), null, null).FireAndForget();
                                        }
                                }
                        }));
                        base.DataContextDisposables.Add(this._searchButton.Click.Subscribe(delegate() {
                                // The filter dialog runs as a coroutine, wrapped in a task that
                                // nothing awaits.
                                Task task = TaskHelper.StartCoroutine(this.ShowFilterAbilitiesDialogIterator(value), null);
                                task.FireAndForget();
                        }));
                }

                private void SetContentModels(EquipmentContentModel[] value)
                {
                        this._contentListView.DataContext = value;
                }

                private void SetContentListText(string value)
                {
                        this._contentListText.text = value;
                }

                private void SetViewPosition(float? value)
                {
                        this.ViewPosition = value;
                }

                /// <summary>
                /// The getter wraps the scroll manager's vertical normalized position, so it never
                /// returns null. The setter passes the value on unchanged, null included.
                /// </summary>
                private float? ViewPosition
                {
                        get
                        {
                                return new float?(this._scrollManager.VerticalNormalizedPosition);
                        }
                        set
                        {
                                this._scrollManager.SetVerticalNormalizedPosition(value);
                        }
                }

                public Task AwaitReturn(CancellationToken ct)
                {
                        // This completes on the first back-button click after the call; each call
                        // starts a new wait.
                        return this._returnButton.Click.ToFirstTask(ct, false);
                }

                public Task<Belsavio.DataModels.Equipment> AwaitEquipmentClick(CancellationToken ct)
                {
                        // _selected is a plain Subject, which keeps no past values, so an item
                        // picked when no AwaitEquipmentClick task is waiting is lost.
                        return this._selected.ToFirstTask(ct, false);
                }

                [SerializeField]
                private Text _titleText;

                [SerializeField]
                private CommonButton _sortButton;

                [SerializeField]
                private CommonButton _searchButton;

                [SerializeField]
                private ScrollRectManager _scrollManager;

                [SerializeField]
                private VirtualizingGridListView _contentListView;

                [SerializeField]
                private Text _contentListText;

                [SerializeField]
                private CommonButton _returnButton;

                private ISubject<Belsavio.DataModels.Equipment> _selected = new Subject<Belsavio.DataModels.Equipment>();

                private System.Collections.IEnumerator ShowFilterAbilitiesDialogIterator(SmithyInventoryEquipmentFilteredSelectionPageModel value)
                {
                        // The current ability codes are offered as the starting selection only
                        // when the condition is valid; otherwise null is passed. A confirmed
                        // condition replaces the model's Condition, and Invalidate is then called
                        // on the model.
                        return this.SearchByFilterAbilitiesDialog(new FilterAbilitiesDialogModel(value.GetAllAbilities, value.Condition.IsValid ? value.Condition.AbilityCodes : null, value.Condition.SelectedBodyPart, true, true, ScriptLocalization.TermDefinition_EquipmentFilterAbilitiesDialog.SearchEquipment), delegate(AbilityFilterCondition c) {
                                value.Condition = c;
                                value.Invalidate();
                        });
                }
        }
}
