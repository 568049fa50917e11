/*
 * A dialog that lists watchtower content models and closes with the TrakingInfo picked from the
 * list, or with no result when the return button is pressed. StartInternal runs OnStart to wire
 * the bindings, then sets the localized title and button label and starts loading the background.
 * Each new data context, and each "ContentModels" property change, refreshes the list and its
 * empty-state text.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using UniRx;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Pages.Watchtower;
using Belsavio.ResourceModel;
using Belsavio.Pages.Field;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Watchtower
{
    [DataContextType(typeof(WatchtowerViewModel))]
    public class WatchtowerDialog : ResultDialogBase<TrakingInfo>, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private RawImage _backgroundRawImage;
        [SerializeField] private Text _contentListText;
        [SerializeField] private ListView _contentlistView;
        [SerializeField] private CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(WatchtowerViewModel);

        public WatchtowerViewModel ViewModel => (WatchtowerViewModel)DataContext;

        #region MonoBehaviour

        /// <summary>
        /// Called from StartInternal, not by Unity itself; the last block covers a data context
        /// that was already set before these subscriptions existed.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                     .Subscribe(dc =>
                     {
                         if (ViewModel == null)
                             return;

                         SetBindingThis(ViewModel);

                         SetContentModels(ViewModel?.ContentModels);
                     });
        
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only "ContentModels" triggers a refresh; the two repository cases and any
                    // other property name do nothing.
                    switch(value.EventArgs.PropertyName)
                    {
                        case "ContentModels":
                            SetContentModels(ViewModel?.ContentModels);
                            break;
                        case "JobRepository":
                            break;
                        case "BuildingRepository":
                            break;
        
                    }
                });
        
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
            }
        }

        #endregion

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_WatchtowerDialog.WatchTower;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // The texture load runs without being awaited, so the dialog shows before the
            // background arrives.
            _backgroundRawImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), 6).FireAndForget();
        }

        private void SetBindingThis(WatchtowerViewModel value)
        {
            // Both subscriptions are kept in DataContextDisposables. A list result closes the
            // dialog with that TrakingInfo, and the return button closes it with no result.
            DataContextDisposables.Add(_contentlistView.SubscribeResult<TrakingInfo>((result) => Close(result)));

            DataContextDisposables.Add(_returnButton.Click.Subscribe(() => Close()));
        }

        private void SetContentModels(WatchtowerContentModel[] value)
        {
            // Null and an empty array both show the no-attack message. Null leaves the list's old
            // data in place, while an empty array clears the list.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_WatchtowerDialog.NoEnemyAttackFound;

            if (value != null)
                    _contentlistView.DataContext = value;
        }

        /// <summary>Keys of the dialog model's values: the tracked campaign, or the status to confirm tracking from.</summary>
        public const string DIALOG_MODEL_CAMPAIGN_INFO = "CampaignInfo";
        public const string DIALOG_MODEL_CONFIRM_TRAKING = "ConfirmTraking";
    }
}
