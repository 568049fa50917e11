using WelneLio.Common;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The troop selection that soldier rows belong to: the soldiers chosen so far out of the
    /// march's capacity, which caps each row's quantity.
    /// </summary>
    public interface ITroopsViewModel
    {
        Fraction<long> SoldierQuantity { get; }
        long MarchSoldierCapacity { get; }
        bool IsCollection { get; }
        long GetOptimizedQuantity(FieldMarchSoldierContentModel soldier);
    }
}
