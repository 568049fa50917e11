/*
 * Loads the quests of the Others filter from the quest model and republishes them as bindable
 * content models, plus an optional recommended quest shown on its own. LoadAsync and
 * CollectQuestReward both replace the whole Quests list through the same ordering step, so one
 * sort rule applies whichever call refreshed it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Quests
{
	public class QuestViewModel : DisposeOnDetachingBindableBase
	{
		private readonly QuestModel _model;

		private QuestContentModel _recommendationQuest;
		public QuestContentModel RecommendationQuest {
			get { return _recommendationQuest; }
			private set { this.SetProperty(ref _recommendationQuest, value); }
		}

		private IEnumerable<QuestContentModel> _quests;
		public IEnumerable<QuestContentModel> Quests {
			get { return _quests; }
			private set { this.SetProperty(ref _quests, value); }
		}

		public QuestViewModel(QuestModel model)
		{
			_model = model;
		}

		public Task LoadAsync()
		{
			return _model.GetQuestsAsync(QuestFilterType.Others).OnSuccess(quests => {
				var rec = _model.RecommendationQuest;
				// With no recommendation the earlier RecommendationQuest is kept, not cleared.
				if (rec != null && rec.Quest != null)
				{
					RecommendationQuest = new QuestContentModel(rec.Quest, isRecommended: true);
				}
				// キャッシュされている可能性があるのでここでコピーを取る
				Quests = ToContentModels(quests.ToArray());
			});
		}

		private IEnumerable<QuestContentModel> ToContentModels(Quest[] quests) {
			// Stable sort: incomplete quests come first, with null IsCompleted counted as
			// incomplete, and within each half non-chapter quests come before chapter ones; e.g.
			// [done chapter, open non-chapter, open chapter] becomes [open non-chapter, open
			// chapter, done chapter].
			return quests
				.OrderBy(x => x.IsCompleted ?? false)
				.ThenBy(x => x.QuestType == QuestType.Chapter)
				.Select(quest => new QuestContentModel(quest, isRecommended: false))
				.ToArray();
		}

		public Task CollectQuestReward(Quest quest)
		{
			return _model.CollectQuestReward(quest, QuestFilterType.Others)
				.OnSuccess(quests => Quests = ToContentModels(quests.ToArray()));
		}
	}
}
