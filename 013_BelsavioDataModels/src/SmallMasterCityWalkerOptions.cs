/*
 * Holds an id, an array of UniqueCityWalkerGroupProbabilityMaster entries and an int weight
 * factor, and exposes them to the serializer by field index. The static constructor registers the
 * field layout and a factory. The four accessor methods map indices 0 to 2 onto the properties in
 * that same order.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterCityWalkerOptions : SmallMaster, IRecordAccessor, IRecordNumberAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.CityWalkerOptions;

		public UniqueCityWalkerGroupProbabilityMaster[] UniqueCityWalkerGroupProbabilityMasters { get; set; } = default!;

		public int WeightFactorAfterRead { get; set; } = default!;

		public SmallMasterCityWalkerOptions() { }

		public SmallMasterCityWalkerOptions(int id, UniqueCityWalkerGroupProbabilityMaster[] uniqueCityWalkerGroupProbabilityMasters, int weightFactorAfterRead)
		{
			Id = id;
			UniqueCityWalkerGroupProbabilityMasters = uniqueCityWalkerGroupProbabilityMasters;
			WeightFactorAfterRead = weightFactorAfterRead;
		}

		static SmallMasterCityWalkerOptions()
		{
			// Indices 0 and 2 are the int fields flagged true here, and they are the only indices
			// the Number accessors handle. Index 1, the array, goes through Get and Set only.
			TypeRepository.Register(typeof(SmallMasterCityWalkerOptions), new MergedChildTypeInfo(typeof(SmallMasterCityWalkerOptions), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(UniqueCityWalkerGroupProbabilityMaster[]), "unique_city_walker_group_probability_masters", 1),
				new RecordFieldInfo(typeof(int), "weight_factor_after_read", 2, true)
			}, -383460531, () => new SmallMasterCityWalkerOptions(), 17, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.UniqueCityWalkerGroupProbabilityMasters;
				case 2:
					return this.WeightFactorAfterRead;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				case 2:
					return (Number)this.WeightFactorAfterRead;
				default:
					return default;
			}
		}

		/// <summary>
		/// Index 2 unboxes to int, so a boxed long or a null throws here rather than being
		/// converted. Unknown indices are ignored without error.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.UniqueCityWalkerGroupProbabilityMasters = (UniqueCityWalkerGroupProbabilityMaster[])value;
					break;
				case 2:
					this.WeightFactorAfterRead = (int)value;
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 2:
					this.WeightFactorAfterRead = (int)value;
					break;
			}
		}
	}
}
