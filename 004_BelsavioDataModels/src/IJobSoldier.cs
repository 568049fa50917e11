using System.Collections.Generic;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="Soldier"/> に関連するジョブを表します。
    /// </summary>
    public interface IJobSoldier : IIdentifiable
    {
        /// <summary>
        /// <see cref="Soldier"/> を返します。
        /// </summary>
        IEnumerable<Soldier> Soldiers
        {
            // A job can carry several soldiers, so callers must expect zero, one or many entries.
            get;
        }
    }

}
