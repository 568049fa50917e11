/*
 * Presents the portable account for a settings page by mirroring the group model's registration
 * flag and account details into bindable properties. The constructor subscribes to changes of that
 * flag, and each change re-runs GetPortableAccountAsync without awaiting it. The subscription is
 * kept in Disposables. The public properties have private setters, so they change only through the
 * fetch and ID-change callbacks. Register, password change, logout and dialog creation are passed
 * straight to the group model or its PortableAccountModel.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Pages.Others
{
    public class OthersPortableAccountPageModel : DisposeOnDetachingBindableBase
    {
        private OthersGroupModel GroupModel { get; set; }
        private string _portableAccountId;
        private bool _isPortableAccountRegistered;
        private bool _canChangeId;
        public OthersPortableAccountPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
            Disposables.Add(GroupModel.IsPortableAccountRegistered.Changed.Subscribe(r =>
            {
                // The value passed to the handler is ignored; the refresh reads the flag's current
                // Item instead.
                GetPortableAccountAsync().FireAndForget();
            }));
        }

        public Task GetPortableAccountAsync()
        {
            // The flag is published before the branch, so an unregistered state still reaches the
            // view. PortableAccountId and CanChangeId keep whatever values they last had.
            IsPortableAccountRegistered = GroupModel.IsPortableAccountRegistered.Item;
            if (GroupModel.IsPortableAccountRegistered.Item)
            {
                // Only this branch fetches. The callback copies Id and CanChangeId from the
                // fetched account into the bindable properties.
                return GroupModel.PortableAccountModel.GetPortableAccountAsync().OnSuccess(r =>
                {
                    PortableAccountId = r.Id;
                    CanChangeId = r.CanChangeId;
                });
            }

            return Task.CompletedTask;
        }

        public Task RegisterPortableAccountAsync(PortableAccount r)
        {
            return GroupModel.PortableAccountModel.RegisterPortableAccountAsync(r);
        }

        public Task ChangePortableAccountIdAsync(string accountId)
        {
            // After a change the ID is set locally without fetching again. CanChangeId drops to
            // false, so the view no longer offers a second change until a later fetch reports
            // otherwise.
            return GroupModel.PortableAccountModel.ChangePortableAccountIdAsync(accountId).OnSuccess(() =>
            {
                CanChangeId = false;
                PortableAccountId = accountId;
            });
        }

        public Task ChangePortableAccountPasswordAsync(string password)
        {
            return GroupModel.PortableAccountModel.ChangePortableAccountPasswordAsync(password);
        }

        public void LogoutPortableAccount()
        {
            GroupModel.LogoutPortableAccount();
        }

        public Belsavio.Pages.Startup.PortableAccountDialogModel CreatePortableAccountDialogModel(Belsavio.Pages.Startup.PortableAccountDialogModel.PortableAccountDialogType type)
        {
            return GroupModel.CreatePortableAccountDialogModel(type);
        }

        public string PortableAccountId
        {
            get { return _portableAccountId; }
            // The property name is passed as a literal string, so renaming the property means
            // updating this string too.
            private set { SetProperty(ref _portableAccountId, value, "PortableAccountId"); }
        }

        public bool IsPortableAccountRegistered
        {
            get { return _isPortableAccountRegistered; }
            private set { SetProperty(ref _isPortableAccountRegistered, value, "IsPortableAccountRegistered"); }
        }

        public bool CanChangeId
        {
            get { return _canChangeId; }
            private set { SetProperty(ref _canChangeId, value, "CanChangeId"); }
        }
    }
}
