/*
 * Presents the actions a player may take on one alliance member and shows only the actions the
 * player's authority allows. AwakeInternal builds _menuTable, which maps each authority flag to
 * its localized label. OnInitialized labels the four buttons from that table and wires the close
 * button. SetData copies the model's bound values; the VisibleMenu setter then activates the
 * matching buttons, and the action buttons are subscribed. Rank and assignment open nested dialogs
 * built from the model, while leader switch and kick out ask for yes/no confirmation before
 * calling the model and closing. SourcePropertyChanged copies again any bound value the model
 * reports as changed.
 */
namespace Belsavio.Pages.Alliance
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using WelneLio;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine;
    using UnityEngine.UI;
    using Belsavio.DataModels;
    using I2.Loc;
    using GeneratedCommon.Tasks;
    using Belsavio.Dialog;

    [DataContextType(typeof(AllianceMemberMenuDialogModel))]
    public class AllianceMemberMenuDialog : DialogBase, IDataContextType, Belsavio.Dialog.IDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _messageText;

        [SerializeField]
        private List<CommonButton> _menuButtons;

        [SerializeField]
        private CommonButton _closeButton;
        /// <summary>
        /// Keyed by AllianceAuthorityType cast to int, with the button label as the value.
        /// OnInitialized and the VisibleMenu setter both iterate this table, so it must be filled
        /// before either of them runs.
        /// </summary>
        private Dictionary<int, string> _menuTable;

        Type IDataContextType.DataContextType => typeof(AllianceMemberMenuDialogModel);

        /// <summary>
        /// These four accessors fix the Inspector order of _menuButtons: index 0 is rank promotion,
        /// 1 is assignment, 2 is leader switch and 3 is kick out. A list with fewer than four
        /// entries throws ArgumentOutOfRangeException when an accessor is read.
        /// </summary>
        private CommonButton RankPromotionButton => this._menuButtons[0];

        private CommonButton AssignmentButton => this._menuButtons[1];

        private CommonButton ChangeInLeadershipButton => this._menuButtons[2];

        private CommonButton KickButton => this._menuButtons[3];

        protected override void AwakeInternal()
        {
            base.AwakeInternal();
            // Every key here needs a case in GetButton, because both loops over this table throw
            // InvalidOperationException for any other value.
            this._menuTable = new Dictionary<int, string>
            {
                {
                    (int)AllianceAuthorityType.PromoteRank,
                    ScriptLocalization.TermDefinition.ChangeRank
                },
                {
                    (int)AllianceAuthorityType.Assign,
                    ScriptLocalization.TermDefinition.AssignOrUnassign
                },
                {
                    (int)AllianceAuthorityType.SwitchLeader,
                    ScriptLocalization.TermDefinition.SwitchLeader
                },
                {
                    (int)AllianceAuthorityType.KickOut,
                    ScriptLocalization.TermDefinition.KickOutFromAlliance
                }
            };
        }

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            this._titleText.text = ScriptLocalization.TermDefinition.AllianceMemberMenu;
            this._closeButton.Sound = Belsavio.SoundEffectNames.Cancel;
            this._closeButton.Label = ScriptLocalization.TermDefinition.Close;
            // This handler is kept in Disposables, unlike the action-button handlers, which
            // OnDataInitialized adds to DataContextDisposables.
            this.Disposables.Add(this._closeButton.Click.Subscribe(delegate (WelneLio.UI.Controls.ViewEventPattern _)
            {
                base.Close();
            }));
            foreach (KeyValuePair<int, string> item in this._menuTable)
            {
                AllianceAuthorityType type = (AllianceAuthorityType)item.Key;
                CommonButton button = this.GetButton(type);
                button.Label = item.Value;
            }
        }

        /// <summary>
        /// Runs on each typed SetData call. The rank and assignment handlers capture this call's
        /// data. The leader and kick coroutines instead reach the model through ViewModel, which is
        /// the current DataContext.
        /// </summary>
        private void OnDataInitialized(AllianceMemberMenuDialogModel data)
        {
            this.DataContextDisposables.Add(this.ChangeInLeadershipButton.Click.Subscribe(delegate (WelneLio.UI.Controls.ViewEventPattern _)
            {
                // The coroutine's task is neither awaited nor kept, so the confirmation and the
                // request continue after the click handler has returned.
                TaskHelper.StartCoroutine(this.SwitchLeaderIterator(), (GameObject)null).FireAndForget();
            }));
            this.DataContextDisposables.Add(this.KickButton.Click.Subscribe(delegate (WelneLio.UI.Controls.ViewEventPattern _)
            {
                TaskHelper.StartCoroutine(this.KickOutIterator(), (GameObject)null).FireAndForget();
            }));
            this.DataContextDisposables.Add(this.RankPromotionButton.Click.Subscribe(delegate (WelneLio.UI.Controls.ViewEventPattern _)
            {
                this.GetDialogGroup().ShowDialogAsync(data.CreateAllianceRankPromotionDialogModel()).FireAndForget();
            }));
            this.DataContextDisposables.Add(this.AssignmentButton.Click.Subscribe(delegate (WelneLio.UI.Controls.ViewEventPattern _)
            {
                this.GetDialogGroup().ShowDialogAsync(data.CreateAllianceAssignmentDialogModel()).FireAndForget();
            }));
        }

        private CommonButton GetButton(AllianceAuthorityType type)
        {
            switch (type)
            {
                case AllianceAuthorityType.PromoteRank:
                    return this.RankPromotionButton;
                case AllianceAuthorityType.Assign:
                    return this.AssignmentButton;
                case AllianceAuthorityType.SwitchLeader:
                    return this.ChangeInLeadershipButton;
                case AllianceAuthorityType.KickOut:
                    return this.KickButton;
                default:
                    // Reached for any value other than the four mapped types, including a value
                    // that combines several flags.
                    throw new InvalidOperationException();
            }
        }

        [BindingProperty("Player")]
        public User Player { private get; set; }

        [BindingProperty("SelectedUser")]
        public UserForAlliance SelectedUser { private get; set; }

        /// <summary>
        /// Write-only. Each button is active exactly when AllianceAuthorityTypeExtensions.HasFlag
        /// reports its type in value. If HasFlag is false for all four types, every button is
        /// hidden and the NotAuthority text is shown; otherwise the message is cleared.
        /// </summary>
        [BindingProperty("VisibleMenu")]
        public AllianceAuthorityType VisibleMenu
        {
            set
            {
                bool anyShown = false;
                foreach (KeyValuePair<int, string> item in this._menuTable)
                {
                    AllianceAuthorityType type = (AllianceAuthorityType)item.Key;
                    CommonButton button = this.GetButton(type);
                    bool isShown = AllianceAuthorityTypeExtensions.HasFlag(value, type);
                    button.gameObject.SetActive(isShown);
                    anyShown |= isShown;
                }
                this._messageText.text = (anyShown ? string.Empty : ScriptLocalization.TermDefinition.NotAuthority);
            }
        }

        private IEnumerator SwitchLeaderIterator()
        {
            string text = ScriptLocalization.TermDefinition.SwitchLeader;
            string messages = ScriptLocalization.TermDefinition.MessageMemberForSwitchLeaderConfirmation;
            string[] selections = new string[]
            {
                ScriptLocalization.TermDefinition.Yes,
                ScriptLocalization.TermDefinition.No
            };
            // Yielding this task suspends the coroutine until the player answers the Yes/No
            // confirmation shown in the same dialog group.
            Task<bool> task = this.GetDialogGroup().ShowConfirmationMessageAsync(messages, CommonDialogMode.YesNo, buttonLabels: selections);
            yield return task;
            // Only a task that completed normally with a true result goes on. Answering No, or a
            // canceled or faulted confirmation, leaves the dialog open and sends no request.
            if (task.Status == TaskStatus.RanToCompletion && task.Result)
            {
                // The dialog is closed only after the model's leader-switch task has been yielded.
                yield return this.ViewModel.SwitchLeaderAsync();
                base.Close();
            }
        }

        /// <summary>
        /// Follows the same confirm, request and close flow as SwitchLeaderIterator, but sends the
        /// kick-out request for the selected member's id.
        /// </summary>
        private IEnumerator KickOutIterator()
        {
            string text = ScriptLocalization.TermDefinition.KickOutFromAlliance;
            string messages = ScriptLocalization.TermDefinition.MessageMemberForKickOutConfirmation;
            string[] selections = new string[]
            {
                ScriptLocalization.TermDefinition.Yes,
                ScriptLocalization.TermDefinition.No
            };
            Task<bool> task = this.GetDialogGroup().ShowConfirmationMessageAsync(messages, CommonDialogMode.YesNo, buttonLabels: selections);
            yield return task;
            if (task.Status == TaskStatus.RanToCompletion && task.Result)
            {
                yield return this.ViewModel.KickOut();
                base.Close();
            }
        }

        public AllianceMemberMenuDialogModel ViewModel => (AllianceMemberMenuDialogModel)base.DataContext;

        /// <summary>
        /// A null source is ignored. Unity's overloaded equality makes this == null true once the
        /// dialog is destroyed, so data that arrives late is dropped. Any type other than
        /// AllianceMemberMenuDialogModel throws InvalidCastException, and the message names that
        /// type.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }
            AllianceMemberMenuDialogModel allianceMemberMenuDialogModel = source as AllianceMemberMenuDialogModel;
            if (allianceMemberMenuDialogModel == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Alliance.AllianceMemberMenuDialogModel");
            }
            // The base call comes first, so DataContext, and with it ViewModel, already points at
            // the new model when the typed overload subscribes the buttons.
            base.SetData(source);
            this.SetData(allianceMemberMenuDialogModel);
        }

        private void SetData(AllianceMemberMenuDialogModel data)
        {
            // These assignments go through the binding setters, so VisibleMenu updates the buttons
            // and the message at once.
            this.Player = data.Player;
            this.SelectedUser = data.SelectedUser;
            this.VisibleMenu = data.VisibleMenu;
            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            AllianceMemberMenuDialogModel allianceMemberMenuDialogModel = base.DataContext as AllianceMemberMenuDialogModel;
            if (allianceMemberMenuDialogModel == null)
            {
                return;
            }
        }

        /// <summary>
        /// Compares the model's property names as strings. Each match reads that value again from
        /// the current DataContext, so a raised "VisibleMenu" re-evaluates which buttons are
        /// visible.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            AllianceMemberMenuDialogModel allianceMemberMenuDialogModel = base.DataContext as AllianceMemberMenuDialogModel;
            if (allianceMemberMenuDialogModel == null)
            {
                return;
            }
            if (e.PropertyName == "Player")
            {
                this.Player = allianceMemberMenuDialogModel.Player;
            }
            if (e.PropertyName == "SelectedUser")
            {
                this.SelectedUser = allianceMemberMenuDialogModel.SelectedUser;
            }
            if (e.PropertyName == "VisibleMenu")
            {
                this.VisibleMenu = allianceMemberMenuDialogModel.VisibleMenu;
            }
        }
    }
}
