using Belsavio.DataModels;

namespace Belsavio.Models
{
    /// <summary>
    /// The player's territory contract; none while no part of the server answers one.
    /// </summary>
    public class TerritoryContractModel
    {
        public TerritoryContract Contract { get; private set; }
    }
}
