/*
 * Carries a single int Id as field 0 of a request record registered with TypeRepository. Id can be
 * read and written by index either as an object or as a Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GoBackCrystalCastleReinforcementRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public int Id { get; set; }

		#endregion

		#region Constructors

		public GoBackCrystalCastleReinforcementRequest(
			int id)
		{
			this.Id = id;
		}

		#endregion

		/// <summary>
		/// Runs once before the type's first use. The factory gives a struct with Id 0.
		/// </summary>
		static GoBackCrystalCastleReinforcementRequest()
		{
			TypeRepository.Register(typeof(GoBackCrystalCastleReinforcementRequest), new ComplexTypeInfo(typeof(GoBackCrystalCastleReinforcementRequest), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
			}, 2135479966, () => new GoBackCrystalCastleReinforcementRequest(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Id;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (Number)this.Id;
			}
			return default(Number);
		}

		/// <summary>
		/// Unboxing needs a boxed int, and any index but 0 is ignored. Because this is a struct,
		/// the write reaches only the boxed copy the interface call was made on.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value; break;
			}
		}

		#endregion
	}
}
