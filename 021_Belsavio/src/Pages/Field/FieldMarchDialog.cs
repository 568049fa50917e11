/*
 * Drives the field march dialog by mirroring a FieldMarchDialogModel into labels, sliders and list
 * views, and by turning button clicks into model actions and confirmation prompts. SetData(object)
 * checks the source type, calls the base, pushes every bound value through its setter, and then
 * wires the clicks in OnDataInitialized. After that, SourcePropertyChanged re-applies single
 * values as the model reports changes. The march button runs a coroutine of checks and yes/no
 * prompts in which any refusal throws TaskCanceledException. Only a finished MarchAsync plays the
 * start sound and closes the dialog with a result that wraps the returned job.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Pages.TroopsSuitePage;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.March;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Result dialog that shows a march setup and reports Cancel, March or PromoteRallyAttack. The
    /// click and model subscriptions live in DataContextDisposables, so they are tied to the
    /// current data context.
    /// </summary>
    [DataContextType(typeof(Belsavio.Pages.Field.FieldMarchDialogModel))]
    public class FieldMarchDialog : ResultDialogBase<FieldMarchDialogResult>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, Belsavio.Dialog.IDialogUser, IGoldConsumptionDialogUser
    {
        /// <summary>
        /// Serialized references to the scene's labels, images, lists and buttons. Each binding
        /// setter and click handler below writes to or listens on one of these.
        /// </summary>
        [SerializeField]
        private RawImage _backgroundRawImage;
        [SerializeField]
        private Text _quantityLabelText;
        [SerializeField]
        private Text _quantityText;
        [SerializeField]
        private Text _marchTimeLabelText;
        [SerializeField]
        private Text _marchTimeText;
        [SerializeField]
        private Text _payloadLabelText;
        [SerializeField]
        private Text _payloadText;
        [SerializeField]
        private Image _payloadIconImage;
        [SerializeField]
        private ContentControl _heroThumbnailContent;
        [SerializeField]
        private Text _heroAvailabilityText;
        [SerializeField]
        private Slider _heroLifeSlider;
        [SerializeField]
        private Image _heroLifeIconImage;
        [SerializeField]
        private Text _heroLifeText;
        [SerializeField]
        private CommonButton _heroSelectButton;
        [SerializeField]
        private CanvasGroup _heroCheckIconCanvasGroup;
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        private ListView _contentListView;
        [SerializeField]
        private ListView _suiteContentListView;
        [SerializeField]
        private CommonButton _returnButton;
        [SerializeField]
        private CommonButton _marchButton;
        [SerializeField]
        private CommonButton _allSoldiersButton;
        [SerializeField]
        private CommonButton _boostButton;
        /// <summary>
        /// Reports the same model type that the DataContextType attribute above names.
        /// </summary>
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(Belsavio.Pages.Field.FieldMarchDialogModel);
            }
        }
        /// <summary>
        /// Sets the parts that do not depend on the model: fixed labels, button names, sounds and
        /// the two images. The images load asynchronously and are fire-and-forget, so the dialog
        /// can appear before the textures arrive.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _backgroundRawImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), 12).FireAndForget();
            _heroLifeIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Life).FireAndForget();
            _quantityLabelText.text = ScriptLocalization.TermDefinition_FieldMarchDialog.MarchingSoldierCount;
            _payloadLabelText.text = ScriptLocalization.TermDefinition_FieldMarchDialog.TransportationPower;
            _heroSelectButton.Label = ScriptLocalization.TermDefinition_FieldMarchValiantContent.Participate;
            _boostButton.Label = ScriptLocalization.TermDefinition_Common.Boost;
            _allSoldiersButton.Label = ScriptLocalization.TermDefinition_FieldMarchDialog.AllArmy;
            _marchButton.Label = ScriptLocalization.TermDefinition_Common.StartMarching;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            _allSoldiersButton.Name = "AllSoldiersButton";
            _marchButton.Name = "MarchButton";
            _payloadIconImage.gameObject.SetActive(true);
            _marchButton.Sound = SoundEffectNames.Ok;
            _returnButton.Sound = SoundEffectNames.Cancel;
            // The result starts as Cancel, and only the march path later passes a different result
            // to Close.
            base.Result = FieldMarchDialogResult.Cancel;
        }
        /// <summary>
        /// Runs once per data context, after all bound values have been pushed. Rally attacks get
        /// the "estimated" duration label and the rally button text, and every other march type
        /// keeps the standard texts.
        /// </summary>
        private void OnDataInitialized(FieldMarchDialogModel data)
        {
            var isPromoteRallyAttack = data.Type == MarchType.RallyAttack;
            _marchTimeLabelText.text = isPromoteRallyAttack ?
                ScriptLocalization.TermDefinition_FieldMarchDialog.EstimatedMarchDuration :
                ScriptLocalization.TermDefinition_FieldMarchDialog.MarchDuration;
            _marchButton.Label = isPromoteRallyAttack ?
                ScriptLocalization.TermDefinition_FieldMarchDialog.StartRallying :
                ScriptLocalization.TermDefinition_Common.StartMarching;
            // Each click starts a coroutine or task and discards it with FireAndForget, so a
            // handler never blocks the button stream.
            DataContextDisposables.Add(
                _heroSelectButton.Click
                    .Subscribe(_ => OnSelectButtonIterator(data).StartCoroutine()
                        .FireAndForget()));
            DataContextDisposables.Add(
                _allSoldiersButton.Click
                    .Subscribe(_ => OnAllSoldiersButtonIterator(data).StartCoroutine()
                        .FireAndForget()));
            // CancelOnDestroy stops the march checks if the dialog is destroyed. OnSuccess runs
            // only when AwaitMarchStart completes with a job, so a refused prompt
            // (TaskCanceledException) leaves the dialog open.
            DataContextDisposables.Add(
                _marchButton.Click
                    .Subscribe(_ => AwaitMarchStart(data, this.CancelOnDestroy)
                        .OnSuccess(job =>
                        {
                            // The result kind is chosen from data.Option.Type and not from
                            // data.Type. An Option of type March yields a March result, and any
                            // other option type yields PromoteRallyAttack.
                            var result = data.Option.Type == OperationCreationType.March ?
                                FieldMarchDialogResult.March(job) :
                                FieldMarchDialogResult.PromoteRallyAttack(job);
                            Close(result);
                        })
                        .FireAndForget()));
            DataContextDisposables.Add(
                _boostButton.Click
                    .Subscribe(_ =>
                    {
                        // The boost manager comes from the data bag. It is asked for the March and
                        // Fixation categories only.
                        var dialogManager = this.GetDataBagValue<BoostDialogManager>();
                        dialogManager.ShowAsync(new[] { BoostCategoryType.March, BoostCategoryType.Fixation }).FireAndForget();
                    }));
            DataContextDisposables.Add(
                _returnButton.Click
                    .Subscribe(_ => Close()));
            // ModelPositionChanged is optional. When it is present, any signal on it closes the
            // dialog as Cancel.
            if (data.ModelPositionChanged != null)
            {
                DataContextDisposables
                .Add(data.ModelPositionChanged.Subscribe(() => Close(FieldMarchDialogResult.Cancel)));
            }
            // The token is read once here, so every suite click handled under this data context
            // shares it.
            var ct = CancelOnUnsubscribed;
            _suiteContentListView.DataContext = data.SuiteToggleContents;
            DataContextDisposables.Add(
                _suiteContentListView.ItemClicked.Subscribe(x => OnClickedSuiteAsync(data, (TroopsSuiteToggleContentModel)x.EventArgs.Item, ct).FireAndForget()));
        }
        /// <summary>
        /// The "all soldiers" button normally fills the quantity to the maximum. For a
        /// catapult-destroying march that already has soldiers, it optimizes the quantity instead
        /// and stops there.
        /// </summary>
        private IEnumerator OnAllSoldiersButtonIterator(FieldMarchDialogModel data)
        {
            if (data.Type == MarchType.DestroyCatapult && data.HasSoldier)
            {
                data.OptimizeQuantity();
                yield break;
            }
            // A dead hero first triggers an offer to recover life. Whether the player accepts,
            // refuses or cancels the recovery, SetQuantityMax still runs afterwards.
            if (data.HeroAvailability == ValiantAvailability.Dead)
            {
                var message = CreateCannotJoinBecauseOfWouldYouLikeToRecoverLifeMessage(data);
                var t = this.GetDialogGroup().ShowWarningMessageAsync(message, CommonDialogMode.YesAndNo);
                yield return t;
                if (t.Result)
                {
                    // Hero is cast to the Valiant data model to get the id that the life recovery
                    // dialog needs.
                    yield return this.GetConsumableDialogManager().ShowValiantLifeAsync(((Belsavio.DataModels.Valiant)data.Hero).Id);
                }
            }
            data.SetQuantityMax();
        }
        /// <summary>
        /// Wraps the suite coroutine in a Task that observes the shared token.
        /// </summary>
        private Task OnClickedSuiteAsync(
           FieldMarchDialogModel model,
           TroopsSuiteToggleContentModel suite,
           CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(OnClickedSuiteIterator(model, suite, ct), ct);
        }
        private IEnumerator OnClickedSuiteIterator(
           FieldMarchDialogModel model,
           TroopsSuiteToggleContentModel suite,
           CancellationToken ct)
        {
            // SelectSuite does the selection work in the model. Here each outcome is only mapped
            // to follow-up UI, and Success needs none.
            switch (model.SelectSuite(suite))
            {
                case FieldMarchDialogModel.SelectSuiteResult.Success:
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.HeroIsDead:
                    // The recovery outcome is not used here, so the suite stays as SelectSuite
                    // left it even if life is recovered.
                    yield return OnValiantDeadAsync(model);
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.AbsentHero:
                    yield return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteAbsentHero, CommonDialogMode.YesOnly);
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.OverSoldierCapacity:
                    yield return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteOverSoldierCapacity, CommonDialogMode.YesOnly);
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.CannotLoadSuite:
                    yield return this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteLacksSomeSoldier, CommonDialogMode.YesOnly);
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.NotExistsData:
                    // The two-button prompt uses custom captions (Close, Edit). Only a true result
                    // opens the TroopsSuiteConfig page for the clicked suite's index, built by the
                    // GroupModelFactory from the data bag.
                    var t = this.GetDialogGroup().ShowConfirmationMessageAsync(
                        ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteNotExistsData,
                        CommonDialogMode.YesAndNo,
                        null,
                        new[] { ScriptLocalization.TermDefinition.Close, ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteEdit });
                    yield return t;
                    if (t.Result)
                    {
                        MainScene.Current.GroupNavigator.NavigateAsync("TroopsSuiteConfig", this.GetDataBagValue<GroupModelFactory>().CreateTroopsSuiteConfig(suite.Index))
                            .FireAndForget();
                    }
                    break;
                case FieldMarchDialogModel.SelectSuiteResult.ExcessSoldier:
                    yield return this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_FieldMarchDialog.TroopsSuiteExcessSoldier, CommonDialogMode.YesOnly);
                    break;
            }
        }
        /// <summary>
        /// Toggles whether the hero joins the march. A dead hero must be revived first, and if the
        /// revival prompt returns false the selection stays unchanged.
        /// </summary>
        private IEnumerator OnSelectButtonIterator(FieldMarchDialogModel data)
        {
            if (data.HeroAvailability == ValiantAvailability.Dead)
            {
                var t = OnValiantDeadAsync(data);
                yield return t;
                if (!t.Result)
                {
                    yield break;
                }
            }
            data.ChangeSelectedValiant();
        }
        /// <summary>
        /// Turns the revival coroutine into a Task&lt;bool&gt;, because the iterator can only
        /// report its outcome through the setResult callback.
        /// </summary>
        private Task<bool> OnValiantDeadAsync(FieldMarchDialogModel data)
        {
            return TaskHelper.StartCoroutine<bool>(s => OnValiantDeadIterator(data, s));
        }
        /// <summary>
        /// Reports false when the player declines the recovery prompt. Otherwise it reports
        /// whatever the life recovery dialog returns, which can also be false.
        /// </summary>
        private IEnumerator OnValiantDeadIterator(FieldMarchDialogModel data, Action<bool> setResult)
        {
            var message = CreateCannotJoinBecauseOfWouldYouLikeToRecoverLifeMessage(data);
            var recoveryConfirmation = this.GetDialogGroup().ShowWarningMessageAsync(message, CommonDialogMode.YesAndNo);
            yield return recoveryConfirmation;
            if (!recoveryConfirmation.Result)
            {
                setResult(false);
                yield break;
            }
            // This path identifies the hero through ValiantId rather than by casting Hero.
            var lifeRecovery = this.GetConsumableDialogManager().ShowValiantLifeAsync(data.ValiantId);
            yield return lifeRecovery;
            setResult(lifeRecovery.Result);
        }
        /// <summary>
        /// Fills the localized format with the hero's name and the formatted Dead availability
        /// text. It casts Hero to the Valiant model, so it expects a Valiant there.
        /// </summary>
        private string CreateCannotJoinBecauseOfWouldYouLikeToRecoverLifeMessage(FieldMarchDialogModel data)
        {
            return string.Format(
                ScriptLocalization.TermDefinition_FieldMarchValiantContent
                .CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat,
                ((Belsavio.DataModels.Valiant)data.Hero).Name,
                ValiantAvailability.Dead.Format());
        }

        /// <summary>
        /// The binding properties are setter-only and write straight into the UI. They are fed by
        /// SetData at start and by SourcePropertyChanged on later changes.
        /// </summary>
        [BindingProperty("SoldierQuantity")]
        public Fraction<long> SoldierQuantity
        {
            set
            {
                _quantityText.text = value.Format();
            }
        }

        [BindingProperty("Payload")]
        public int Payload
        {
            set
            {
                _payloadText.text = value.ToSeparateString();
            }
        }

        [BindingProperty("RequierdTime")]
        public TimeSpan RequierdTime
        {
            set
            {
                _marchTimeText.text = value.Format();
            }
        }

        [BindingProperty("SoldierContentItems")]
        public IList SoldierContentItems
        {
            set
            {
                // A null or empty list shows the "no soldier available" text. A list with at least
                // one item clears that text. In both cases the list view still receives the value,
                // including null.
                _contentListText.text = (value != null) && (value.Count > 0) ? string.Empty :
                                        ScriptLocalization.TermDefinition_FieldMarchDialog.NoSoldierAvailableForMarch;
                _contentListView.DataContext = value;
            }
        }

        [BindingProperty("IsSelectedValiant")]
        public bool IsSelectedValiant
        {
            set
            {
                // Shows or hides the check mark through alpha, so the icon's object stays active.
                _heroCheckIconCanvasGroup.alpha = value ? 1f : 0f;
            }
        }

        [BindingProperty("HeroThumbnailContentModel")]
        public object HeroThumbnailContentModel
        {
            set
            {
                _heroThumbnailContent.DataContext = value;
            }
        }

        [BindingProperty("HeroAvailability")]
        public ValiantAvailability HeroAvailability
        {
            set
            {
                _heroAvailabilityText.text = value.Format();
                // The select button's interactability follows availability through
                // IsActiveSelectButton.
                _heroSelectButton.Interactable = IsActiveSelectButton(value);
            }
        }

        /// <summary>
        /// Keeps the select button clickable for Available, Dead, LackEnergy and LackMaxEnergy, and
        /// disables it for every other availability. Dead stays clickable so that
        /// OnSelectButtonIterator can offer a revival.
        /// </summary>
        private static bool IsActiveSelectButton(ValiantAvailability availability)
        {
            switch (availability)
            {
                case ValiantAvailability.Available:
                case ValiantAvailability.Dead:
                case ValiantAvailability.LackEnergy:
                case ValiantAvailability.LackMaxEnergy:
                    return true;
                default:
                    return false;
            }
        }

        [BindingProperty("HeroLife")]
        public Fraction<long> HeroLife
        {
            set
            {
                // The slider takes a float, so the progress value is cast down. The text shows the
                // same fraction in formatted form.
                _heroLifeSlider.value = (float)value.ToProgress();
                _heroLifeText.text = value.Format();
            }
        }

        /// <summary>
        /// Public entry for the march checks. The task completes with the created job, or ends
        /// cancelled when any check or prompt stops the march.
        /// </summary>
        public Task<IOperationalJob> AwaitMarchStart(FieldMarchDialogModel vm, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<IOperationalJob>(c => AwaitMarchStartIterator(c, vm, ct));
        }

        private IEnumerator AwaitMarchStartIterator(Action<IOperationalJob> callback, FieldMarchDialogModel vm, CancellationToken ct)
        {
            // Cancels before any dialog is shown if the dialog is already being destroyed.
            ct.ThrowIfCancellationRequested();
            // Blocking checks in priority order: march limit reached, rally attack without the
            // hero, nothing selected to march, then Crystal Castle without a qualifying setup.
            // Only the first failing check shows its one-button warning, and it then cancels.
            if (vm.IsMarchMax)
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(
                    ScriptLocalization.TermDefinition_FieldMarchDialog.MarchCountHasReachedMaximum,
                    ct,
                    CommonDialogMode.YesOnly);
                throw new TaskCanceledException();
            }
            else if ((vm.Type == MarchType.RallyAttack) && (vm.IsSelectedValiant == false))
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(
                    ScriptLocalization.TermDefinition_FieldMarchDialog.HeroMustBeIncludedWhenPromoteRallyAttack,
                    ct,
                    CommonDialogMode.YesOnly);
                throw new TaskCanceledException();
            }
            else if (vm.CanMarch == false)
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(
                    ScriptLocalization.TermDefinition_FieldMarchDialog.SelectOneOrMoreSoldier,
                    ct,
                    CommonDialogMode.YesOnly);
                throw new TaskCanceledException();
            }
            else if (vm.IsCrystalCastle && (vm.CanMarchToCrystalCastle == false))
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(
                    string.Format(ScriptLocalization.TermDefinition_FieldMarchDialog.HeroMustBeIncludedWhenAttackingTowerOfWisdomFormat, vm.PresentWorld.GetCrystalCastleName()),
                    ct,
                    CommonDialogMode.YesOnly);
                throw new TaskCanceledException();
            }

            // From here on each warning is a yes/no prompt, and answering No to any of them
            // cancels. Several prompts can appear one after another.
            if (vm.HasBarrierAlert)
            {
                // A plain Go march is described as "Attack" in the barrier warning. Every other
                // march type uses its own formatted name.
                var type = vm.Type.Format();
                if (vm.Type == MarchType.Go)
                {
                    type = ScriptLocalization.TermDefinition_Common.Attack;
                }
                var description = string.Format(ScriptLocalization.TermDefinition_FieldMarchDialog.ShieldBarrierWillBeDeactivatedAsResultAreYouOkFormat, type);
                var t = this.GetDialogGroup().ShowWarningMessageAsync(description, ct, CommonDialogMode.YesAndNo);
                yield return t;
                if (t.Result == false)
                {
                    throw new TaskCanceledException();
                }
            }

            if (vm.IntersectsTeleportAreas)
            {
                var message = ScriptLocalization.TermDefinition_FieldMarchDialog.MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk;
                // This prompt goes through the suppressible dialog, keyed by the
                // MarchIntersectsTeleportAreas target. Its boolean result decides whether the
                // march continues.
                var t = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.MarchIntersectsTeleportAreas, message, CommonDialogMode.YesAndNo, ct);
                yield return t;
                if (t.Result == false)
                {
                    throw new TaskCanceledException();
                }
            }

            if (vm.IsTooLateToRallyMarshal)
            {
                var description = ScriptLocalization.TermDefinition_FieldMarchDialog.CannotMakeItOnRallyAttackMarchStartTimeAreYouOk;
                var t = this.GetDialogGroup().ShowWarningMessageAsync(description, ct, CommonDialogMode.YesAndNo);
                yield return t;
                if (t.Result == false)
                {
                    throw new TaskCanceledException();
                }
            }

            // For a Crystal Castle target that the march reaches while light mode is on, a
            // suppressible warning with a red "no more heal" note is shown.
            if (
                (vm.DetailType == FieldDetailType.CrystalCastle) ||
                (vm.DetailType == FieldDetailType.CrystalCastle))
            {
                if (vm.IsMarchArrivalTimeWithinLightMode())
                {
                    var note = ScriptLocalization.TermDefinition_FieldMarchDialog.NoMoreHeal.ToRichText(ColorConstants.Red);
                    var message = string.Format(ScriptLocalization.TermDefinition_FieldMarchDialog.CantRaidDescription, note);
                    var t = this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.MarchWithinLightMode, message, false);
                    yield return t;
                    if (t.Result == false)
                    {
                        throw new TaskCanceledException();
                    }
                }
            }

            // If light mode is active now but the arrival falls outside it, a red note about a
            // normal battle is shown instead. While IsMarchArrivalTimeWithinLightMode returns the
            // same value, at most one of these two Crystal Castle prompts appears.
            if (
                (vm.DetailType == FieldDetailType.CrystalCastle) ||
                (vm.DetailType == FieldDetailType.CrystalCastle))
            {
                if (vm.IsLightMode() && (vm.IsMarchArrivalTimeWithinLightMode() == false))
                {
                    var note = ScriptLocalization.TermDefinition_FieldMarchDialog.NormalBattleNote.ToRichText(ColorConstants.Red);
                    var message = string.Format(ScriptLocalization.TermDefinition_FieldMarchDialog.NormalBattleMessage, note);
                    var t = this.GetDialogGroup().ShowWarningMessageAsync(message, ct, CommonDialogMode.YesAndNo);
                    yield return t;
                    if (t.Result == false)
                    {
                        throw new TaskCanceledException();
                    }
                }
            }

            // The march request is sent only after every check and prompt has passed. The start
            // sound plays once the request task has finished, and then the job is handed to the
            // callback that completes AwaitMarchStart's task.
            var tMarch = vm.MarchAsync();
            yield return tMarch;
            this.Play(SoundEffectNames.StartMarch, EnsembleMode.OneShot);
            callback(tMarch.Result);
        }

        /// <summary>
        /// Casts the current data context to the march model. A context of another type makes this
        /// cast throw.
        /// </summary>
        public FieldMarchDialogModel ViewModel
        {
            get { return (FieldMarchDialogModel)this.DataContext; }
        }

        /// <summary>
        /// A null source is ignored. A source of the wrong type throws an InvalidCastException that
        /// names both types. The base SetData runs before any value is pushed into the UI.
        /// </summary>
        protected override void SetData(object source)
        {
            if ((source == null) || (this == null)) return;

            var data = source as Belsavio.Pages.Field.FieldMarchDialogModel;
            if (data == null) throw new InvalidCastException(string.Format("{0} can't cast {1}", source.GetType(), typeof(Belsavio.Pages.Field.FieldMarchDialogModel)));

            base.SetData(source);

            SetData(data);
        }

        /// <summary>
        /// Pushes every bound value first and then wires the subscriptions, so the UI is complete
        /// before any click handler can run.
        /// </summary>
        private void SetData(FieldMarchDialogModel data)
        {
            this.SoldierQuantity = data.SoldierQuantity;
            this.Payload = data.Payload;
            RequierdTime = data.RequierdTime;
            SoldierContentItems = data.SoldierContentItems;
            IsSelectedValiant = data.IsSelectedValiant;
            HeroThumbnailContentModel = data.HeroThumbnailContentModel;
            HeroAvailability = data.HeroAvailability;
            HeroLife = data.HeroLife;

            OnDataInitialized(data);
        }

        /// <summary>
        /// Adds nothing beyond the base handling. It returns early when the context is not the
        /// march model.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as Belsavio.Pages.Field.FieldMarchDialogModel;
            if (vm == null) return;
        }

        /// <summary>
        /// Re-applies one bound value for each matching notification, comparing the property name
        /// as a literal string. For example, a "Payload" change rewrites _payloadText with
        /// vm.Payload in separated form. A name that matches none of these strings is ignored here.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as Belsavio.Pages.Field.FieldMarchDialogModel;
            if (vm == null) return;

            if (e.PropertyName == "SoldierQuantity")
            {
                this.SoldierQuantity = vm.SoldierQuantity;
            }

            if (e.PropertyName == "Payload")
            {
                this.Payload = vm.Payload;
            }

            if (e.PropertyName == "RequierdTime")
            {
                RequierdTime = vm.RequierdTime;
            }

            if (e.PropertyName == "SoldierContentItems")
            {
                SoldierContentItems = vm.SoldierContentItems;
            }

            if (e.PropertyName == "IsSelectedValiant")
            {
                IsSelectedValiant = vm.IsSelectedValiant;
            }

            if (e.PropertyName == "HeroThumbnailContentModel")
            {
                HeroThumbnailContentModel = vm.HeroThumbnailContentModel;
            }

            if (e.PropertyName == "HeroAvailability")
            {
                HeroAvailability = vm.HeroAvailability;
            }

            if (e.PropertyName == "HeroLife")
            {
                HeroLife = vm.HeroLife;
            }
        }
    }
}
