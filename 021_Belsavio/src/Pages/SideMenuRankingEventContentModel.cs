using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio.Pages
{
    /// <summary>
    /// The side menu's ranking event entry: the events held (Event) for the player's progress (Quest).
    /// </summary>
    public class SideMenuRankingEventContentModel : DisposeOnDetachingBindableBase
    {
        public SideMenuRankingEventContentModel(QuestModel quest, EventModel eventModel)
        {
            Quest = quest;
            Event = eventModel;
        }

        public QuestModel Quest { get; private set; }
        public EventModel Event { get; private set; }
    }
}
