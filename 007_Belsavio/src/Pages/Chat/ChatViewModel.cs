/*
 * Exposes a ChatModel's groups, selection and warning state for binding. The selected index and
 * the warning state are initialized from the model on first attach. They are then kept in sync
 * through subscriptions to the model's error changes, recording-mode changes and group collection
 * changes. A selection written from the view flows back to the model in OnPropertyChanged. That
 * method also raises SelectedGroup, because that value is read from the model. Sending a message
 * uses the group currently selected in the model.
 */
using GeneratedCommon.Data;
using GeneratedCommon.Common;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading.Tasks;
using UniRx;
using WelneLio.ComponentModel;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Chat
{
    public class ChatViewModel : DisposeOnDetachingBindableBase
    {
        #region Properties

        private static readonly PropertyChangedEventArgs SelectedGroupProperty = new PropertyChangedEventArgs("SelectedGroup");

        #endregion
        #region Fields

        #endregion
        #region Properties

        private ChatModel Model { get; }

        #endregion
        #region Constructor

        public ChatViewModel(ChatModel model)
        {
            this.Model = model;
        }

        #endregion
        #region UIì\èëÇ´çûÇ›
        #region ÉãÅ[ÉvÉLÉÉÉìÉZÉãëŒçÙåÃóL

        private static readonly PropertyChangedEventArgs SelectedIndexProperty = new PropertyChangedEventArgs("SelectedIndex");
        private static readonly PropertyChangedEventArgs WarningStateProperty = new PropertyChangedEventArgs("WarningState");

        /// <summary>
        /// Both bindable values are fields of one struct, and SetProperty updates them by
        /// reference.
        /// </summary>
        private NotifyRecord _value;
        private struct NotifyRecord
        {
            public int SelectedIndex;
            public WarningStatus WarningState;
        }

        #endregion
        #endregion
        #region ÉRÉ}ÉìÉhäÓâ¡û

        public int StrongholdGradeForWorldChat
        {
            get { return this.Model.StrongholdGradeForWorldChat; }
        }

        public bool CanSendMessageToWorldChat
        {
            get { return this.Model.CanSendMessageToWorldChat; }
        }

        public int SelectedIndex
        {
            get { return this._value.SelectedIndex; }
            set { this.SetProperty(ref this._value.SelectedIndex, value, SelectedIndexProperty); }
        }

        public WarningStatus WarningState
        {
            get { return this._value.WarningState; }
            set { this.SetProperty(ref this._value.WarningState, value, WarningStateProperty); }
        }

        public enum WarningStatus
        {
            None,
            Recording,
            Erroneous,
        }

        /// <summary>
        /// Error takes priority: when the model is both erroneous and recording, the result is
        /// Erroneous.
        /// </summary>
        WarningStatus GetWarningStatus()
        {
            if (this.Model.IsErroneous.Item)
                return WarningStatus.Erroneous;
            if (this.Model.IsRecordingMode)
                return WarningStatus.Recording;
            else
                return WarningStatus.None;
        }

        protected override void OnFirstAttaching()
        {
            this.SelectedIndex = this.Model.SelectedIndex;
            WarningState = GetWarningStatus();
            {
                // A change in either the error state or the recording mode triggers a full
                // recomputation, so the payloads are reduced to Unit and ignored.
                var merged = Observable.Merge(
                    this.Model.IsErroneous.Changed.AsUnitObservable(),
                    this.Model.RecordingModeChanged.AsUnitObservable());


                // When the group collection changes, the index is reassigned only if it differs
                // from the model's current index.
                this.Disposables.Add(
                    Groups.CollectionChangedAsObservable().Subscribe(_ =>
                    {
                        var modelIndex = this.Model.SelectedIndex;
                        if (this.SelectedIndex != modelIndex)
                        {
                            this.SelectedIndex = modelIndex;
                        }
                    }),
                    merged.Subscribe(p =>
                    {
                        WarningState = GetWarningStatus();
                    }));
            }

            //ëIëéÌÇÃèâä˙âª
            this.SelectedIndex = this.Model.SelectedIndex;
        }

        public ObservableCollection<ChatModelGroup> Groups => this.Model.Groups;

        public ChatModelGroup SelectedGroup => this.Model.SelectedGroup;

        /// <summary>
        /// Notifications are matched by reference against the cached event-args instances, so only
        /// that exact SelectedIndexProperty object takes the branch below.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // This runs for every notification that passes through here, including WarningState
            // and SelectedGroup, and each time it pushes the current index to the model.
            this.Model.SelectedIndex = SelectedIndex;

            base.OnPropertyChanged(e);
            if (e == SelectedIndexProperty)
            {
                this.Model.SelectedIndex = this.SelectedIndex;
                // This call re-enters the method with SelectedGroupProperty, which does not match
                // the branch, so the recursion stops after one level. The model index is updated
                // first, so anything that reads SelectedGroup sees the newly selected group.
                this.OnPropertyChanged(SelectedGroupProperty);
            }
        }
        #endregion
        
        public Task SendChatMessageAsync(string message)
        {
            // A group must be selected here, and its id is read from the model's current selection
            // at call time.
            var groupId = SelectedGroup.GroupId;
            return Model.SendChatMessageAsync(groupId, message, null);
        }
    }

}
