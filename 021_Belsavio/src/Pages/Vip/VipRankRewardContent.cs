/*
 * List-cell view for one VIP rank reward. It reads type, rank and description from its
 * VipRankRewardContentModel and shows either a Details button or a Complete/Received button.
 * Values are applied three ways: once at start, again whenever the data context is replaced, and
 * per property when the model raises a change. Both buttons push this view into the same _Click
 * stream, so the event alone does not tell which button was pressed.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipRankRewardContentModel))]
    public class VipRankRewardContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Text _title;
        [SerializeField]
        private Image _vipIconImage;
        [SerializeField]
        private Text _description;
        [SerializeField]
        private CommonButton _detailButton;
        [SerializeField]
        private CommonButton _completeButton;
        
        Type IDataContextType.DataContextType => typeof(VipRankRewardContentModel);

        public VipRankRewardContentModel ViewModel => (VipRankRewardContentModel)DataContext;

        /// <summary>
        /// Called from StartInternal after base.StartInternal. The two subscriptions handle later
        /// changes; the final block applies the model already present at start, which neither event
        /// would report.
        /// </summary>
        private void OnStart()
        {
            Action<object> self = null;
            self = dc =>
            {
                // A null context leaves the previous title, icon, description and buttons as they
                // were.
                if (ViewModel == null) return;
                SetType(ViewModel?.Type ?? default(VipRankRewardContentModel.ContentType));
                SetRank(ViewModel?.Rank ?? 0);
                SetDescription(ViewModel?.Description);
            };
            DataContextChanged.Subscribe(self);

            Action<EventPattern<System.ComponentModel.PropertyChangedEventArgs>> self2 = null;
            self2 = value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Type":
                        SetType(ViewModel?.Type ?? default(VipRankRewardContentModel.ContentType));
                        break;
                    // Master changes are ignored because this view displays nothing from it.
                    case "Master":
                        break;
                    case "Rank":
                        SetRank(ViewModel?.Rank ?? 0);
                        break;
                    case "Description":
                        SetDescription(ViewModel?.Description);
                        break;
                }
            };
            SourcePropertyChangedEvent.Subscribe(self2);

            if (ViewModel == null) return;
            SetType(ViewModel?.Type ?? default(VipRankRewardContentModel.ContentType));
            SetRank(ViewModel?.Rank ?? 0);
            SetDescription(ViewModel?.Description);
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            // The Details label is set once; only the Complete label changes with the type.
            _detailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;
            Disposables.Add
            (
                _detailButton.Click.Subscribe
                (
                    _ =>
                    {
                        _Click.OnNext(this);
                    }
                )
            );
            
            // This also fires in the Received state, where SetType only grays the button's colors.
            Disposables.Add
            (
                _completeButton.Click.Subscribe
                (
                    _ =>
                    {
                        _Click.OnNext(this);
                    }
                )
            );
        }

        private void SetRank(int value)
        {
            // The rank fills the localized format. Example: rank 3 puts 3 into the format's
            // placeholder.
            _title.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_VipRankRewardContent.RankRewardTitleFormat, value);
            // The icon loads without being awaited, and the load is tied to CancelOnUnsubscribed.
            // A quick rank change can start a second load before the first has finished.
            _vipIconImage.SetVipIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
        }

        private void SetDescription(string value)
        {
            _description.text = value;
        }

        private void SetType(VipRankRewardContentModel.ContentType value)
        {
            // Delivered and Received both show only the Complete button and differ in label and
            // colors. NotAttained shows only Details.
            switch (value)
            {
                case VipRankRewardContentModel.ContentType.Delivered:
                    _completeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_QuestDetailDialog.Complete;
                    _completeButton.UIButton.colors = AdvancedButton.DefaultColors;
                    _detailButton.gameObject.SetActive(false);
                    _completeButton.gameObject.SetActive(true);
                    break;
                case VipRankRewardContentModel.ContentType.Received:
                    _completeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_VipRankRewardContent.Received;
                    _completeButton.UIButton.colors = AdvancedButton.GrayoutColors;
                    _detailButton.gameObject.SetActive(false);
                    _completeButton.gameObject.SetActive(true);
                    break;
                // The Complete button's label and colors are left as last set, since the button is
                // hidden.
                case VipRankRewardContentModel.ContentType.NotAttained:
                    _detailButton.gameObject.SetActive(true);
                    _completeButton.gameObject.SetActive(false);
                    break;
                default:
                    // Any other enum value throws, so a new ContentType must be given a case here.
                    throw new NotImplementedException(value.ToString());
            }
        }
    }
}
