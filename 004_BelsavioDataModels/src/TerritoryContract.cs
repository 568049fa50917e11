namespace Belsavio.DataModels
{
    /// <summary>
    /// A contract over the player's territory.
    /// </summary>
    public class TerritoryContract
    {
    }
}
