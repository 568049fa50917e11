/*
 * Holds the quest list for the mission selection page, filtered by the group's current filter
 * type. LoadAsync and CollectQuestReward both go through the QuestModel taken from the
 * MissionGroupModel at construction, then replace ContentModels with one row per returned quest,
 * raising property change through SetProperty. The scroll position lives on the shared group
 * model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Mission
{
	public partial class QuestSelectionContentModel : DisposeOnDetachingBindableBase, IMissionSelectionContentModel
	{
		NotifyRecord _value;
		MissionGroupModel _groupModel;
		QuestModel _questModel;

		public QuestSelectionContentModel(MissionGroupModel groupModel)
		{
			_groupModel = groupModel;
			_questModel = _groupModel.QuestModel;
		}

		static readonly PropertyChangedEventArgs RecommendationQuestProperty = new PropertyChangedEventArgs("RecommendationQuest");
		public QuestContentModel RecommendationQuest
		{
			get
			{
				return _value.RecommendationQuest;
			}
			set
			{
				SetProperty(ref _value.RecommendationQuest, value, RecommendationQuestProperty);
			}
		}

		static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
		public QuestContentModel[] ContentModels
		{
			get
			{
				return _value.ContentModels;
			}
			set
			{
				SetProperty(ref _value.ContentModels, value, ContentModelsProperty);
			}
		}

		/// <summary>
		/// Read from the group model on every call, so a load or collect uses whatever filter is
		/// set at that time.
		/// </summary>
		public QuestFilterType FilterType
		{
			get { return _groupModel.FilterType; }
		}

		public float? ViewPosition
		{
			get
			{
				return _groupModel.MissionSelectionViewPosition;
			}
			set
			{
				_groupModel.MissionSelectionViewPosition = value;
			}
		}

		public Task LoadAsync()
		{
			return _questModel.GetQuestsAsync(FilterType).OnSuccess(quests =>
			{
				// A null quest list yields an empty ContentModels array.
				ContentModels = ToContentModels(quests.EmptyIfNull().ToArray()).ToArray();
			});
		}

		public Task CollectQuestReward(Quest quest)
		{
			// After a collect, the list is rebuilt from the quests the model returns for the same
			// filter, replacing the old rows.
			return _questModel.CollectQuestReward(quest, FilterType).OnSuccess(quests =>
			ContentModels = ToContentModels(quests.ToArray()).ToArray());
		}

		struct NotifyRecord
		{
			public QuestContentModel RecommendationQuest;
			public QuestContentModel[] ContentModels;
		}

		/// <summary>
		/// One row per quest, in the order the quest model gives.
		/// </summary>
		IEnumerable<QuestContentModel> ToContentModels(Quest[] quests)
		{
			// Rows built here are never marked recommended.
			return quests.Select(quest => new QuestContentModel(quest, false));
		}
	}
}
