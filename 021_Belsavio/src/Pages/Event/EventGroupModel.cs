/*
 * Holds the shared selection state for the event pages: a game, an optional ranking plan, an
 * optional instance event id and a category. Each Get method builds a new page model and passes it
 * this same instance, so selections set here are shared with every page model made from it.
 */
using Belsavio.DataModels;
using Belsavio.Models;


namespace Belsavio.Pages.Event
{
  public class EventGroupModel
  {
    public GameModel Game { get; private set; }
    /// <summary>
    /// Read through Game on every access, so it reflects whatever event the game holds at that
    /// moment.
    /// </summary>
    public EventModel EventModel { get { return Game.Event; } }

    public int? SelectedInstanceEventId { get; set; }

    public RankingEventPlanInfo SelectedRankingEventPlanInfo { get; set; }

    public EventCategory SelectedEventCategory { get; set; }

    public EventGroupModel(GameModel game)
    {
      Game = game;
      SelectedEventCategory = EventCategory.Solo;
    }

    public EventGroupModel(GameModel game, int slotId, int eventId, int leagueId)
    {
      Game = game;
      // Both constructors default the category to Solo (the history page's first tab); only this one fills
      // SelectedRankingEventPlanInfo, which otherwise stays null.
      SelectedRankingEventPlanInfo = new RankingEventPlanInfo(slotId, eventId, leagueId);
      SelectedEventCategory = EventCategory.Solo;
    }

    public EventPageModel GetEvent()
    {
      // Nothing is cached, so repeated calls return separate page models over the same state.
      return new EventPageModel(this);
    }

    public EventDetailPageModel GetEventDetail()
    {
      return new EventDetailPageModel(this);
    }

    public EventHistoryPageModel GetEventHistory()
    {
      return new EventHistoryPageModel(this);
    }
  }

  /// <summary>
  /// A mutable holder for the three ids given to the second EventGroupModel constructor, stored
  /// unchanged.
  /// </summary>
  public class RankingEventPlanInfo
  {
    public int SlotId;
    public int EventId;
    public int LeagueId;

    public RankingEventPlanInfo(int slotId, int eventId, int leagueId)
    {
      SlotId = slotId;
      EventId = eventId;
      LeagueId = leagueId;
    }
  }
}
