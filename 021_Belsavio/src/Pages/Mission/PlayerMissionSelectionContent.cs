/*
 * Lists the player's missions in a virtualizing grid, shows a notice text when the list is empty,
 * and keeps the scroll position in the PlayerMissionSelectionContentModel. OnStart binds the
 * current model and binds again on each data context change. It also reapplies ContentModels or
 * ViewPosition when the model reports a change to them. A result raised by any row, which is that
 * mission's progress, is passed to the model to collect that single reward. Dispose writes the
 * scroll position back into the model so a later bind can restore it through SetViewPosition.
 */
using System;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using TaskNavigation.Navigatables;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Mission
{
    /// <summary>Playerミッションリストコントローラ</summary>
    [DataContextType(typeof(PlayerMissionSelectionContentModel))]
    public class PlayerMissionSelectionContent : CommonView, IDisposable, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        private VirtualizingGridListView _contentListView;
        [SerializeField]
        private ScrollRectManager _scrollManager;

        Type IDataContextType.DataContextType { get { return typeof(PlayerMissionSelectionContentModel); } }

        public PlayerMissionSelectionContentModel ViewModel
        {
            get
            {
                return (PlayerMissionSelectionContentModel)DataContext;
            }
        }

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
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
            })
            ;
            SourcePropertyChangedEvent
                .Subscribe(value =>
            {
                // Only ContentModels and ViewPosition are handled. Other property names leave the
                // view unchanged.
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                        break;
                    case "ViewPosition":
                        SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
                        break;
                    default:
                        break;
                }
            })
            ;
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                SetViewPosition(ViewModel == null ? default(float?) : ViewModel.ViewPosition);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(PlayerMissionSelectionContentModel value)
        {
            // Each row result arrives as a PlayerMissionProgress. The model's collection call runs
            // under the navigation token, and the subscription ends with this data context.
            DataContextDisposables.Add
                (_contentListView.SubscribeResult<PlayerMissionProgress>(mission =>
                    value.CollectSinglePlayerMissionRewardAsync(mission, this.GetNavigationToken()))
                );
        }

        private void SetContentModels(PlayerMissionContentModel[] value)
        {
            // An empty array shows the no-mission term and its text object. A non-empty array
            // clears and hides that text. The grid receives the array in both cases.
            _contentListText.text = value.Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_PlayerMissionSelectionContent.NoDailyPlayerMission;
            _contentListText.gameObject.SetActive(!value.Any());
            _contentListView.DataContext = value;
        }

        private void SetViewPosition(float? value)
        {
            // A null position is passed on to the scroll manager unchanged.
            _scrollManager.SetVerticalNormalizedPosition(value);
        }

        public void Dispose()
        {
            // The scroll position is saved only while a model is bound. With no model, Dispose
            // does nothing.
            if (ViewModel != null)
            {
                ViewModel.ViewPosition = _scrollManager.VerticalNormalizedPosition;
            }
        }
    }
}
