/*
 * Builds the hero selection list from the valiant model. LoadAsync runs a coroutine that gathers
 * the unlocked template ids, and in story mode the unread friendship-story ids, then publishes the
 * content models and the unread counts of each group. The list is filtered by SelectedGroupType
 * and by the mode held on the shared group model. Title and ContentModels share one NotifyRecord
 * struct and notify with cached event args.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Valiant
{
	public class ValiantSelectionPageModel : DisposeOnDetachingBindableBase, IValiantSelectionPageModel
	{
		/// <summary>
		/// Both notifying values sit in one struct field, so SetProperty can take a ref to each
		/// member.
		/// </summary>
		private struct NotifyRecord
		{
			public string Title;
			public IEnumerable<ValiantSelectionContentModel> ContentModels;
		}

		private NotifyRecord _value;

		/// <summary>
		/// Static args are reused for every notification, so none is allocated per change.
		/// </summary>
		private static readonly System.ComponentModel.PropertyChangedEventArgs TitleProperty = new System.ComponentModel.PropertyChangedEventArgs("Title");
		private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");

		public string Title
		{
			get { return _value.Title; }
			set { SetProperty(ref _value.Title, value, TitleProperty); }
		}

		public IEnumerable<ValiantSelectionContentModel> ContentModels
		{
			get { return _value.ContentModels; }
			set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
		}

		private ValiantGroupModel GroupModel { get; set; }

		private ValiantModel _model;

		public ValiantSelectionMode SelectionMode
		{
			get { return GroupModel.SelectionMode; }
		}

		public ValiantSelectionPageModel(ValiantGroupModel groupModel)
		{
			GroupModel = groupModel;
			_model = GroupModel.ValiantModel;
			Title = GetTitle(GroupModel.SelectionMode);
		}

		private string GetTitle(ValiantSelectionMode mode)
		{
			switch (mode)
			{
				case ValiantSelectionMode.Change:
					return I2.Loc.ScriptLocalization.TermDefinition_Common.ChangeHero;
				default:
					return I2.Loc.ScriptLocalization.TermDefinition_ValiantSelectionPage.HeroStorySelection;
			}
		}

		public IEnumerable<BuyableItemIdSkuGroup> SkuGroupsWhereUnlockValiants
		{
			get {
				return _model.ReleasedValiantTemplateMasters
					.Where(x => x.RequiredItemId != null && x.RequiredItemId.Discriminator == BuyableItemIdType.SkuGroup)
					.Select(x => (BuyableItemIdSkuGroup)x.RequiredItemId);
			}
		}

		public Task LoadAsync()
		{
			return TaskHelper.StartCoroutine(LoadIterator(), null);
		}

		private IEnumerator LoadIterator()
		{
			int[] unreadIds = null;
			// Already completed, so outside story mode the coroutine waits on nothing.
			var unlockedIds = Task.FromResult(_model.UnlockInformations.Items.Select(x => x.TemplateMasterId).ToArray());
			if (GroupModel.SelectionMode == ValiantSelectionMode.Story) {
				var unreadIdsLoad = _model.GetFriendshipPointStoryUnreadIdsAsync();
				// Both lookups finish before Result is read.
				yield return Task.WhenAll(unlockedIds, unreadIdsLoad);
				unreadIds = unreadIdsLoad.Result;
			} else {
				yield return unlockedIds;
			}

			// Outside story mode unreadIds stays null and becomes an empty array, so no hero shows
			// unread and every group counts zero.
			ContentModels = ToContentModels(GroupModel.SelectionMode, unreadIds ?? new int[0], unlockedIds.Result ?? new int[0]);
			GroupUnreadCounts = CountUnread(unreadIds ?? new int[0]);
		}

		/// <summary>
		/// Lazily yields; templates that are not sub-story heroes always count as unlocked, and locked
		/// templates flagged HideIfLocked are skipped.
		/// </summary>
		private IEnumerable<ValiantSelectionContentModel> ToContentModels(
			ValiantSelectionMode mode,
			int[] unreadIds,
			int[] unlockedTemplateIds)
		{
			// ContentsFilter reads SelectedGroupType each time ContentModels is enumerated, so a
			// later change of group alters what it yields without a new notification.
			var valiant = _model.Repository.Hero.Item;
			foreach (var master in _model.ReleasedValiantTemplateMasters.Where(ContentsFilter))
			{
				var isUnlocked = !master.IsSubStoryValiant
					|| unlockedTemplateIds.Contains(master.Id);
				if (!isUnlocked && (master.HideIfLocked ?? false)) continue;
				var hasUnread = unreadIds.Contains(master.Id);
				yield return new ValiantSelectionContentModel(valiant, master, isUnlocked, hasUnread, mode,
					valiant.GetValiantCoreAbilities(master.Id, null).Count(x => x.IsUnlocked));
			}
		}

		private bool ContentsFilter(ValiantTemplateMaster master)
		{
			// Heroes of other story groups are never listed; in story mode every hero of the group
			// passes, in other modes only summonable ones.
			if (master.StoryGroupType != SelectedGroupType) return false;
			if (SelectionMode == ValiantSelectionMode.Story) return true;
			return master.CanSummon;
		}
	
		private float? _viewPosition;
		private static readonly System.ComponentModel.PropertyChangedEventArgs ViewPositionProperty = new System.ComponentModel.PropertyChangedEventArgs("ViewPosition");

		public float? ViewPosition
		{
			get { return _viewPosition; }
			set { SetProperty(ref _viewPosition, value, ViewPositionProperty); }
		}

		public string PageName { get { return nameof(ValiantSelectionPage); } }

		/// <summary>
		/// The story group whose heroes the list shows; the first group until a tab is chosen.
		/// </summary>
		public ValiantFriendshipPointStoryGroupType SelectedGroupType { get; set; } = ValiantFriendshipPointStoryGroupType.First;

		public ValiantFriendshipPointStoryGroupType GroupType { get { return SelectedGroupType; } }

		public int Id { get { return _model.Repository.Hero.Item.Id; } }

		public IEnumerable<ValiantTemplateMaster> ValiantTemplateMasters { get { return _model.ValiantTemplateMasters; } }

		/// <summary>
		/// The heroes the list can show, whatever their group: every released one in story mode, the
		/// summonable ones otherwise.
		/// </summary>
		public IEnumerable<VisibleValiantTemplateMaster> VisibleMasters { get { return _model.GetVisibleValiantTemplateMasters(SelectionMode == ValiantSelectionMode.Story); } }

		/// <summary>
		/// Starts with every group at zero, so bindings find each key before the first load.
		/// </summary>
		public IDictionary<ValiantFriendshipPointStoryGroupType, int> GroupUnreadCounts { get; private set; } = CountUnread(Enumerable.Empty<ValiantTemplateMaster>(), new int[0]);

		public void Invalidate()
		{
			// Restarts the load without returning its task.
			LoadAsync().FireAndForget();
		}

		private IDictionary<ValiantFriendshipPointStoryGroupType, int> CountUnread(int[] unreadIds)
		{
			return CountUnread(_model.ReleasedValiantTemplateMasters, unreadIds);
		}

		/// <summary>
		/// The number of unread heroes of each group, zero for a group with none.
		/// </summary>
		public static IDictionary<ValiantFriendshipPointStoryGroupType, int> CountUnread(IEnumerable<ValiantTemplateMaster> masters, int[] unreadIds)
		{
			// Seeding every enum value with zero keeps the increment below from missing a key;
			// e.g. unread ids {3, 7} whose masters are both in First give First 2 and every other
			// group 0.
			var counts = System.Enum.GetValues(typeof(ValiantFriendshipPointStoryGroupType)).Cast<ValiantFriendshipPointStoryGroupType>().ToDictionary(x => x, x => 0);
			// Each master is counted once, however often its id repeats in unreadIds.
			foreach (var master in masters.Where(x => unreadIds.Contains(x.Id)))
				counts[master.StoryGroupType]++;
			return counts;
		}
	

		/// <summary>
		/// The page of the shop where a locked hero is unlocked.
		/// </summary>
		public static readonly TaskStateMachine.TransitionKey TransitionKeyShopSub = new TaskStateMachine.TransitionKey("PointShop");

		/// <summary>
		/// The hero to unlock becomes the group's selected hero.
		/// </summary>
		public void SelectedValiantToUnlock(ValiantSelectionContentModel model)
		{
			GroupModel.SelectedValiantTemplateId = model.TemplateId;
		}
	}
}
