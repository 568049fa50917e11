/*
 * Describes items held in quantities and keyed by a master ID, with a read-only AvailableQuantity
 * beside the settable Quantity.
 */
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 数量を持つオブジェクトを識別します。
    /// </summary>
    public interface IStackable : IIdentifiable
    {
        /// <summary>
        /// マスターを識別する ID を返します。
        /// </summary>
        int MasterId
        {
            get;
            set;
        }

        /// <summary>
        /// 保持数量を返します。
        /// </summary>
        long Quantity
        {
            get;
            set;
        }

        long AvailableQuantity
        {
            get;
        }
    }

    /// <summary>
    /// The self-referencing constraint makes Create return the implementing type itself rather than
    /// the base interface.
    /// </summary>
    public interface IStackable<T> : IStackable
        where T : IStackable<T>
    {
        T Create(long quantity);
    }
}
