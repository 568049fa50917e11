using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 座標のレポートを識別します。
    /// </summary>
    public interface IPositionalReport
    {
        /// <summary>
        /// 座標を返します。
        /// </summary>
        GlobalPosition Position
        {
            // World position the report refers to.
            get;
        }
    }
}
