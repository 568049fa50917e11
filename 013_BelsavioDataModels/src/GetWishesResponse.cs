/*
 * Carries world ability master ids as an int array registered as field 0 of a record type. Get and
 * Set read and replace the array reference by index. The number accessors handle no index because
 * the field is an array rather than a single number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetWishesResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public int[] WorldAbilityMasterIds { get; set; }

		#endregion

		#region Constructors

		public GetWishesResponse(
			int[] worldAbilityMasterIds)
		{
			this.WorldAbilityMasterIds = worldAbilityMasterIds;
		}

		#endregion

		static GetWishesResponse()
		{
			TypeRepository.Register(typeof(GetWishesResponse), new ComplexTypeInfo(typeof(GetWishesResponse), new[]
			{
				new RecordFieldInfo(typeof(int[]), "world_ability_master_ids", 0, false),
			}, 1330036884, () => new GetWishesResponse(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.WorldAbilityMasterIds;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return default(Number);
		}

		/// <summary>
		/// Because this is a struct, calling Set through the interface changes a boxed copy, so the
		/// caller must read the result back from that same boxed object.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.WorldAbilityMasterIds = (int[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}

		#endregion
	}
}
