/*
 * Shows the outcome of opening all alliance gifts: the total loyalty points received and a grid of
 * the other rewards, or a notice when there are none. The values are pushed into the UI at start
 * when a model exists, again whenever the data context changes, and on property-change events for
 * ReceivedTotalPoint or RewardContents. Static texts, the loyalty icon and the close button are
 * set up once in StartInternal.
 */
using System;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceGiftAllOpenResultDialogModel))]
    public class AllianceGiftAllOpenResultDialog : DialogBase, IAssetConsumer, IDataContextType
    {
        public AllianceGiftAllOpenResultDialog()
        {
        }

        Type IDataContextType.DataContextType => typeof(AllianceGiftAllOpenResultDialogModel);

        public AllianceGiftAllOpenResultDialogModel ViewModel => (AllianceGiftAllOpenResultDialogModel)DataContext;

        #region Attachment

        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _loyaltyPointHeaderText;

        [SerializeField]
        Image _loyaltyPointIconImage;

        [SerializeField]
        Text _loyaltyPointText;

        [SerializeField]
        Text _rewardHeaderText;

        [SerializeField]
        VirtualizingGridListView _rewardListView;

        [SerializeField]
        Text _rewardListText;

        [SerializeField]
        CommonButton _closeButton;
        #endregion

        private void OnStart()
        {
            DataContextChanged.Subscribe((_) =>
            {
                if (ViewModel == null) return;

                // A missing point total falls back to 0.
                SetReceivedTotalPoint(ViewModel?.ReceivedTotalPoint ?? 0L);
                SetRewardContents(ViewModel?.RewardContents);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.ReceivedTotalPoint):
                        SetReceivedTotalPoint(ViewModel?.ReceivedTotalPoint ?? 0L);
                        break;
                    case nameof(ViewModel.RewardContents):
                        SetRewardContents(ViewModel?.RewardContents);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetReceivedTotalPoint(ViewModel?.ReceivedTotalPoint ?? 0L);
                SetRewardContents(ViewModel?.RewardContents);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_AllianceGiftAllOpenResultDialog.OpeningResult;
            _loyaltyPointHeaderText.text = ScriptLocalization.TermDefinition_TermExtensions.AlliancePoint;
            _rewardHeaderText.text = ScriptLocalization.TermDefinition_Common.Reward;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            // The icon is requested asynchronously through the asset manager and is not awaited,
            // so the dialog may appear before it is filled in.
            _loyaltyPointIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Loyalty);

            // The subscription goes into Disposables so it ends with the dialog.
            Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));
        }

        void SetReceivedTotalPoint(long value)
        {
            _loyaltyPointText.text = value.ToSeparateString();
        }

        void SetRewardContents(AllianceGiftAllOpenResultRewardContentModel[] value)
        {
            // A null or empty array shows the nothing-receivable notice; otherwise the notice is
            // cleared. The array, null included, goes to the list view unchanged.
            _rewardListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_AllianceGiftAllOpenResultDialog.ReceivableGiftIsNothing;
            _rewardListView.DataContext = value;
        }
    }
}
