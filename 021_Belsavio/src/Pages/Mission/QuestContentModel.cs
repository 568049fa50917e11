/*
 * Turns one quest into a list row: copies its display fields into read-only properties, reads a
 * null IsCompleted as false, takes IsRecommended from the caller, and builds the detail dialog
 * model from the same quest on request.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Mission
{
	public class QuestContentModel
	{
		public QuestContentModel(Quest quest, bool isRecommended)
		{
			Quest = quest;
			IsRecommended = isRecommended;
			QuestType = quest.QuestType;
			Name = quest.Name;
			Outline = quest.Outline;
			Description = quest.Description;
			IsCompleted = quest.IsCompleted ?? false;
		}

		public Quest Quest { get; private set; }
		public bool IsRecommended { get; private set; }
		public QuestType QuestType { get; private set; }
		public string Name { get; private set; }
		public string Outline { get; private set; }
		public string Description { get; private set; }
		public bool IsCompleted { get; private set; }

		public QuestDetailDialogModel CreateQuestDetailDialogModel()
		{
			return new QuestDetailDialogModel(Quest);
		}
	}
}
