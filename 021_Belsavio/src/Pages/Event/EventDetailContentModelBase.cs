/*
 * Empty base class that the event detail content models derive from, itself deriving from
 * BindableBase.
 */
namespace Belsavio.Pages.Event
{
    public class EventDetailContentModelBase : GeneratedCommon.Data.BindableBase
    {
        public EventDetailContentModelBase()
        {
        }
    }
}
