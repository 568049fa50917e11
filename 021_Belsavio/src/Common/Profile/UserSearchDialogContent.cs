/*
 * Defines one search-result row and the two models behind the search dialog. UserSearchDialogModel
 * runs the name search and publishes an array of UserSearchDialogContentModel, one for each found
 * user other than the player. Each row view shows its user's name and thumbnail and refreshes when
 * User or UserThumbnail change. The row's add button republishes the click with the row itself as
 * the value.
 */
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using System;
using System.Runtime.CompilerServices;
using WelneLio.UI.Controls.BindingTarget;
using System.ComponentModel;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models.Children;
using Belsavio.Views.User;

namespace Belsavio.Common.Profile
{
    [DataContextType(typeof(UserSearchDialogContentModel))]
    public class UserSearchDialogContent : CommonView, IDataContextType
    {
        [SerializeField]
        ContentControl _thumbnailContentControl;
        [SerializeField]
        Text _useNameText;
        [SerializeField]
        CommonButton _addButton;

        #region Unity callbacks

        /// <summary>
        /// Three paths lead into SetUser and SetUserThumbnail: a data context change, a named
        /// property change and the state at start.
        /// </summary>
        void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) { return; }
                    SetUser(ViewModel == null ? null : ViewModel.User);
                    SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);
                });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                var pn = value.EventArgs.PropertyName;
                switch (pn)
                {

                    // These strings must match the names held in UserSearchDialogContentModel's
                    // static PropertyChangedEventArgs.
                    case "User":
                        SetUser(ViewModel == null ? null : ViewModel.User);
                        break;
                    case "UserThumbnail":
                        SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);
                        break;

                }
            });

            if (ViewModel != null)
            {
                SetUser(ViewModel == null ? null : ViewModel.User);
                SetUserThumbnail(ViewModel == null ? null : ViewModel.UserThumbnail);
            }
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            
            // テキストセット
            _addButton.Label = ScriptLocalization.TermDefinition_UserSearchDialogContent.Add;
            // ボタンセットアップ
            _addButton.Click.Subscribe(_ =>
            {
                // The click is forwarded as this row's own event, with the row as the value, so a
                // listener can tell which result was chosen.
                _Click.OnNext(this);
            });

            // 各コントロールに通知登録
            OnStart();
        }

        void SetUser(IUser value)
        {
            _useNameText.text = value.GetDisplayName();
        }


        void SetUserThumbnail(UserThumbnailContentModel value)
        {
            _thumbnailContentControl.DataContext = value;
        }

        #endregion

        #region IDataContextHolder implementation

        public UserSearchDialogContentModel ViewModel { get { return (UserSearchDialogContentModel)DataContext; } }

        System.Type IDataContextType.DataContextType { get { return typeof(UserSearchDialogContentModel); } }

        #endregion

        #region Events

        #endregion
    }

    public class UserSearchDialogContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for the notifying properties. Because _value is a field, SetProperty's
        /// ref into its members updates _value itself rather than a copy.
        /// </summary>
        struct NotifyRecord
        {
            public IUser User;
            public UserThumbnailContentModel UserThumbnail;
        }
        NotifyRecord _value;

        public UserSearchDialogContentModel(IUser user)
        {
            User = user;
            // Each row builds its own thumbnail model for the user, using the alliance-button menu
            // mode.
            UserThumbnail = new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
        }

        

        #region User

        /// <summary>
        /// The args object is built once and reused for every change. Its name must equal the
        /// string the row view switches on.
        /// </summary>
        static readonly PropertyChangedEventArgs UserProperty = new PropertyChangedEventArgs("User");
        public IUser User { get { return _value.User; } set { SetProperty(ref _value.User, value, UserProperty); } }

        #endregion

        #region UserThumbnail

        static readonly PropertyChangedEventArgs UserThumbnailProperty = new PropertyChangedEventArgs("UserThumbnail");
        public UserThumbnailContentModel UserThumbnail { get { return _value.UserThumbnail; } set { SetProperty(ref _value.UserThumbnail, value, UserThumbnailProperty); } }

        #endregion
    }

    public class UserSearchDialogModel : DisposeOnDetachingBindableBase
    {
        ProfileModel _model;
        string _username;
        /// <summary>
        /// This only stores the profile model and the name to search for; nothing is fetched until
        /// LoadAsync runs.
        /// </summary>
        public UserSearchDialogModel(ProfileModel model, string username)
        {
            _model = model;
            _username = username;
        }
        struct NotifyRecord
        {
            public UserSearchDialogContentModel[] Contents;
        }
        NotifyRecord _value;

        #region Contents

        static readonly PropertyChangedEventArgs ContentsProperty = new PropertyChangedEventArgs("Contents");
        public UserSearchDialogContentModel[] Contents { get { return _value.Contents; } set { SetProperty(ref _value.Contents, value, ContentsProperty); } }

        #endregion

        /// <summary>
        /// 非同期でモデルをセットアップする
        /// </summary>
        /// <returns></returns>
        public Task LoadAsync()
        {
            // On success the found users replace Contents, and the setter raises the "Contents"
            // change the dialog listens for.
            return _model.GetUserOutlineFromUniverseAsync(_username)
                .OnSuccess(result => {
                    Contents = ToContentModels(result.Users).ToArray();
                });
        }

        /// <summary>
        /// A null array gives an empty sequence, and the player's own entry is dropped; users [A,
        /// Self, B] give two rows, for A and B. The sequence stays lazy until LoadAsync calls
        /// ToArray.
        /// </summary>
        IEnumerable<UserSearchDialogContentModel> ToContentModels(IUser[] users)
        {
            return users.EmptyIfNull()
                .Where(x=>x.Relationship!=UserRelationship.Self)
                .Select(x => new UserSearchDialogContentModel(x));
        }


        /// <summary>
        /// A dialog handed the name to search before it is shown, for the current scene's game; the user chosen is read
        /// back once it closed.
        /// </summary>
        public UserSearchDialogModel()
        {
            // The profile model comes from the current main scene's dialog factory instead of a
            // constructor argument.
            _model = Belsavio.Pages.MainScene.Current.DialogModelFactory.Game.Profile;
            // The lambda stores a name handed in through Username into _username, which LoadAsync
            // then searches for.
            Username = new Belsavio.Controls.ModelValue<string>(username => _username = username);
        }

        public Belsavio.Controls.ModelValue<string> Username { get; }

        public Belsavio.Controls.ModelValue<Belsavio.Controls.UseCase> UseCaseFrom { get; } = new Belsavio.Controls.ModelValue<Belsavio.Controls.UseCase>();

        public Belsavio.Controls.ModelValue<IUser> User { get; } = new Belsavio.Controls.ModelValue<IUser>();
    }
}
