/*
 * Point shop categories, numbered 1 to 4; 0 names no category.
 */
namespace Belsavio.DataModels
{
    public enum PointShopCategoryType
    {
        Limited = 1,
        Consumable = 2,
        Material = 3,
        Other = 4,
    }
}
