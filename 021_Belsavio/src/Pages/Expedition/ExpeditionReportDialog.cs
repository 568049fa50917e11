/*
 * Shows one expedition result as a dialog: end date, reward list, ability list and alliance gift
 * list, with localized fixed labels. OnStart reapplies every field when the data context is
 * replaced or one of its properties is reported changed, and it also applies a model that is
 * already present. Each model applied through SetBindingThis wires the receive button and starts a
 * coroutine that plays a great-success cut-in, then a completion cut-in, each followed by its
 * dramas. The receive button is activated only after that coroutine finishes. Clicking it waits
 * for the model's ReceiveAsync and then closes the dialog.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using ObservableExtensions = WelneLio.ObservableActionExtensions;

namespace Belsavio.Pages.Expedition
{
    [DataContextType(typeof(ExpeditionReportDialogModel))]
    public class ExpeditionReportDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField] Text _titleText = default;
        [SerializeField] Text _endDateText = default;
        [SerializeField] Text _rewardHeaderText = default;
        [SerializeField] ListView _rewardContentListView = default;
        [SerializeField] GameObject _abilityGroup = default;
        [SerializeField] Text _abilityHeaderText = default;
        [SerializeField] Text _abilityDescriptionText = default;
        /// <summary>
        /// StartInternal writes to indexes 0 and 1, so the array needs at least two entries.
        /// </summary>
        [SerializeField] Text[] _abilitySubHeaderTexts = default;
        [SerializeField] ListView _abilityListView = default;
        [SerializeField] Text _allianceGiftHeaderText = default;
        [SerializeField] Text _allianceGiftDescriptionText = default;
        [SerializeField] ListView _allianceGiftListView = default;
        [SerializeField] Animator _cutInAnimator = default;
        /// <summary>
        /// Indexed by (int)CutInType, so entry 0 serves Success and entry 1 serves Complete.
        /// </summary>
        [SerializeField] RawImage[] _cutInRawImages = default;
        [SerializeField] CommonButton _receiveButton = default;

        Type IDataContextType.DataContextType => typeof(ExpeditionReportDialogModel);

        /// <summary>
        /// A direct cast, so it is null without a data context and throws if the context is some
        /// other type.
        /// </summary>
        public ExpeditionReportDialogModel ViewModel => (ExpeditionReportDialogModel) DataContext;

        void OnStart()
        {
            // Each new non-null context reruns SetBindingThis, which adds another click
            // subscription and starts another animation run.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetEndDate(ViewModel?.EndDate ?? default);
                SetBody(ViewModel?.Body);
                SetRewards(ViewModel?.Rewards);
                SetExpeditionAbilityListContentModels(ViewModel?.ExpeditionAbilityListContentModels);
                SetAllianceGifts(ViewModel?.AllianceGifts);
            });

            // IsGreatSuccess and the two drama masters are ignored here because they are read only
            // when ShowAnimationIterator starts.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ExpeditionReportDialogModel.EndDate):
                        SetEndDate(ViewModel?.EndDate ?? default);
                        break;
                    case nameof(ExpeditionReportDialogModel.Body):
                        SetBody(ViewModel?.Body);
                        break;
                    case nameof(ExpeditionReportDialogModel.Rewards):
                        SetRewards(ViewModel?.Rewards);
                        break;
                    case nameof(ExpeditionReportDialogModel.ExpeditionAbilityListContentModels):
                        SetExpeditionAbilityListContentModels(ViewModel?.ExpeditionAbilityListContentModels);
                        break;
                    case nameof(ExpeditionReportDialogModel.AllianceGifts):
                        SetAllianceGifts(ViewModel?.AllianceGifts);
                        break;
                    case nameof(ExpeditionReportDialogModel.IsGreatSuccess):
                    case nameof(ExpeditionReportDialogModel.GreatSuccessDramaMaster):
                    case nameof(ExpeditionReportDialogModel.CompleteRewardDramaMaster):
                        break;
                }
            });

            // Covers a model assigned before these subscriptions existed, so the dialog is filled
            // even if DataContextChanged never fires for it.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEndDate(ViewModel?.EndDate ?? default);
                SetBody(ViewModel?.Body);
                SetRewards(ViewModel?.Rewards);
                SetExpeditionAbilityListContentModels(ViewModel?.ExpeditionAbilityListContentModels);
                SetAllianceGifts(ViewModel?.AllianceGifts);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // Subscriptions and data are set up first, and only then are the static localized
            // labels filled in.
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_ExpeditionReportDialog.Title;
            _rewardHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionReportDialog.RewardHeader;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.ExpeditionAbilityHeader;
            _abilitySubHeaderTexts[0].text = ScriptLocalization.TermDefinition_ExpeditionCommon.CollectionCount;
            _abilitySubHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.Details;
            _abilityDescriptionText.text = ScriptLocalization.TermDefinition_ExpeditionReportDialog.AbilityDescription;
            _allianceGiftHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGift;
            _allianceGiftDescriptionText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGiftDescription;
            _receiveButton.Label = ScriptLocalization.TermDefinition_Common.Receive;
        }

        void SetBindingThis(ExpeditionReportDialogModel value)
        {
            // The click subscription is kept in DataContextDisposables, so its lifetime follows
            // the data context, not the dialog.
            DataContextDisposables.Add(
                ObservableExtensions.Subscribe(_receiveButton.Click, () =>
                {
                    // Each click starts its own receive coroutine without waiting for it.
                    TaskHelper.StartCoroutine(ReceiveIterator(value)).FireAndForget();
                })
            );

            // Cut-ins run under the navigation token, and the receive button is turned on in the
            // Fire callback once the coroutine finishes.
            TaskHelper.StartCoroutine(ShowAnimationIterator(value, this.GetNavigationToken()))
                .Fire(_ =>
                {
                    _receiveButton.gameObject.SetActive(true);
                });
        }

        void SetEndDate(DateTimeOffset value)
        {
            _endDateText.text = value.Format();
        }

        void SetBody(string value)
        {
        }

        void SetRewards(RewardPlan[] value)
        {
            _rewardContentListView.DataContext = value;
        }

        void SetExpeditionAbilityListContentModels(ExpeditionAbilityListContentModel[] value)
        {
            // EmptyIfNull turns a null array into an empty one, so a null or empty array hides the
            // whole ability group.
            _abilityGroup.SetActive(value.EmptyIfNull().Any());
            _abilityListView.DataContext = value;
        }

        void SetAllianceGifts(RewardPlanAllianceGift[] value)
        {
            _allianceGiftListView.DataContext = value;
        }

        IEnumerator ShowAnimationIterator(ExpeditionReportDialogModel value, CancellationToken ct)
        {
            // One DramaManager from the data bag serves both cut-ins.
            var dramaManager = this.GetDataBagValue<DramaManager>();

            // 大成功カットイン
            if (value.IsGreatSuccess)
            {
                var cutInType = CutInType.Success;
                // The texture is loaded before the animator trigger so that the image is in place
                // when the cut-in plays.
                yield return LoadCutInTextureAsync(cutInType, ct);
                // The sound is not awaited, so it plays over the cut-in animation.
                this.Play(SoundEffectNames.ReportCraftGreatSuccess).FireAndForget();
                yield return ShowCutInAnimationIterator(cutInType, ct);
                yield return PlayDramaIterator(dramaManager, value.GreatSuccessDramaMaster, ct);
            }

            // 成果報酬カットイン
            if (value.ExpeditionAbilityListContentModels.EmptyIfNull().Any())
            {
                // Runs only when there are ability differences. With a great success and two
                // differences, the order is: Success load, sound, animation, dramas, then Complete
                // load, animation, dramas.
                var cutInType = CutInType.Complete;
                yield return LoadCutInTextureAsync(cutInType, ct);
                yield return ShowCutInAnimationIterator(cutInType, ct);
                yield return PlayDramaIterator(dramaManager, value.CompleteRewardDramaMaster, ct);
            }
        }

        IEnumerator LoadCutInTextureAsync(CutInType type, CancellationToken ct)
        {
            // The enum name ("Success" or "Complete") names the texture, and its numeric value
            // picks the RawImage.
            yield return _cutInRawImages[(int) type].SetExpeditionReportTextureAsync(this.GetAssetManager(), type.ToString(), ct);
        }

        IEnumerator ShowCutInAnimationIterator(CutInType type, CancellationToken ct)
        {
            // The trigger name is also the animator state name whose exit ends the wait.
            var triggerName = type.ToString();
            _cutInAnimator.SetTrigger(triggerName);
            var stateMachineTrigger = _cutInAnimator.GetBehaviour<ObservableStateMachineTrigger>();
            // Only the first exit from a state with that name completes the task; exits from other
            // states are filtered out.
            yield return stateMachineTrigger.OnStateExitAsObservable()
                .Where(x => x.StateInfo.IsName(triggerName))
                .ToFirstTask(ct);
        }

        IEnumerator PlayDramaIterator(DramaManager dramaManager, DramaMaster master, CancellationToken ct)
        {
            // Dramas play one after another, each awaited before the next starts.
            foreach (var drama in master.Dramas)
            {
                // ドラマの完了まで待つ
                yield return dramaManager.PlayDramaAsync(drama, false, ct);
            }
        }

        IEnumerator ReceiveIterator(ExpeditionReportDialogModel value)
        {
            // Close runs only after the reward request has completed.
            yield return value.ReceiveAsync();
            Close();
        }

        /// <summary>
        /// The member order fixes the RawImage indexes used by LoadCutInTextureAsync.
        /// </summary>
        enum CutInType
        {
            Success,
            Complete,
        }
    }
}
