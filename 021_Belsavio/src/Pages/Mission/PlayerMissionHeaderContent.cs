/*
 * Builds the player mission header: a localized title and a button that collects every mission
 * reward at once, bound to a PlayerMissionSelectionContentModel. StartInternal sets the texts and
 * disables the button before OnStart binds. The button then stays off until the model's
 * CanReceiveAll turns it on. Its interactable state follows CanReceiveAll when the model is bound
 * and on each change notification of that property. A click asks the model to collect all rewards
 * under the navigation token, then opens one completion dialog per returned mission.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables;
using Belsavio.Common;
using Belsavio.Dialog;

namespace Belsavio.Pages.Mission
{
    /// <summary>ミッションヘッダ（ボタン付き）</summary>
    [DataContextType(typeof(PlayerMissionSelectionContentModel))]
    public class PlayerMissionHeaderContent : CommonView, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private CommonButton _receiveAllButton;

        Type IDataContextType.DataContextType { get { return typeof(PlayerMissionSelectionContentModel); } }

        public PlayerMissionSelectionContentModel ViewModel
        {
            get
            {
                return (PlayerMissionSelectionContentModel)DataContext;
            }
        }

        /// <summary>
        /// Binds on each data context change, listens for property notifications, and then binds
        /// any model that is already set.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetCanReceiveAll(ViewModel == null ? false : ViewModel.CanReceiveAll);
            })
            ;
            SourcePropertyChangedEvent
                .Subscribe(value =>
            {
                // Only CanReceiveAll changes this view. ContentModels, ViewPosition and any other
                // name are ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case "CanReceiveAll":
                        SetCanReceiveAll(ViewModel == null ? false : ViewModel.CanReceiveAll);
                        break;
                    case "ContentModels":
                        break;
                    case "ViewPosition":
                        break;
                    default:
                        break;
                }
            })
            ;
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetCanReceiveAll(ViewModel == null ? false : ViewModel.CanReceiveAll);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.DailyPlayerMission;
            _receiveAllButton.Label = I2.Loc.ScriptLocalization.TermDefinition_PlayerMissionHeaderContent.ReceiveAll;
            // The button is disabled before binding so it cannot be pressed before CanReceiveAll
            // is known.
            _receiveAllButton.Interactable = false;
            OnStart();
        }

        private void SetBindingThis(PlayerMissionSelectionContentModel value)
        {
            // The click subscription is kept in DataContextDisposables, so it belongs to the bound
            // model. The collection task is not awaited here.
            DataContextDisposables.Add(_receiveAllButton.Click
                .Subscribe(_ =>
                    ReceiveAllAsync(value, this.GetNavigationToken()).FireAndForget()
                )
                )
                ;
        }

        private void SetCanReceiveAll(bool value)
        {
            _receiveAllButton.Interactable = value;
        }

        /// <summary>
        /// The dialogs are chained onto the collection task with OnSuccessWithTask. Task.WhenAll
        /// enumerates the Select, so every dialog call is made before the combined wait. For
        /// example, three returned missions open three dialogs, each holding a one-element array.
        /// </summary>
        private Task ReceiveAllAsync(PlayerMissionSelectionContentModel value, CancellationToken ct)
        {
            return value.CollectAllPlayerMissionRewardAsync(ct)
                .OnSuccessWithTask(missions => Task.WhenAll(missions.Select(mission => ShowContentGetDialogAsync(mission, ct))));
        }

        /// <summary>
        /// The completion dialog of one collected mission.
        /// </summary>
        private Task ShowContentGetDialogAsync(Belsavio.DataModels.PlayerMissionProgress mission, CancellationToken ct)
        {
            return this.GetDialogGroup().ShowDialogAsync(new PlayerMissionCompletionDialogModel(new[] { mission }), ct);
        }
    }
}
