/*
 * Drives the main VIP page: the current rank icon, a level slider for rank points, whether VIP is
 * active and how long remains, the bonuses currently in effect, and a badge counting rank rewards.
 * VipPageModel arrives through DataContext. OnStart routes data-context replacement and
 * property-change notifications into the same setters, then applies the current state once.
 * Activate and rank-up clicks open consumable dialogs. The rank reward, rank list and return
 * buttons are exposed as tasks for the caller to await.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using WelneLio;
using UniRx;
using WelneLio.UI.Controls;

using GeneratedCommon.Tasks;

using TaskNavigation.Behaviours;

using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipPageModel))]
    public class VipPage : PageViewBase<MainScene>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        CommonButton _rankRewardButton;

        [SerializeField]
        CommonBadge _rankRewardCountBadge;

        [SerializeField]
        CommonButton _rankListButton;

        [SerializeField]
        Image _rankIconImage;

        [SerializeField]
        Text _descriptionText;

        [SerializeField]
        Slider _pointSlider;

        [SerializeField]
        Text _pointSliderText;

        [SerializeField]
        CommonButton _rankUpButton;

        [SerializeField]
        Text _activeTimeHeaderText;

        [SerializeField]
        GameObject _activeTimeGroup;

        [SerializeField]
        Text _activeTimeText;

        [SerializeField]
        GameObject _inactiveTimeGroup;

        [SerializeField]
        Text _inactiveLabelText;

        [SerializeField]
        CommonButton _activateButton;

        [SerializeField]
        Text _bonusHeaderText;

        [SerializeField]
        Text _bonusIncrementLabelText;

        [SerializeField]
        ListView _bonusListView;

        [SerializeField]
        Text _bonusListText;

        [SerializeField]
        CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipPageModel); }
        }

        public VipPageModel ViewModel
        {
            get { return (VipPageModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    SetBindingThis(ViewModel);
                    
                    SetVipRank(ViewModel?.VipRank ?? default(int));
                    SetVipRankParameter(ViewModel?.VipRankParameter ?? null);
                    SetActiveBonuses(ViewModel?.ActiveBonuses);
                    SetIsAcvie(ViewModel?.IsAcvie ?? default(bool));
                    SetRemainderActiveTime(ViewModel?.RemainderActiveTime ?? default(TimeSpan));
                    SetDeliveredRankRewardQuantity(ViewModel?.DeliveredRankRewardQuantity ?? default(int));
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        // Each property name maps to its own setter, so a single change repaints
                        // only that part of the page.
                        case nameof(VipPageModel.VipRank): SetVipRank(ViewModel?.VipRank ?? default(int)); break;
                        case nameof(VipPageModel.VipRankParameter): SetVipRankParameter(ViewModel?.VipRankParameter ?? null); break;
                        case nameof(VipPageModel.ActiveBonuses): SetActiveBonuses(ViewModel?.ActiveBonuses); break;
                        case nameof(VipPageModel.IsAcvie): SetIsAcvie(ViewModel?.IsAcvie ?? default(bool)); break;
                        case nameof(VipPageModel.RemainderActiveTime): SetRemainderActiveTime(ViewModel?.RemainderActiveTime ?? default(TimeSpan)); break;
                        case nameof(VipPageModel.DeliveredRankRewardQuantity): SetDeliveredRankRewardQuantity(ViewModel?.DeliveredRankRewardQuantity ?? default(int)); break;
                        // Repository changes are recognised but trigger no update on this page.
                        case nameof(VipPageModel.Repository):
                            break;
                    }
                });

            // 初期値の反映    
            if (ViewModel == null) return;

            SetBindingThis(ViewModel);

            SetVipRank(ViewModel?.VipRank ?? default(int));
            SetVipRankParameter(ViewModel?.VipRankParameter ?? null);
            SetActiveBonuses(ViewModel?.ActiveBonuses);
            SetIsAcvie(ViewModel?.IsAcvie ?? default(bool));
            SetRemainderActiveTime(ViewModel?.RemainderActiveTime ?? default(TimeSpan));
            SetDeliveredRankRewardQuantity(ViewModel?.DeliveredRankRewardQuantity ?? default(int));
        }

        protected override void StartInternal()
        {
            OnStart();

            // These fixed captions are localized once after OnStart. The activate button's caption
            // is set in SetIsAcvie instead, because it depends on the active state.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.VipRoom;
            _rankRewardButton.Label = I2.Loc.ScriptLocalization.TermDefinition_VipPage.RankReward;
            _rankListButton.Label = I2.Loc.ScriptLocalization.TermDefinition_VipPage.RankList;
            _descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.Description;
            _inactiveLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.NotActive;
            _activeTimeHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.ActiveTime;
            _bonusHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.Bonuses;
            _bonusIncrementLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _rankUpButton.Label = I2.Loc.ScriptLocalization.TermDefinition_VipPage.RankUp;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        void SetBindingThis(VipPageModel value)
        {
            // One cancellation token is derived from DataContextDisposables and shared by both
            // handlers bound for this model.
            var ct = DataContextDisposables.ToCancellationToken();

            // activate
            _activateButton.Click
                .Subscribe(_ => OnClickActivateAsync(value, ct).FireAndForget())
                .AddTo(DataContextDisposables);

            // up
            _rankUpButton.Click
                .Subscribe(_ => OnClickRankUpAsync(value, ct).FireAndForget())
                .AddTo(DataContextDisposables);
        }

        void SetVipRank(int value)
        {
            // The icon is loaded asynchronously with CancelOnUnsubscribed passed along; the setter
            // returns before the sprite is applied.
            _rankIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed)
                          .FireAndForget();
        }

        void SetRemainderActiveTime(TimeSpan value)
        {
            // Format is an extension on TimeSpan. Without a model, the value is TimeSpan.Zero from
            // default(TimeSpan).
            _activeTimeText.text = value.Format();
        }

        void SetIsAcvie(bool value)
        {
            // The button reads Extend while VIP is active and Activate otherwise. The time group
            // and the inactive group are toggled so that exactly one of them is visible.
            _activateButton.Label = value ? I2.Loc.ScriptLocalization.TermDefinition_VipPage.Extend : I2.Loc.ScriptLocalization.TermDefinition_VipPage.Activate;
            _activeTimeGroup.SetActive(value);
            _inactiveTimeGroup.SetActive(!value);
        }

        void SetActiveBonuses(VipBonusIndexedContentModel[] value)
        {
            // Null and empty arrays both show the no-bonus text. The list view gets the array
            // unchanged, null included.
            _bonusListText.text = EnumerableEx.EmptyIfNull(value).Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_VipPage.BonusIsNothing;
            _bonusListView.DataContext = value;
        }

        void SetVipRankParameter(ILevelParameter value)
        {
            // SetLevelParameter fills the point slider and its text from the parameter.
            value.SetLevelParameter(_pointSlider, _pointSliderText);
            // Rank-up stays clickable until the top rank: Level 4 with MaxLevel 5 enables it, and
            // Level 5 with MaxLevel 5 disables it.
            _rankUpButton.Interactable = value.MaxLevel != value.Level;
        }

        void SetDeliveredRankRewardQuantity(int value)
        {
            // The badge receives the count of delivered rank rewards; how it shows zero is up to
            // CommonBadge.
            _rankRewardCountBadge.SetData(value);
        }

        /// <summary>
        /// Each of these three methods returns a task completed by the first click of its own
        /// button, with ct passed through, so a caller can await whichever button it needs.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click
                .ToFirstTask(ct);
        }

        public Task AwaitRankList(CancellationToken ct)
        {
            return _rankListButton.Click
                .ToFirstTask(ct);
        }

        public Task AwaitRankReward(CancellationToken ct)
        {
            return _rankRewardButton.Click
                .ToFirstTask(ct);
        }

        Task OnClickActivateAsync(VipPageModel value, CancellationToken ct)
        {
            // Opens the boost view of the consumable dialog for ParameterCode.ActivateVip. The
            // same handler serves both the Activate and Extend captions.
            return this.GetConsumableDialogManager().ShowBoostAsync(ParameterCode.ActivateVip, ct);
        }

        Task OnClickRankUpAsync(VipPageModel value, CancellationToken ct)
        {
            // Opens the VIP point dialog, which is where the rank-up button leads. The click
            // handler discards the returned task through FireAndForget.
            return this.GetConsumableDialogManager().ShowVipPointAsync(ct);
        }
    }
}
