/*
 * Request body holding the troop skin master id to apply, registered for index-based
 * serialization. Its one int field sits at index 0 and can be read or written both as a boxed
 * object and as a Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	public struct ChangeTroopsSkinRequest : GeneratedCommon.Reflection.IRecordAccessor
		, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int TroopsSkinMasterId { get; set; }

		static ChangeTroopsSkinRequest()
		{
			// The true flag marks troops_skin_master_id as numeric, which is why GetNumber and
			// SetNumber also handle index 0.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(ChangeTroopsSkinRequest), new ComplexTypeInfo(typeof(ChangeTroopsSkinRequest),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
					new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "troops_skin_master_id", 0, true) },
				-1093091030, () => new ChangeTroopsSkinRequest(), null));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="global::Belsavio.DataModels.ChangeTroopsSkinRequest"/> struct.
		/// </summary>
		/// <param name="troopsSkinMasterId">Troops skin master I.</param>
		public ChangeTroopsSkinRequest(int troopsSkinMasterId)
		{
			TroopsSkinMasterId = troopsSkinMasterId;
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return TroopsSkinMasterId;

				default:
					return null;
			}
		}

		Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return TroopsSkinMasterId;

				default:
					return default(Number);
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					// Unboxing demands a boxed int, so a null or a different boxed numeric type
					// throws here.
					TroopsSkinMasterId = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			// Indices other than 0 are ignored, so a write to an unknown field does nothing.
			switch(index)
			{
				case 0:
					TroopsSkinMasterId = (int)value;
					break;
			}
		}
	}
}
