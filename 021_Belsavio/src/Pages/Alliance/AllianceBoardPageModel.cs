/*
 * Serves the alliance board page: it fetches board items through the group model, sorts them for
 * display and works out whether the board is full. Update and remove requests go to the group
 * model, and only when they succeed is the list fetched again through LoadAsync. CanOperate is
 * read once when the model is built, and LoadAsync writes the item count back into the group
 * model's cache.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Linq;

namespace Belsavio.Pages.Alliance
{
    public class AllianceBoardPageModel : DisposeOnDetachingBindableBase
    {
        public AllianceBoardPageModel(AllianceGroupModel groupModel)
        {
            GroupModel = groupModel;
            CanOperate = GroupModel.CanOperateAllianceBoard();
        }

        /// <summary>
        /// Holds the backing fields, so each property setter passes a ref to one field and raises a
        /// change only when SetProperty reports a new value.
        /// </summary>
        private struct NotifyRecord
        {
            public AllianceBoardItem[] ContentModels;
            public bool CanOperate;
            public bool IsFull;
        }

        // ReSharper disable MemberCanBeMadePrivate.Local
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        /// <summary>
        /// The event args are built once and reused for every change notification of the matching
        /// property.
        /// </summary>
        private static readonly PropertyChangedEventArgs CanOperateProperty = new PropertyChangedEventArgs("CanOperate");
        private static readonly PropertyChangedEventArgs IsFullProperty = new PropertyChangedEventArgs("IsFull");
        // ReSharper restore MemberCanBeMadePrivate.Local

        private NotifyRecord _value;

        public AllianceBoardItem[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public bool CanOperate
        {
            get { return _value.CanOperate; }
            set { SetProperty(ref _value.CanOperate, value, CanOperateProperty); }
        }

        public bool IsFull
        {
            get { return _value.IsFull; }
            set { SetProperty(ref _value.IsFull, value, IsFullProperty); }
        }

        AllianceGroupModel GroupModel { get; set; }

        public Task LoadAsync()
        {
            return GroupModel.GetAllianceBoardItemsAsync().OnSuccess(items =>
            {
                // Important items come first, and within each group the newest edit comes first;
                // for example, an important item edited yesterday appears above an ordinary item
                // edited today.
                ContentModels = items.OrderByDescending(x => x.IsImportant).ThenByDescending(x => x.LastUpdatedDate.Ticks).ToArray();
                // The count is stored on the shared group model, so other code reading
                // AllianceBoardItemCountCache sees the figure from this load.
                GroupModel.AllianceBoardItemCountCache = items.Count();
                // Full only on exact equality with the maximum; a count of 20 against a maximum of
                // 20 gives true, and 19 gives false.
                IsFull = GroupModel.AllianceBoardItemCountCache == GroupModel.AllianceBoardItemMaxCount;
            });
        }
        public Task UpdateAllianceBoardItemAsync(int id, bool isImportant)
        {
            // Passing null for the two middle arguments sends only the importance flag; the reload
            // runs only if the update succeeds.
            return GroupModel.UpdateAllianceBoardItemAsync(id, null, null, isImportant).OnSuccessWithTask(() => this.LoadAsync());
        }
        public Task RemoveAllianceBoardItemAsync(int id)
        {
            return GroupModel.RemoveAllianceBoardItemAsync(id).OnSuccessWithTask(() => this.LoadAsync());
        }
        /// <summary>
        /// Unlike update and remove, this does not reload the list afterwards.
        /// </summary>
        public Task NotifyAllianceBoardItemAsync(int id)
        {
            return GroupModel.NotifyAllianceBoardItemAsync(id);
        }
    }
}
