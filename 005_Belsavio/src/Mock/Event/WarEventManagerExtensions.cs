/*
 * True only strictly between StartDate and EndDate; both boundary instants count as closed.
 */
using Belsavio.DataModels;

namespace Belsavio.Mock.Event
{
    public static class WarEventManagerExtensions
    {
        public static bool IsOpening(this WarEvent warEvent, System.DateTime dateTime) => warEvent.StartDate < dateTime && dateTime < warEvent.EndDate;
    }
}
