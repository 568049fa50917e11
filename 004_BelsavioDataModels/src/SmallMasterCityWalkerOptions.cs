/*
 * Pairs an array of UniqueCityWalkerGroupProbabilityMaster records with a WeightFactorAfterRead
 * number as the CityWalkerOptions variant of SmallMaster. Both are set through the constructors or
 * by index through IRecordAccessor, and the type is registered with TypeRepository.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	using WelneLio.Inventories;

	/// <summary>
	/// Has no SetRepository of its own, so the base version applies and the array receives no
	/// repository.
	/// </summary>
	public class SmallMasterCityWalkerOptions : SmallMaster, IRecordAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.CityWalkerOptions;

        public UniqueCityWalkerGroupProbabilityMaster[] UniqueCityWalkerGroupProbabilityMasters { get; set; }

        /// <summary>
        /// Plain integer, zero by default. No range is enforced on it here.
        /// </summary>
        public int WeightFactorAfterRead { get; set; }

        public SmallMasterCityWalkerOptions()
        {
        }

        public SmallMasterCityWalkerOptions(int id, IEnumerable<UniqueCityWalkerGroupProbabilityMaster> uniqueCityWalkerGroupProbabilityMasters, int weightFactorAfterRead)
        {
            this.Id = id;
            // A null sequence keeps the property null. Otherwise each element is cloned into a new
            // array before WeightFactorAfterRead is copied.
            if (uniqueCityWalkerGroupProbabilityMasters != null) this.UniqueCityWalkerGroupProbabilityMasters = uniqueCityWalkerGroupProbabilityMasters.Select(a => a.DeepClone()).ToArray();
            this.WeightFactorAfterRead = weightFactorAfterRead;
        }

        /// <summary>
        /// Copy constructor that runs through the main constructor, so the probability array is
        /// cloned rather than shared.
        /// </summary>
        public SmallMasterCityWalkerOptions(SmallMasterCityWalkerOptions x)
            : this(x.Id
            , x.UniqueCityWalkerGroupProbabilityMasters
            , x.WeightFactorAfterRead
            )
        {
        }

        static SmallMasterCityWalkerOptions()
        {
            // Three fields at indexes 0 to 2. Their order must match the cases in Get and Set.
            TypeRepository.Register(typeof(SmallMasterCityWalkerOptions), new MergedChildTypeInfo(typeof(SmallMasterCityWalkerOptions), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(UniqueCityWalkerGroupProbabilityMaster[]), "unique_city_walker_group_probability_masters", 1),
                new RecordFieldInfo(typeof(int), "weight_factor_after_read", 2),
            }, 802202033, New, (int)SmallMasterType.CityWalkerOptions, null));
        }

        private static SmallMasterCityWalkerOptions New() => new SmallMasterCityWalkerOptions();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
                case 0: return Id;
                case 1: return UniqueCityWalkerGroupProbabilityMasters;
                case 2: return WeightFactorAfterRead;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
                case 0: Id = (int)value; break;
                // Stores the array as given, with no cloning. Other indexes are ignored, and a
                // value of the wrong type throws on the cast.
                case 1: UniqueCityWalkerGroupProbabilityMasters = (UniqueCityWalkerGroupProbabilityMaster[])value; break;
                case 2: WeightFactorAfterRead = (int)value; break;
			}
		}
	}
}
