/*
 * Copies a soldier's name and quantity, plus the type and tier from its SoldierMaster, into plain
 * values for one soldier row.
 */
using Belsavio.DataModels;
using WelneLio;
using System;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailSoldierContentModel : IIndexedContentModel
    {
        public ReportDetailSoldierContentModel(DataModels.Soldier soldier)
        {
            var master = soldier.SoldierMaster;
            Type = master.Type;
            Tier = master.Tier;
            Name = soldier.Name;
            Quantity = soldier.Quantity;
        }

        public SoldierType Type { get; private set; }
        public int Tier { get; private set; }
        public string Name { get; private set; }
        public long Quantity { get; private set; }
        /// <summary>
        /// Index is the only property with a public setter, since the constructor never sets it.
        /// The row view uses it to alternate background shading.
        /// </summary>
        public int Index { get; set; }
    }
}
