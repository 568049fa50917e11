/*
 * Mirrors the current user from the repository into bindable properties for the profile editing
 * screen, and passes comment edits on to the profile model. The constructor fills the properties
 * once from repo.User.Item, then subscribes to repo.User.Changed so that each change runs
 * Invalidate again. The subscription is held in Disposables, so it ends when the base class
 * disposes them. UpdateProfileCommentAsync skips the model call when the new comment matches the
 * one currently shown.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Views.User;

namespace Belsavio.Pages.Profile
{
    public class ProfileEditingViewModel : WelneLio.ComponentModel.DisposeOnDetachingBindableBase
    {
        ProfileModel _model;

        public ProfileEditingViewModel(UserRepository repo, ProfileModel model)
        {
            _model = model;
            // The properties are filled before subscribing, so the screen has values even if
            // Changed never fires.
            Invalidate(repo.User.Item);

            this.Disposables.Add(repo.User.Changed.Subscribe(user =>
            {
                Invalidate(user.Item);
            }));
        }

        User _user;
        public User User
        {
            get { return _user; }
            private set { SetProperty(ref _user, value); }
        }

        UserThumbnailContentModel _userThumbnail;
        public UserThumbnailContentModel UserThumbnail
        {
            get { return _userThumbnail; }
            private set { SetProperty(ref _userThumbnail, value); }
        }

        MemorialTitleOutline _memorialTitle;
        public MemorialTitleOutline MemorialTitle
        {
            get { return _memorialTitle; }
            private set { SetProperty(ref _memorialTitle, value); }
        }

        string _userName;
        public string UserName
        {
            get { return _userName; }
            private set { SetProperty(ref _userName, value); }
        }

        string _comment;
        public string Comment
        {
            get { return _comment; }
            private set { SetProperty(ref _comment, value); }
        }

        /// <summary>
        /// Replaces all five bound properties from a single user and builds a fresh thumbnail model
        /// on each call.
        /// </summary>
        void Invalidate(User user)
        {
            User = user;
            UserThumbnail = new UserThumbnailContentModel(user, false, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
            MemorialTitle = user.MemorialTitle;
            UserName = user.Name;
            Comment = user.Comment;
        }

        public Task<bool> UpdateProfileCommentAsync(string comment)
        {
            // The comment must not be null, or CompareTo throws. A null User.Comment compares as
            // smaller than any non-null string, so the update goes ahead. An equal comment gives
            // false without any model call; otherwise the result becomes true through OnSuccess.
            if (comment.CompareTo(User.Comment) == 0)
            {
                return Task.FromResult(false);
            }

            return _model.UpdateProfileCommentAsync(comment)
                .OnSuccess(() => true);
        }
    }
}
