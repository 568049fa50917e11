/*
 * Compares equipment before and after an upgrade or evolution and starts the craft. Each footer
 * button runs a coroutine that first validates the craft through a shared dialog flow. Validation
 * then either stops it, reports a switch to selling other equipment, or lets the model upgrade and
 * reports the start. Outcomes go onto an internal subject, which AwaitUpgradeStart and
 * AwaitSellEquipment filter by result type. Button subscriptions sit in a SerialDisposable, so
 * rebinding to a new model releases the previous handlers.
 */
using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.Equipment;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyUpgradeEquipmentComparisonPageModel))]
    public class SmithyUpgradeEquipmentComparisonPage : PageViewBase<MainScene>, ICommonSuppressibleDialogUser, ICraftEquipmentDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField]
        private Text _titleText = null;
        [SerializeField]
        private ListView _contentListView = null;
        [SerializeField]
        private Text _instantlyPriceText = null;
        /// <summary>
        /// Order matters here. Index 0 is upgrade, 1 is evolve and 2 is instant completion, as the
        /// properties below read them, so the list needs at least three entries.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<CommonButton> _footerButtons = null;
        [SerializeField]
        private CommonButton _returnButton = null;
        System.Type IDataContextType.DataContextType => typeof(SmithyUpgradeEquipmentComparisonPageModel);
        public SmithyUpgradeEquipmentComparisonPageModel ViewModel => (SmithyUpgradeEquipmentComparisonPageModel)DataContext;
        /// <summary>
        /// Carries each coroutine outcome to whichever Await method is listening. A plain Subject
        /// does not replay, so a value published while nobody is subscribed is lost.
        /// </summary>
        private readonly ISubject<CraftEquipmentViewResult> _menuSelected = new Subject<CraftEquipmentViewResult>();
        /// <summary>
        /// Assigning a new disposable disposes the previous one, so only the latest model's button
        /// handlers stay active.
        /// </summary>
        private readonly SerialDisposable _bindings = new SerialDisposable();

        private void OnStart()
        {
            // The bindings and the DataContext subscription are registered in Disposables together
            // with the page's other subscriptions.
            Disposables.Add(_bindings);
            Disposables.Add(DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetComparisonContentModels(ViewModel?.ComparisonContentModels);
                SetCraftInfo(ViewModel?.CraftInfo);
            }));

            if (ViewModel == null) return;
            SetBindingThis(ViewModel);
            SetComparisonContentModels(ViewModel?.ComparisonContentModels);
            SetCraftInfo(ViewModel?.CraftInfo);
        }

        public CommonButton UpgradeButton => _footerButtons[0];
        public CommonButton EvolveButton => _footerButtons[1];
        public CommonButton InstantlyButton => _footerButtons[2];

        protected override void StartInternal()
        {
            OnStart();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyUpgradeEquipmentComparisonPage.CompareEquipment;
            UpgradeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_SmithyUpgradeEquipmentComparisonPage.Enhance;
            EvolveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.EvolveEquipment;
            InstantlyButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.InstantCompletion;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        #region private methods

        private void SetBindingThis(SmithyUpgradeEquipmentComparisonPageModel value)
        {
            // Each click starts its own coroutine with the navigation token. The model is captured
            // at bind time, so the handlers act on that model until a rebind replaces them.
            _bindings.Disposable = new CompositeDisposable(
                UpgradeButton.Click.Subscribe(() => TaskHelper.StartCoroutine(UpgradeEquipmentIterator(value, CraftEquipmentActionType.Normal, NavigationToken), null).FireAndForget())
                , EvolveButton.Click.Subscribe(() => TaskHelper.StartCoroutine(UpgradeEquipmentIterator(value, CraftEquipmentActionType.Normal, NavigationToken), null).FireAndForget())
                , InstantlyButton.Click.Subscribe(() => TaskHelper.StartCoroutine(UpgradeEquipmentIterator(value, CraftEquipmentActionType.Instantly, NavigationToken), null).FireAndForget())
            );
        }

        private IEnumerator UpgradeEquipmentIterator(SmithyUpgradeEquipmentComparisonPageModel model, CraftEquipmentActionType type, CancellationToken ct)
        {
            var t = this.ValidateEquipmentCraftingAsync(type, model.SmithyEquipmentModel, model.CreateConfirmationDialogModel, ct);
            
            yield return t;
            // Rethrows a failed validation inside the coroutine instead of reading Result from a
            // faulted task.
            t.ThrowIfException();
            switch (t.Result)
            {
                // None ends the coroutine without publishing, so neither await completes for this
                // click.
                case CraftEquipmentValidationResult.None:
                    yield break;

                // Publishes a SellEquipment result and stops before any upgrade is requested.
                case CraftEquipmentValidationResult.TransitionOtherEquipmentSelling:
                    _menuSelected.OnNext(new CraftEquipmentViewResult(type, CraftEquipmentViewResult.ResultType.SellEquipment));
                    yield break;
            }

            // Any other validation result falls through to the actual upgrade. The Craft result
            // and the start sound follow only after it completes.
            yield return model.UpgradeEquipmentAsync(type);

            _menuSelected.OnNext(new CraftEquipmentViewResult(type, CraftEquipmentViewResult.ResultType.Craft));
            this.Play(SoundEffectNames.StartCraft, WelneLio.Audio.EnsembleMode.Replace);
        }

        private void SetComparisonContentModels(EquipmentComparisonContentModel[] value)
            => _contentListView.DataContext = value;

        private void SetCraftInfo(CraftEquipmentInfo value)
        {
            // Only the button that matches the recipe type is shown, and its state follows
            // CanCraft. Other recipe types show neither button.
            switch (value.RecipeType)
            {
                case EquipmentRecipeType.Upgrade:
                    UpgradeButton.gameObject.SetActive(true);
                UpgradeButton.Interactable = value.CanCraft;
                    break;
                case EquipmentRecipeType.Evolution:
                    EvolveButton.gameObject.SetActive(true);
                    EvolveButton.Interactable = value.CanCraft;
                    break;
            }

            // The instant-completion button and its price apply to every recipe type, and
            // ToSeparateString formats the price with separators.
            InstantlyButton.Interactable = value.CanCraftInstantly;
            _instantlyPriceText.text = value.InstantlyPrice.ToSeparateString();
        }

        #endregion

        public Task AwaitReturn(CancellationToken ct)
            => _returnButton.Click.ToFirstTask(ct);

        /// <summary>
        /// Filters the shared subject for Craft results and returns the action type used, Normal or
        /// Instantly.
        /// </summary>
        public Task<CraftEquipmentActionType> AwaitUpgradeStart(CancellationToken ct)
            => _menuSelected
                .Where(x => x.Type == CraftEquipmentViewResult.ResultType.Craft)
                .ToFirstTask(ct)
                .OnSuccess(x => x.ActionType);

        public Task AwaitSellEquipment(CancellationToken ct)
            => _menuSelected
                .Where(x => x.Type == CraftEquipmentViewResult.ResultType.SellEquipment)
                .ToFirstTask(ct);
    }
}
