/*
 * Drives the VIP rank detail page: a rank icon, the bonus list for that rank, previous and next
 * buttons for stepping between ranks, and a return button. VipDetailPageModel supplies the data
 * through DataContext. OnStart wires data-context replacement and property-change notifications to
 * the same setters, then applies the current state once. Clicks on the step buttons call back into
 * the model, while the return button is exposed as a task that a caller can await.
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

using Belsavio.ResourceModel;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipDetailPageModel))]
    public class VipDetailPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        Image _rankIconImage;

        [SerializeField]
        Text _bonusHeaderText;

        [SerializeField]
        Text _bonusIncrementLabelText;

        [SerializeField]
        ListView _bonusListView;

        [SerializeField]
        Text _bonusListText;

        [SerializeField]
        CommonButton _prevButton;

        [SerializeField]
        CommonButton _nextButton;

        [SerializeField]
        CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipDetailPageModel); }
        }

        public VipDetailPageModel ViewModel
        {
            get { return (VipDetailPageModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    // The step buttons are bound to the new model before the displayed values are
                    // refreshed.
                    SetBindingThis(ViewModel);
                    
                    SetRank(ViewModel?.Rank ?? default(int));
                    SetBonuses(ViewModel?.Bonuses);
                    SetHasPreviousData(ViewModel?.HasPreviousData ?? default(bool));
                    SetHasNextData(ViewModel?.HasNextData ?? default(bool));
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(VipDetailPageModel.Rank): SetRank(ViewModel?.Rank ?? default(int)); break;
                        case nameof(VipDetailPageModel.Bonuses): SetBonuses(ViewModel?.Bonuses); break;
                        case nameof(VipDetailPageModel.HasPreviousData): SetHasPreviousData(ViewModel?.HasPreviousData ?? default(bool)); break;
                        case nameof(VipDetailPageModel.HasNextData): SetHasNextData(ViewModel?.HasNextData ?? default(bool)); break;
                    }
                });

            // 初期値の反映    
            if (ViewModel == null) return;

            SetBindingThis(ViewModel);

            SetRank(ViewModel?.Rank ?? default(int));
            SetBonuses(ViewModel?.Bonuses);
            SetHasPreviousData(ViewModel?.HasPreviousData ?? default(bool));
            SetHasNextData(ViewModel?.HasNextData ?? default(bool));
        }

        protected override void StartInternal()
        {
            OnStart();

            // These fixed captions are set once after OnStart and do not depend on the model.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_VipDetailPage.RankBonuses;
            _bonusHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantStatusView.Bonus;
            _bonusIncrementLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// The closures capture the model passed in. Each subscription is added to
        /// DataContextDisposables, so its lifetime follows that collection rather than the button.
        /// </summary>
        void SetBindingThis(VipDetailPageModel value)
        {
            // prev
            _prevButton.Click
                .Subscribe(_ => value.MovePrevious())
                .AddTo(DataContextDisposables);

            // next
            _nextButton.Click
                .Subscribe(_ => value.MoveNext())
                .AddTo(DataContextDisposables);
        }

        void SetHasPreviousData(bool value)
        {
            // The previous button is hidden, not just disabled, when there is no earlier rank to
            // show; the next button follows the same rule.
            _prevButton.gameObject.SetActive(value);
        }

        void SetHasNextData(bool value)
        {
            _nextButton.gameObject.SetActive(value);
        }

        void SetRank(int value)
        {
            // The icon is loaded asynchronously with CancelOnUnsubscribed passed along.
            // FireAndForget lets the setter return before the sprite arrives.
            _rankIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed)
                          .FireAndForget();
        }

        void SetBonuses(VipBonusIndexedContentModel[] value)
        {
            // A null array and an empty array both show the no-bonus message, and any element
            // clears it. The list view still receives the array, null included.
            _bonusListText.text = EnumerableEx.EmptyIfNull(value).Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_VipPage.BonusIsNothing;
            _bonusListView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // Completes on the first click of the return button, with ct passed through for
            // cancellation.
            return _returnButton.Click
                .ToFirstTask(ct);
        }
    }
}
