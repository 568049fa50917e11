/*
 * Builds a pop-up menu for a profile and closes with a string key, or with no argument. When a
 * ProfileMenuDialogModel arrives through SetData, OnDataInitialized picks a menu. The player's own
 * profile gets a profile-change button that closes with "Profile". Any other user gets a blacklist
 * button and, when allowed, a title-assignment button. The blacklist button runs a coroutine that
 * asks for confirmation, checks the blacklist limit and existing entries on the model, then calls
 * the add.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using WelneLio;
using WelneLio.Unity;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using UniRx;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Models.Children;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Common.Profile
{
    [DataContextType(typeof(ProfileMenuDialogModel))]
    public class ProfileMenuDialog : ResultDialogBase<String>, IDataContextType, Dialog.IProfileNavigatorUser
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        List<CommonButton> _menuButtons;
        [SerializeField]
        CommonButton _closeButton;

        /// <summary>
        /// The three menu buttons are fixed slots in the serialized list, so _menuButtons needs at
        /// least three entries in this order: blacklist, profile, title assignment.
        /// </summary>
        CommonButton BlacklistButton { get { return _menuButtons[0]; } }
        CommonButton ProfileButton { get { return _menuButtons[1]; } }
        CommonButton EffectiveTitleAssignmentButton { get { return _menuButtons[2]; } }
        
        /// <summary>
        /// The close button is wired here rather than with the menus, so it works even if no model
        /// ever arrives. It closes with no argument, unlike the menu buttons.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            // テキストセット
            _titleText.text = ScriptLocalization.TermDefinition_ProfileMenuDialog.AdministrationMenu;

            _closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                Close();
            }));
        }

        void OnDataInitialized(ProfileMenuDialogModel data)
        {
            // Only Self gets the profile menu; every other relationship value falls to the default
            // branch. Buttons are only switched on here, never off, so the slots a branch skips
            // keep whatever state they started in.
            switch (data.Relationship)
            {
                case UserRelationship.Self:
                    {
                        SetSelfMenu();
                        break;
                    }
                default:
                    {
                        SetOtherMenu(data);
                        break;
                    }
            }
        }

        void SetOtherMenu(ProfileMenuDialogModel model)
        {
            SetBlacklistMenu();
            SetEffectiveTitleAssignmentMenu(model);
        }

        void SetBlacklistMenu()
        {
            BlacklistButton.Sound = SoundEffectNames.Ok;
            BlacklistButton.gameObject.SetActive(true);
            BlacklistButton.Label = ScriptLocalization.TermDefinition_ProfileMenuDialog.AddToBlacklist;

            // Menu subscriptions go into DataContextDisposables, while the close button's goes
            // into Disposables. Each click starts a fresh coroutine.
            DataContextDisposables.Add(BlacklistButton.Click
                .Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(AddBlacklistIterator(), null)
                        .FireAndForget();
                }));
        }

        /// <summary>
        /// Each early exit ends the coroutine. The confirmation labels are Cancel then
        /// Registration, so a false result means the user cancelled. The limit check and the
        /// already-registered check run only after confirmation, and they read live blacklist state
        /// at that moment.
        /// </summary>
        IEnumerator AddBlacklistIterator()
        {
            var description = string.Format(ScriptLocalization.TermDefinition_ProfileMenuDialog.AreYouOkToRegisterToBlacklistFormat, ViewModel.Name);
            var labels = new[] { ScriptLocalization.TermDefinition_Common.Cancel, ScriptLocalization.TermDefinition_Common.Registration };
            var confirmTask = Group.ShowConfirmationMessageAsync(description, CommonDialogMode.Warning, DialogCreationOptions.MainModal, labels);
            yield return confirmTask;
            if (!confirmTask.Result)
            {
                yield break;
            }
            // 登録上限
            if (!ViewModel.CanAddUser)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ProfileMenuDialog.CannotAddToBlacklistAnyMore);
                yield break;
            }
            if (ViewModel.IsBlacklisted)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ProfileMenuDialog.ThisPlayerIsAlreadyRegistered);
                yield break;
            }
            // APIコール
            var task = ViewModel.AddBlacklistAsync();
            yield return task;
            // 結果表示
            var message = string.Format(ScriptLocalization.TermDefinition_ProfileMenuDialog.RegisteredToBlacklistFormat, ViewModel.Name);
            // Name is the display name captured when the model was built; the format string needs
            // a slot for it.
            yield return Group.ShowConfirmationMessageAsync(message);
        }

        void SetEffectiveTitleAssignmentMenu(ProfileMenuDialogModel model)
        {
            // This uses the permission fixed when the model was constructed; without it the title
            // button is left untouched.
            if (model.CanAssignEffectiveTitle)
            {
                var button = EffectiveTitleAssignmentButton;
                button.Sound = SoundEffectNames.Ok;
                button.Label = ScriptLocalization.TermDefinition_ProfileMenuDialog.GiveKingdomTitle;
                button.gameObject.SetActive(true);
                DataContextDisposables.Add(button.Click
                    .Subscribe(_ =>
                    {
                        // The dialog closes with an empty key only when the assignment task
                        // succeeds with true; on false it stays open.
                        this.AssignEffectiveTitleAsync(model.UserOutlineForWorldSearch, NavigationToken)
                            .OnSuccess(x =>
                            {
                                if (x)
                                {
                                    // An empty string matches none of ProfileNavigationResult's
                                    // keys, so a result built from it would have a null
                                    // GroupModel.
                                    Close(string.Empty);
                                }
                            })
                            .FireAndForget();
                    }));
            }
        }

        void SetSelfMenu()
        {
            ProfileButton.Sound = SoundEffectNames.Ok;
            ProfileButton.gameObject.SetActive(true);
            ProfileButton.Label = ScriptLocalization.TermDefinition_ProfileMenuDialog.ChangeProfile;
            DataContextDisposables.Add(ProfileButton.Click
                .Subscribe(_ =>
                {
                    // "Profile" is the key ProfileNavigationResult maps to a ProfileGroupModel.
                    Close("Profile");
                }));
        }

        #region Unity callbacks

        #endregion

        #region IDataContextHolder implementation

        public ProfileMenuDialogModel ViewModel { get { return (ProfileMenuDialogModel)DataContext; } }

        protected override void SetData(System.Object source)
        {
            // A null source is ignored and no menu is built. Any other object that is not a
            // ProfileMenuDialogModel throws InvalidCastException naming its type.
            if ((source == null) || (this == null)) { return; }
            var data = source as ProfileMenuDialogModel;
            if (data is null) { throw new System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Common.Profile.ProfileMenuDialogModel"); }
            // The base class gets the source before the menus are built. The blacklist coroutine
            // later reads the model back through ViewModel, which casts DataContext.
            base.SetData(source);
            SetData(data);
        }

        void SetData(ProfileMenuDialogModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var model = DataContext as ProfileMenuDialogModel;
            if (model is null) { return; }
        }

        protected override void SourcePropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var model = DataContext as ProfileMenuDialogModel;
            if (model is null) { return; }
            
        }

        System.Type IDataContextType.DataContextType { get { return typeof(ProfileMenuDialogModel); } }

        #endregion

        #region IProfileNavigatorUser implementation
        #endregion
    }

    /// <summary>
    /// Relationship, Name, the title permission and the search outline are fixed at construction.
    /// CanAddUser and IsBlacklisted query the blacklist model on every read, so they reflect
    /// changes made after the menu opened.
    /// </summary>
    public class ProfileMenuDialogModel
    {
        BlacklistModel _blacklistModel;
        int _userId;
        public ProfileMenuDialogModel(User user, long power, ProfileModel profileModel, BlacklistModel blacklistModel)
        {
            Relationship = profileModel.GetRelationship(user);
            _blacklistModel = blacklistModel;
            _userId = user.Id;
            Name = ((IUser)user).GetDisplayName();
            CanAssignEffectiveTitle = profileModel.CanAssignEffectiveTitle(user);
            UserOutlineForWorldSearch = new UserOutlineForWorldSearch(user.ToOutline(), (long)(int)power);
        }
        public UserRelationship Relationship { get; private set; }
        public bool CanAddUser { get { return _blacklistModel.CanAddUser; } }
        public bool IsBlacklisted { get { return _blacklistModel.IsBlacklisted(_userId); } }
        public bool CanAssignEffectiveTitle { get; private set; }
        public UserOutlineForWorldSearch UserOutlineForWorldSearch { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// The add uses the stored user id, not the name.
        /// </summary>
        public Task AddBlacklistAsync()
        {
            return _blacklistModel.AddBlacklistAsync(_userId);
        }
    }
}
