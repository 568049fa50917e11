/*
 * Runs the chat dialog: one toggle per chat group, a paged message list for the selected group, a
 * text input with a send button, and a system-message-only switch for the first channel.
 * ChatViewModel state reaches the view through SetGroups, SetSelectedGroup, SetSelectedIndex and
 * SetWarningState. These are called at start, on each data-context change and on matching
 * property-change names. User actions flow back the other way: toggles set SelectedIndex, the send
 * button runs the send coroutine, and the switch flips the selected group's IsSystemMessageOnly
 * flag. The pager shows _rangeModel, whose Source is swapped to the selected group's contents.
 */
using System;
using WelneLio.Inventories;
using Belsavio.Pages;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using WelneLio;
using Belsavio.Models;
using DataModels = Belsavio.DataModels;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Pages.Chat;
using Assets.Scripts.Support.UI;
using WelneLio.Common;
using System.Collections;
using System.Collections.Generic;
using WelneLio.ComponentModel;
using System.Collections.Specialized;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;
using Belsavio.Controls;

namespace Belsavio.Common.Chat
{
    [DataContextType(typeof(ChatViewModel))]
    public class ChatDialog : ResultDialogBase<string>, IComposite, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private ScrollRect _scrollRect;
        [SerializeField]
        private Assets.Scripts.Support.UI.ChatRefreshPagerControl pagerControl;
        [SerializeField]
        private OcInputField _inputField;
        [SerializeField]
        private CommonButton _sendButton;
        [SerializeField]
        private CommonButton _systemMessageOnlyButton;
        [SerializeField]
        private List<CommonToggle> _channelToggles;
        [SerializeField]
        private CommonButton _closeButton;
        [SerializeField]
        private RawImage _backgroundImage;
        [SerializeField]
        private Text _placeHolderText;

        /// <summary>
        /// The window over the selected group's contents that the pager displays. Its Source is
        /// replaced in SetSelectedGroup, and it is reset when a group is added.
        /// </summary>
        private ChatMessagesRangeModel _rangeModel = new ChatMessagesRangeModel();

        #region ViewModelProperty

        public ChatViewModel ViewModel { get { return (ChatViewModel)DataContext; } }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);

                SetGroups(ViewModel?.Groups);
                SetSelectedGroup(ViewModel?.SelectedGroup);
                SetSelectedIndex(ViewModel?.SelectedIndex ?? 0);                
                SetWarningState(ViewModel?.WarningState ?? ChatViewModel.WarningStatus.None);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // These names are matched only so they do nothing. SendChatMessageIterator
                    // reads their values directly when the user sends.
                    case "StrongholdGradeForWorldChat":
                    case "CanSendMessageToWorldChat":
                        break;

                    case "Groups":
                        SetGroups(ViewModel?.Groups);
                        break;

                    case "SelectedGroup":
                        SetSelectedGroup(ViewModel?.SelectedGroup);
                        break;

                    case "SelectedIndex":
                        SetSelectedIndex(ViewModel?.SelectedIndex ?? 0);                        
                        break;

                    case "WarningState":
                        SetWarningState(ViewModel?.WarningState ?? ChatViewModel.WarningStatus.None);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);

                SetGroups(ViewModel?.Groups);
                SetSelectedGroup(ViewModel?.SelectedGroup);
                SetSelectedIndex(ViewModel?.SelectedIndex ?? 0);                
                SetWarningState(ViewModel?.WarningState ?? ChatViewModel.WarningStatus.None);
            }
        }
        #endregion

        protected override void StartInternal()
        {
            OnStart();

            pagerControl.ItemsSource = _rangeModel;
            // Shows the loading indicator from each pager Refreshing signal until Refreshed, bound
            // to this dialog's navigation token.
            this.GetDataBagValue<ILoading>().LoadingOn(pagerControl.Refreshing, pagerControl.Refreshed, this.GetNavigationToken());

            // MultiLineSubmit wraps long text over several lines, but Enter submits instead of
            // adding a newline. The length limit comes from ViewConstants.
            _inputField.lineType = InputField.LineType.MultiLineSubmit;
            _inputField.characterLimit = ViewConstants.ChatMessageCharacterLimit;

            _sendButton.Sound = SoundEffectNames.Ok;
            _sendButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ChatDialog.Message;
        }

        private void SetBindingThis(ChatViewModel data)
        {
            DataContextDisposables.Add(
                data.Groups.CollectionChangedAsObservable()
                .Subscribe(arg =>
                {
                    // Only an Add to Groups resets the range back. Removals, moves and resets do
                    // not.
                    if (arg.Action == NotifyCollectionChangedAction.Add)
                    {
                        OnViewModelPropertyChanged();
                    }
                })
            );

            DataContextDisposables.Add(
                _sendButton.Click.Subscribe(() =>
                {
                    TaskHelper.StartCoroutine(SendChatMessageIterator(data)).FireAndForget();
                })
            );

            // Sets the label from the selected group's current flag before any click happens.
            SetSystemMessageButtonLabel(data.SelectedGroup.IsSystemMessageOnly);

            DataContextDisposables.Add(
                _systemMessageOnlyButton.Click.Subscribe(() =>
                {
                    // Flips the flag on the selected group itself. The label is updated first, and
                    // then SetSelectedIndex is reapplied to scroll the list back and refresh the
                    // button and background.
                    var isSystemMessageOnly = !data.SelectedGroup.IsSystemMessageOnly;

                    SetSystemMessageButtonLabel(isSystemMessageOnly);

                    data.SelectedGroup.IsSystemMessageOnly = isSystemMessageOnly;

                    SetSelectedIndex(data.SelectedIndex);                    
                })
            );

            _closeButton.Sound = SoundEffectNames.Cancel;
            // Result stays null, so closing through the button or the pager yields a null result.
            Result = null;

            DataContextDisposables.Add(
                _closeButton.Click.Subscribe(Close)
            );

            // The pager's items panel can report a bool result, and true closes the dialog.
            DataContextDisposables.Add(
                pagerControl.ItemsPanel.SubscribeResult<bool>(close =>
                    {
                        if (close)
                            Close();
                    })
            );

            foreach (var pair in _channelToggles.Select((toggle, index) => new { toggle, index }))
            {
                // The index is copied so each closure keeps its own value. A toggle past the end
                // of Groups is ignored, and switching a toggle off never changes the selection.
                int i = pair.index;
                DataContextDisposables.Add(
                    pair.toggle.IsOnChanged.Subscribe(isOn =>
                    {
                        if (isOn && i >= 0 && i < data.Groups.Count)
                        {
                            data.SelectedIndex = i;
                        }
                    })
                );
            }
        }

        void OnViewModelPropertyChanged()
        {
            _rangeModel.ResetBack();
        }

        /// <summary>
        /// Blank or whitespace-only input ends the coroutine without sending. The continuation
        /// given to OnSuccess plays the send sound and clears the field, so if that continuation
        /// does not run, the typed text is left in place.
        /// </summary>
        System.Collections.IEnumerator SendChatMessageIterator(ChatViewModel model)
        {
            if (string.IsNullOrWhiteSpace(_inputField.text))
                yield break;

            // Sending to a World-type group is refused until the castle level allows world chat,
            // and the user is told the required level.
            if (model.SelectedGroup.Group.Type == DataModels.ChatType.World
                && !model.CanSendMessageToWorldChat)
            {
                var message = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ChatDialog.CanSendMessagesToWorldChatFromCastleLevelAndOnFormat, model.StrongholdGradeForWorldChat);
                yield return this.Group.ShowConfirmationMessageAsync(message, CommonDialogMode.Ok, DialogCreationOptions.MainModal, null);

                yield break;
            }

            yield return model.SendChatMessageAsync(_inputField.text).OnSuccess(() => {
                this.Play(SoundEffectNames.SendChat);
                _inputField.text = string.Empty;
            });
        }

        private void SetSelectedGroup(ChatModelGroup value)
        {
            if (value == null)
                return;

            // Snapshots the previous contents before the swap, because the scroll decision below
            // compares against them.
            DataModels.ChatContent[] oldContents = null;
            if (_rangeModel.Source != null)
                oldContents = _rangeModel.Source.ToArray();

            // 내용을 선택한 그룹으로 변경
            _rangeModel.Source = value.Contents;
            _rangeModel.ResetBack();

            // OK: Scroll을 최상단에서 내렸는지 여부 - 1
            // OK: 페이저가 한번이라도 넘어간 상황 - 2
            // NG: 대화가 추가되거나 지워져서 계산된 스크롤 바 위치가 0이거나 1이 아니면 스크롤 바 유지(채팅창 수가 줄어든 경우 스크롤 바가 튀고 1이 될 수 있음.)
            // OK: 대상 채팅 방에 현재 채팅이 없는 경우 또는 최초 대화에서 - 3
            if (oldContents == null || (_scrollRect.verticalNormalizedPosition < 0.03 && (_rangeModel.Position + _rangeModel.MaxCount) >= (oldContents.Length - 3)))
            {
                _scrollRect.verticalNormalizedPosition = 0;
            }
        }

        void SetGroups(ObservableCollection<ChatModelGroup> value)
        {
            // value must not be null. Toggles past the group count are hidden. Each visible toggle
            // takes its group's name and a badge subscription to UnreadCount that lasts as long as
            // the data context.
            int groupCount = value.Count;
            for (int i = 0; i < _channelToggles.Count; i++)
            {
                var toggle = _channelToggles[i];
                bool exist = i < groupCount;
                toggle.gameObject.SetActive(exist);

                if (!exist)
                    continue;

                var model = value[i];

                toggle.GetComponentInChildren<Text>().text = model.Group.Name;
                DataContextDisposables.Add(model.UnreadCount.SubscribeItemChanged(count =>
                    SetBadge(toggle, count)));
            }
        }

        // 선택 인덱스 변경작업
        void SetSelectedIndex(int value)
        {
            // value indexes _channelToggles directly, so it must be below the toggle count. The
            // system-message-only button is shown only for index 0.
            _scrollRect.verticalNormalizedPosition = 0;
            _channelToggles[value].IsOn = true;
            _systemMessageOnlyButton.gameObject.SetActive(value == 0);
            UpdateBackgroundTexture(value);
        }

        void SetSystemMessageButtonLabel(bool isSystemMessageOnly)
        {
            var label = isSystemMessageOnly ? I2.Loc.ScriptLocalization.TermDefinition_ChatDialog.ShowChat : I2.Loc.ScriptLocalization.TermDefinition_ChatDialog.HideChat;
            _systemMessageOnlyButton.Label = label;
        }

        private void UpdateBackgroundTexture(int index)
        {
            // Index 0 uses a different background texture key from every other channel.
            var textureKey = index == 0 ? 12 : 1;

            _backgroundImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), textureKey).FireAndForget();
        }

        void SetBadge(CommonToggle toggle, int count)
        {
            // Toggles without a CommonBadge child just skip the count.
            var badgeInScene = toggle.GetComponentInChildren<CommonBadge>();
            if (badgeInScene != null)
                badgeInScene.SetData(count);
        }

        private void SetWarningState(ChatViewModel.WarningStatus value)
        {
            // In the Erroneous state the list is replaced by an error placeholder; every other state
            // shows the list.
            if(value == ChatViewModel.WarningStatus.Erroneous)
            {
                _placeHolderText.text = I2.Loc.ScriptLocalization.TermDefinition_SmallChatView.Erroneous;
                _scrollRect.gameObject.SetActive(false);
                _placeHolderText.gameObject.SetActive(true);
            }
            else
            {
                _scrollRect.gameObject.SetActive(true);
                _placeHolderText.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A ListView subclass that adds no members of its own.
    /// </summary>
    public class ChatGridLayout : ListView
    {
    }
    
}
