/*
 * Holds an id and an array of BoostCategoryMaster records as the BoostCategory variant of
 * SmallMaster. The array is filled by a constructor or by Set. SetRepository then stores the
 * MasterRepository and passes it on to the array.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Re-declaring IDependent lets this class's SetRepository replace the base one, which only
	/// stores the repository.
	/// </summary>
	public class SmallMasterBoostCategory : SmallMaster, IRecordAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.BoostCategory;

        public BoostCategoryMaster[] BoostCategoryMasters { get; set; }

        public SmallMasterBoostCategory()
        {
        }

        public SmallMasterBoostCategory(int id, IEnumerable<BoostCategoryMaster> boostCategoryMasters)
        {
            this.Id = id;
            // Null input leaves the property null. Otherwise the DeepClone of each element fills a
            // fresh array.
            if (boostCategoryMasters != null) this.BoostCategoryMasters = boostCategoryMasters.Select(a => a.DeepClone()).ToArray();
        }

        public SmallMasterBoostCategory(SmallMasterBoostCategory x)
            : this(x.Id
            , x.BoostCategoryMasters
            )
        {
        }

        static SmallMasterBoostCategory()
        {
            // Registers id and boost_category_masters at indexes 0 and 1, matching Get and Set.
            TypeRepository.Register(typeof(SmallMasterBoostCategory), new MergedChildTypeInfo(typeof(SmallMasterBoostCategory), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(BoostCategoryMaster[]), "boost_category_masters", 1),
            }, -1740995546, New, (int)SmallMasterType.BoostCategory, null));
        }

        private static SmallMasterBoostCategory New() => new SmallMasterBoostCategory();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return BoostCategoryMasters;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                // Stores the given array without cloning, unlike the constructors.
                case 1: BoostCategoryMasters = (BoostCategoryMaster[])value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
            // A null array is skipped. Otherwise the array receives the same repository as this
            // record.
            if (BoostCategoryMasters != null) BoostCategoryMasters.SetRepository(repository);
		}
	}
}
