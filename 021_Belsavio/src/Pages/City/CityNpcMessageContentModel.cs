/*
 * Immutable carrier of an optional message icon image id for the NPC message view.
 */
namespace Belsavio.Pages.City
{
    public class CityNpcMessageContentModel
    {
        public CityNpcMessageContentModel(int? messageIconImageId)
        {
            this.MessageIconImageId = messageIconImageId;
        }

        public int? MessageIconImageId { get; private set; }
    }
}
