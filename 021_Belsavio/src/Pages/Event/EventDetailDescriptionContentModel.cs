/*
 * Wraps a ranking event detail as a content model. Detail is set only by the constructor.
 */
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
    public class EventDetailDescriptionContentModel : EventDetailContentModelBase
    {
        public EventDetailDescriptionContentModel(IRankingEventDetail detail)
        {
            Detail = detail;
        }

        #region Property
        public IRankingEventDetail Detail { get; private set; }
        #endregion
    }
}
