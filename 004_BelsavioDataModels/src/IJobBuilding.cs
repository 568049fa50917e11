namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="Building"/> に関連するジョブを表します。
    /// </summary>
    internal interface IJobBuilding
    {
        /// <summary>
        /// <see cref="Building" /> の配置場所の ID を返します。
        /// </summary>
        int PlaceId
        {
            // Identifies the placement slot, not the building itself, so a job stays tied to the
            // slot the building occupies.
            get;
        }
    }
}
