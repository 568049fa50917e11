/*
 * Drives the gallery top page. On construction it builds one category model per distinct master
 * type, sorted by display order. On each attach it reads the completed-quest count from the
 * group's gallery badge and keeps it current through badge change notifications. It also fills the
 * total gallery quest count from an asynchronous query.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System.ComponentModel;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.Pages.Gallery
{
    public class GalleryPageModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backing fields for the notifying properties, passed by ref to SetProperty.
		/// </summary>
		private GalleryPageModel.NotifyRecord _value;
		public GalleryPageModel(GalleryGroupModel groupModel)
		{
			GroupModel = groupModel;
			// Each master type appears once. For example, masters of types Enhancer, Equipment,
			// Enhancer give Equipment first and then Enhancer.
			ContentModels = GroupModel.Model.GalleryMasters.Select(x => x.Discriminator).Distinct()
									  .OrderBy(c => c.DisplayOrder())
									  .Select(x => new GalleryCategoryContentModel(x)).ToArray();
        }

        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
		private static readonly PropertyChangedEventArgs QuestCompletedCountProperty = new PropertyChangedEventArgs("QuestCompletedCount");
        public GalleryCategoryContentModel[] ContentModels
		{
			get { return _value.ContentModels; }
			set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
		}

		public int QuestCompletedCount
		{
			get { return _value.QuestCompletedCount; }
			set { SetProperty(ref _value.QuestCompletedCount, value, QuestCompletedCountProperty); }
		}

        /// <summary>
        /// Set from the asynchronous quest query and raises no change notification, so it reads 0
        /// until that query succeeds.
        /// </summary>
        public int QuestTotalCount { get; private set; }

        private GalleryGroupModel GroupModel { get; set; }

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
            // FirstOrDefault gives null when no such badge exists, and OnBadgeChanged then leaves
            // the count unchanged.
            var badge = GroupModel.BadgeModel.Badges.FirstOrDefault(x => x.Type == BadgeType.GalleryQuestCompleted);
			OnBadgeChanged(badge);
			// The gallery quests are counted once per attach, for the registration count dialog.
			GroupModel.QuestModel.GetQuestsAsync(QuestFilterType.Gallery)
				.OnSuccess(quests => { QuestTotalCount = quests.Count(); }).FireAndForget();
			// The subscription is kept in Disposables, so it lives only as long as the base class
			// keeps that collection.
			Disposables.Add(GroupModel.BadgeModel.BadgeChanged.Subscribe(x =>
							{
								OnBadgeChanged(x);
							}));
		}

		private void OnBadgeChanged(Badge b)
		{
			// Badges of other types come through the same subscription and are ignored.
			if (b != null && b.Type == BadgeType.GalleryQuestCompleted) {
				QuestCompletedCount = b.Count;
			}
		}

		private struct NotifyRecord
		{
			public GalleryCategoryContentModel[] ContentModels;
			public int QuestCompletedCount;
		}
	}
}
