/*
 * Drives the smithy screen for making or enhancing one piece of equipment from a
 * SmithyCraftEquipmentPageModel. On start the view fills its labels, thumbnail, requirement list,
 * cost, abilities and recipe mode from the model, then keeps them in step through
 * DataContextChanged and per-property change events. Buttons start coroutines. Crafting runs
 * validation, an optional gold confirmation and the model's craft call, then publishes a result on
 * _menuSelected. The recipe button shows a recipe dialog and may switch the recipe. An outside
 * caller reads outcomes through the Await methods, which turn the first matching click or
 * published result into a Task that the given token can cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.Audio;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftEquipmentPageModel))]
    public partial class SmithyCraftEquipmentView : CommonView, IComposite, ICommonSuppressibleDialogUser, ICraftEquipmentDialogUser, IGoldConsumptionDialogUser, IHelpDialogUser, IDataContextType, ResourceModel.IAudioConsumer
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private CommonButton _recipeButton;
        [SerializeField]
        private Text _cautionText;

        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _timeLabelText;
        [SerializeField]
        private Text _timeValueText;
        [SerializeField]
        private InfoProperty _level;
        [SerializeField]
        private InfoProperty _grade;
        [SerializeField]
        private InfoProperty _part;
        [SerializeField]
        private Image _partIconImage;

        [SerializeField]
        private Text _requirementHeaderText;
        [SerializeField]
        private ListView _requirementContentListView;

        [SerializeField]
        private Image _costIconImage;
        [SerializeField]
        private Text _costText;
        [SerializeField]
        private Image _lackIconImage;
        [SerializeField]
        private CommonButton _acquisitionButton;

        [SerializeField]
        private Text _abilityHeaderText;
        [SerializeField]
        private ListView _abilityContentListView;

        [SerializeField]
        private GameObject _instanceAbilityGroup;
        [SerializeField]
        private Text _instanceAbilityHeaderText;
        [SerializeField]
        private ListView _instanceAbilityListView;

        [SerializeField]
        private GameObject _enhancerAbilityGroup;
        [SerializeField]
        private Text _enhancerAbilityHeaderText;
        [SerializeField]
        private ListView _enhancerAbilityListView;

        [SerializeField]
        private Text _instantlyPriceText;

        /// <summary>
        /// Order matters: the properties below read index 0 as creation, 1 as comparison, 2 as
        /// upgrade and 3 as instant completion, so the list must hold at least four buttons.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// CraftIterator publishes two outcomes here: SellEquipment when validation sends the
        /// player to sell other equipment, and Craft after the model's craft call finishes. A plain
        /// Subject keeps no history, so a result published while nothing is awaiting is not seen by
        /// a later Await call.
        /// </summary>
        private readonly Subject<CraftEquipmentViewResult> _menuSelected = new Subject<CraftEquipmentViewResult>();
        /// <summary>
        /// A material id pushed here completes AwaitSelectMaterial in the same way a click on the
        /// requirement list does.
        /// </summary>
        private readonly Subject<int> _awaitSelectMaterial = new Subject<int>();
        internal IObservable<CraftEquipmentViewResult> MenuSelected { get { return _menuSelected; } }

        /// <summary>
        /// Completes with the action type (Normal or Instantly) of the first Craft result published
        /// after this call. SellEquipment results are filtered out.
        /// </summary>
        public Task<CraftEquipmentActionType> AwaitCraftStart(CancellationToken ct)
        {
            return MenuSelected
                .Where(x => x.Type == CraftEquipmentViewResult.ResultType.Craft)
                .ToFirstTask(ct)
                .OnSuccess(x => x.ActionType);
        }

        public Task AwaitComparisonClick(CancellationToken ct)
        {
            return ComparisonButton.Click.ToFirstTask(ct);
        }

        public Task AwaitSellEquipment(CancellationToken ct)
        {
            return MenuSelected
                .Where(x => x.Type == CraftEquipmentViewResult.ResultType.SellEquipment)
                .ToFirstTask(ct);
        }

        /// <summary>
        /// The int that SelectMaterialIterator hands to its callback becomes this task's result.
        /// </summary>
        public Task<int> AwaitSelectMaterial(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<int>(c => SelectMaterialIterator(c, ct));
        }

        private IEnumerator SelectMaterialIterator(Action<int> callback, CancellationToken ct)
        {
            // A click on the requirement list resolves to the clicked row's material id. The cast
            // relies on each row being an ItemSufficiencyContentModel<Material>, which is the
            // array type that SetItemSufficiencies binds.
            var requirementClick = _requirementContentListView.ItemClicked.ToFirstTask(ct).OnSuccess(x => ((ItemSufficiencyContentModel<DataModels.Material>)x.EventArgs.Item).Info.Item.Id);
            var materialSelection = _awaitSelectMaterial.ToFirstTask(ct);
            // WhenAny completes with whichever task finishes first, and firstSelection.Result is
            // that task. Reading its Result throws if that task was cancelled through ct or
            // faulted. The losing task keeps waiting until ct is cancelled or it gets a value of
            // its own.
            var firstSelection = Task.WhenAny(requirementClick, materialSelection);
            yield return firstSelection;
            callback(firstSelection.Result.Result);
        }

        IEnumerator ShowSmithyCraftEquipmentRecipeDialogIterator(SmithyCraftEquipmentPageModel value)
        {
            // The recipe is looked up from master data by the shown equipment's parameter code.
            // The dialog's CraftingType comes from the page model's current recipe type.
            var equipmentRecipe = MasterResult.Instance.GetEquipmentRecipe(value.SmithyEquipment.ParameterCode);
            var dialog = new SmithyCraftEquipmentRecipeDialogModel(equipmentRecipe)
            {
                CraftingType = value.RecipeType
            };
            // The mode-change handler is attached before the dialog is shown, so a click made
            // while the dialog is open is caught. Only a completed task with a null value leads to
            // the recipe change below. A task still pending after the dialog returns, or one with
            // a non-null value, leaves the recipe as it is.
            Task<int?> recipeSelectedTask = dialog.ModeChangeButton.OnClickAsync(this);
            yield return this.ShowDialogAsync(dialog);
            if (recipeSelectedTask.IsCompleted == true && recipeSelectedTask.Result == null)
            {
                // The model's recipe-change call runs as a coroutine tied to this GameObject, and
                // the changed dialog is shown only after that call finishes.
                yield return TaskHelper.StartCoroutine(value.GetSmithyCraftEquipmentRecipeChangedAsync(), this.gameObject);
                // The label names the new mode: a Creation recipe reports "Upgrading", any other
                // type reports "Refining".
                yield return this.ShowDialogAsync(new SmithyCraftEquipmentRecipeChangedDialogModel(equipmentRecipe, equipmentRecipe.RecipeType == EquipmentRecipeType.Creation ? "Upgrading" : "Refining"));
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }
    }

    #region Property

    public partial class SmithyCraftEquipmentView
    {
        System.Type IDataContextType.DataContextType { get { return typeof(SmithyCraftEquipmentPageModel); } }

        public SmithyCraftEquipmentPageModel ViewModel { get { return (SmithyCraftEquipmentPageModel)DataContext; } }

        public CommonButton CreationButton
        {
            get
            {
                return _footerButtons[0];
            }
        }

        public CommonButton ComparisonButton
        {
            get
            {
                return _footerButtons[1];
            }
        }

        public CommonButton UpgradeButton
        {
            get
            {
                return _footerButtons[2];
            }
        }

        public CommonButton InstantlyButton
        {
            get
            {
                return _footerButtons[3];
            }
        }

        /// <summary>
        /// Pairs a label text, set once from localization in StartInternal, with a value text
        /// filled from the model. It is serializable so both Text references can be assigned in the
        /// Unity inspector.
        /// </summary>
        [Serializable]
        private struct InfoProperty
        {
            [SerializeField]
            Text _label;
            [SerializeField]
            Text _value;
            public Text Label { get { return _label; } set { _label = value; } }
            public Text Value { get { return _value; } set { _value = value; } }
        }
    }

    #endregion

    #region Start

    public partial class SmithyCraftEquipmentView
    {
        /// <summary>
        /// Three paths fill the view: the DataContextChanged handler for a newly set model, the
        /// property-changed handler for a single changed property, and the block at the end for a
        /// model already present at start. Only the first and last paths call SetBindingThis, so
        /// button subscriptions are made once per model and not on each property change.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) { return; }
                SetBindingThis(ViewModel);
                SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                SetSmithyEquipment(ViewModel?.SmithyEquipment);
                SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
                SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
                SetInstanceAbilities(ViewModel?.InstanceAbilities);
                SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
                SetRecipeType(ViewModel?.RecipeType ?? default(EquipmentRecipeType));
            });

            // Each case redraws only the part named by the changed property. EquipmentCapacity and
            // IsCapacityLack are matched but redraw nothing, and any name not listed is ignored.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(SmithyCraftEquipmentPageModel.EquipmentThumbnail):
                        SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.SmithyEquipment):
                        SetSmithyEquipment(ViewModel?.SmithyEquipment);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.ItemSufficiencies):
                        SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.InstantlyPrice):
                        SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.CraftEquipmentInfo):
                        SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.EquipmentAbilities):
                        SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.InstanceAbilities):
                        SetInstanceAbilities(ViewModel?.InstanceAbilities);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.EnhancerAbilities):
                        SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.RecipeType):
                        SetRecipeType(ViewModel?.RecipeType ?? default(EquipmentRecipeType));
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.EquipmentCapacity):
                        break;
                    case nameof(SmithyCraftEquipmentPageModel.IsCapacityLack):
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                SetSmithyEquipment(ViewModel?.SmithyEquipment);
                SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                SetInstantlyPrice(ViewModel?.InstantlyPrice ?? 0);
                SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
                SetInstanceAbilities(ViewModel?.InstanceAbilities);
                SetEnhancerAbilities(ViewModel?.EnhancerAbilities);
                SetRecipeType(ViewModel?.RecipeType ?? default(EquipmentRecipeType));
            }
        }

        /// <summary>
        /// OnStart runs before the fixed localized labels are set. The model-driven setters write
        /// to value texts, the title and button states, not to the labels assigned below. The coin
        /// icon loads asynchronously and is not awaited.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();
            _costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();
            _recipeButton.Label = ScriptLocalization.TermDefinition_Common.Recipe;
            _grade.Label.text = ScriptLocalization.TermDefinition_Common.Grade;
            _level.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _part.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;
            _timeLabelText.text = ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.UntilCompletion;
            _requirementHeaderText.text = ScriptLocalization.TermDefinition_Common.RequiredElements;
            _acquisitionButton.Label = ScriptLocalization.TermDefinition_Common.Gain;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.EquipmentAbility;
            _instanceAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.AwakenAbility;
            _enhancerAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.CardAbility;

            CreationButton.Label = ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.Create;
            ComparisonButton.Label = ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.Compare;
            UpgradeButton.Label = ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.Enhance;
            InstantlyButton.Label = ScriptLocalization.TermDefinition_Common.InstantCompletion;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;


            CreationButton.Name = "CreationButton";
        }

        /// <summary>
        /// Only 101 has an effect here: it shows the comparison button. The value 3 is matched but
        /// does nothing, and any other value changes nothing.
        /// </summary>
        internal void SetState(int value)
        {
            switch (value)
            {
                case 3:
                    break;
                case 101:
                    ComparisonButton.gameObject.SetActive(true);
                    break;
            }
        }
    }

    #endregion

    #region SetBinding

    public partial class SmithyCraftEquipmentView
    {
        /// <summary>
        /// Each subscription captures this model, and all of them are added to
        /// DataContextDisposables together. Creation and Upgrade both start a Normal craft, and
        /// Instantly starts an Instantly craft. The acquisition button reads
        /// value.CraftEquipmentInfo at click time, so it uses the requirement cost current at that
        /// moment.
        /// </summary>
        private void SetBindingThis(SmithyCraftEquipmentPageModel value)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;

            DataContextDisposables.Add(
                    this.CreationButton.Click.Subscribe(_ => CreateEquipmentAsync(value, CraftEquipmentActionType.Normal).FireAndForget()),
                    this.UpgradeButton.Click.Subscribe(_ => CreateEquipmentAsync(value, CraftEquipmentActionType.Normal).FireAndForget()),
                    this.InstantlyButton.Click.Subscribe(_ => CreateEquipmentAsync(value, CraftEquipmentActionType.Instantly).FireAndForget()),
                    _recipeButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(ShowSmithyCraftEquipmentRecipeDialogIterator(value)).FireAndForget()),
                    _acquisitionButton.Click.Subscribe(_ => this.GetConsumableDialogManager().ShowResourceAsync(value.CraftEquipmentInfo.GetRequirementCost()).FireAndForget())
        );
        }

        /// <summary>
        /// The value must be non-null, because every member is read from it. RequiredSeconds
        /// becomes a TimeSpan before Format runs, so 5400 becomes 1:30:00. The part icon loads
        /// without being awaited.
        /// </summary>
        private void SetSmithyEquipment(SmithyEquipmentModel value)
        {
            _nameText.text = value.Name;
            _grade.Value.text = value.Grade.FormatGrade();
            _level.Value.text = value.RequiredLevel.ToString();
            _part.Value.text = value.Part.Format();
            _partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part);
            _timeValueText.text = TimeSpan.FromSeconds(value.RequiredSeconds).Format();
        }

        private void SetEquipmentThumbnail(EquipmentContentModel value)
        {
            // This changes the passed model itself before binding it, so the same
            // EquipmentContentModel instance keeps the Disabled transition after this call.
            value.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
            _thumbnailContent.DataContext = value;
        }

        private void SetItemSufficiencies(ItemSufficiencyContentModel<DataModels.Material>[] value)
        {
            // These are the rows that SelectMaterialIterator casts when a row is clicked.
            _requirementContentListView.DataContext = value;
        }

        private void SetCraftEquipmentInfo(CraftEquipmentInfo value)
        {
            // A null or empty message from Format hides the caution text; any other message is
            // shown.
            var cautionMessage = value.Format();
            _cautionText.gameObject.SetActive(!string.IsNullOrEmpty(cautionMessage));
            _cautionText.text = cautionMessage;
            // CanCraft gates both the Creation and Upgrade buttons, while instant completion has
            // its own flag.
            CreationButton.Interactable = value.CanCraft;
            UpgradeButton.Interactable = value.CanCraft;
            InstantlyButton.Interactable = value.CanCraftInstantly;

            // When coin is short, the cost turns red and both the lack icon and the acquisition
            // button appear. Otherwise the cost is black and both are hidden.
            var lackCoin = value.LacksCoin();
            _costText.color = lackCoin ? ColorConstants.Red : ColorConstants.Black;
            _costText.text = value.Cost.ToSeparateString();
            _lackIconImage.gameObject.SetActive(lackCoin);
            _acquisitionButton.gameObject.SetActive(lackCoin);
        }

        private void SetInstantlyPrice(long value)
        {
            _instantlyPriceText.text = value.ToSeparateString();
        }

        private void SetEquipmentAbilities(AbilityContentModel[] value)
        {
            _abilityContentListView.DataContext = value;
        }

        private void SetInstanceAbilities(AbilityContentModel[] value)
        {
            // The group is hidden for a null or empty array, and a null array binds as empty.
            _instanceAbilityGroup.SetActive(value.EmptyIfNull().Any());
            _instanceAbilityListView.DataContext = value.EmptyIfNull().ToArray();
        }

        private void SetEnhancerAbilities(AbilityContentModel[] value)
        {
            // Follows the same null and empty rule as the instance ability group above.
            _enhancerAbilityGroup.SetActive(value.EmptyIfNull().Any());
            _enhancerAbilityListView.DataContext = value.EmptyIfNull().ToArray();
        }

        /// <summary>
        /// Every type other than Creation is treated as enhancing.
        /// </summary>
        private void SetRecipeType(EquipmentRecipeType value)
        {
            // Exactly one of the Creation and Upgrade buttons is active, and it matches the title
            // set in the same branch.
            if (value == EquipmentRecipeType.Creation)
            {
                CreationButton.gameObject.SetActive(true);
                UpgradeButton.gameObject.SetActive(false);
                _titleText.text = ScriptLocalization.TermDefinition_Common.ForgeEquipment;
            }
            else
            {
                CreationButton.gameObject.SetActive(false);
                UpgradeButton.gameObject.SetActive(true);
                _titleText.text = ScriptLocalization.TermDefinition_Common.EnhanceEquipment;
            }
        }

        private Task CreateEquipmentAsync(SmithyCraftEquipmentPageModel model, CraftEquipmentActionType type)
        {
            // The coroutine receives this view's navigation token as its cancellation token.
            return TaskHelper.StartCoroutine(CraftIterator(type, model, this.GetNavigationToken()));
        }

        private IEnumerator CraftIterator(CraftEquipmentActionType type, SmithyCraftEquipmentPageModel model, CancellationToken ct)
        {
            // The model's CreateConfirmationDialogModel is passed along as a method group for
            // validation to use. ThrowIfException rethrows any failure before Result is read.
            var t = this.ValidateEquipmentCraftingAsync(type, model.SmithyEquipment, model.CreateConfirmationDialogModel, ct);
            yield return t;
            t.ThrowIfException();
            // None stops without crafting. TransitionOtherEquipmentSelling publishes SellEquipment
            // and stops. Any other result goes on to the craft.
            switch (t.Result)
            {
                case CraftEquipmentValidationResult.None:
                    yield break;
                case CraftEquipmentValidationResult.TransitionOtherEquipmentSelling:
                    _menuSelected.OnNext(new CraftEquipmentViewResult(type, CraftEquipmentViewResult.ResultType.SellEquipment));
                    yield break;
            }

            // An instant craft also needs confirmation to spend model.InstantlyPrice in gold. A
            // false answer ends the coroutine with nothing crafted or published.
            if (type == CraftEquipmentActionType.Instantly)
            {
                var confirmationTask = this.ConfirmGoldConsumptionAsync(model.InstantlyPrice);
                yield return confirmationTask;
                if (!confirmationTask.Result) { yield break; }
            }
            // Craft is published and the start sound played only after the model's craft call
            // finishes, so AwaitCraftStart completes after the craft request rather than on the
            // click.
            yield return model.CraftEquipmentAsync(type);
            _menuSelected.OnNext(new CraftEquipmentViewResult(type, CraftEquipmentViewResult.ResultType.Craft));
            this.Play(SoundEffectNames.StartCraft);
        }

        private IEnumerator CraftAnimationIterator()
        {
            // Runs the ILoading taken from the data bag around a fixed 1000 ms delay. Because
            // CancellationToken.None is passed, the navigation token cannot cut the delay short.
            var loading = this.GetDataBagValue<ILoading>();
            yield return loading.LoadingOn(_ => Task.Delay(1000, _), CancellationToken.None, null);
        }
    }

    #endregion
}
