/*
 * What a city NPC offers: nothing, a message, rewards or bonus rewards.
 */
namespace Belsavio.Pages.City
{
    public enum CityNpcMessageType
    {
        None,
        HasMessage,
        HasRewards,
        HasBonusRewards,
    }
}
