/*
 * Holds an id and an array of CellMaster records as the Cell variant of SmallMaster.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Relies on the base SetRepository, which stores the repository but does not pass it to
	/// CellMasters.
	/// </summary>
	public class SmallMasterCell : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.Cell;

        public CellMaster[] CellMasters { get; set; }

        public SmallMasterCell()
        {
        }

        public SmallMasterCell(int id, IEnumerable<CellMaster> cellMasters)
        {
            this.Id = id;
            // A null sequence leaves CellMasters null. Otherwise each element's DeepClone result
            // fills a new array.
            if (cellMasters != null) this.CellMasters = cellMasters.Select(a => a.DeepClone()).ToArray();
        }

        public SmallMasterCell(SmallMasterCell x)
            : this(x.Id
            , x.CellMasters
            )
        {
        }

        static SmallMasterCell()
        {
            // Registers id at index 0 and cell_masters at index 1, the indexes that Get and Set
            // switch on.
            TypeRepository.Register(typeof(SmallMasterCell), new MergedChildTypeInfo(typeof(SmallMasterCell), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(CellMaster[]), "cell_masters", 1),
            }, -485063567, New, (int)SmallMasterType.Cell, null));
        }

        private static SmallMasterCell New() => new SmallMasterCell();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                // Returns the stored array reference, not a copy.
                case 1: return CellMasters;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                case 1: CellMasters = (CellMaster[])value; break;
			}
		}
	}
}
