/*
 * Maps each soldier type to an index from 0 for Any through 5 for Defense. Offense, and any value
 * not listed, throws InvalidOperationException instead of getting an index.
 */
namespace Belsavio.DataModels
{
    public static class SoldierTypeExtensions
    {
        public static int ToIndex(this SoldierType type)
        {
            switch (type)
            {
                case SoldierType.Any: return 0;
                case SoldierType.Infantry: return 1;
                case SoldierType.Ranged: return 2;
                case SoldierType.Cavalry: return 3;
                case SoldierType.Siege: return 4;
                case SoldierType.Defense: return 5;
                case SoldierType.Offense:
                default: throw new System.InvalidOperationException();
            }
        }
    }
}
