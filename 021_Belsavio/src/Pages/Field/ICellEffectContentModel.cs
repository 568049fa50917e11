using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// A cell effect shown by the cell effector, kept in its inventory under the effect kind's id.
    /// </summary>
    interface ICellEffectContentModel : IIdentifiable
    {
    }
}
