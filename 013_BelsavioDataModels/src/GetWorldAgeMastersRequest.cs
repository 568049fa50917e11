/*
 * Wraps one GetMastersOption as field 0 of a record registered with TypeRepository. Its factory
 * returns the default struct for callers to fill through Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetWorldAgeMastersRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public GetMastersOption Option { get; set; }

		#endregion

		#region Constructors

		public GetWorldAgeMastersRequest(
			GetMastersOption option)
		{
			this.Option = option;
		}

		#endregion

		static GetWorldAgeMastersRequest()
		{
			TypeRepository.Register(typeof(GetWorldAgeMastersRequest), new ComplexTypeInfo(typeof(GetWorldAgeMastersRequest), new[]
			{
				new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false),
			}, -830785466, () => new GetWorldAgeMastersRequest(), null));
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
		/// Option has no numeric form here, so every index returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return default(Number);
		}

		/// <summary>
		/// Indexes other than 0 are silently ignored, leaving the option unchanged.
		/// </summary>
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
