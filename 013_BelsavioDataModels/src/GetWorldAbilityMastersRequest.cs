/*
 * Wraps one GetMastersOption as field 0 of a registered record. The static constructor gives
 * TypeRepository the field table and a factory that returns the default struct.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetWorldAbilityMastersRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public GetMastersOption Option { get; set; }

		#endregion

		#region Constructors

		public GetWorldAbilityMastersRequest(
			GetMastersOption option)
		{
			this.Option = option;
		}

		#endregion

		static GetWorldAbilityMastersRequest()
		{
			TypeRepository.Register(typeof(GetWorldAbilityMastersRequest), new ComplexTypeInfo(typeof(GetWorldAbilityMastersRequest), new[]
			{
				new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
			}, 1644270761, () => new GetWorldAbilityMastersRequest(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Option;
			}
			return null;
		}

		/// <summary>
		/// The option field is registered with a false flag and has no numeric path, so every index
		/// returns default(Number) and SetNumber below ignores its input.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Option = (GetMastersOption)value; break;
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
