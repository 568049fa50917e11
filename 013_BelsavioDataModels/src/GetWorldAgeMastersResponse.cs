/*
 * Carries an array of WorldAgeMaster records as field 0 of a record type registered with
 * TypeRepository. Unlike the other master responses, it implements no IDependent, so no repository
 * is handed to these records from here. Get and Set expose the array by index, and the number
 * accessors cover nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct GetWorldAgeMastersResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		#region Properties

		public Belsavio.DataModels.WorldAgeMaster[] Masters { get; set; }

		#endregion

		#region Constructors

		public GetWorldAgeMastersResponse(
			Belsavio.DataModels.WorldAgeMaster[] masters)
		{
			this.Masters = masters;
		}

		#endregion

		static GetWorldAgeMastersResponse()
		{
			TypeRepository.Register(typeof(GetWorldAgeMastersResponse), new ComplexTypeInfo(typeof(GetWorldAgeMastersResponse), new[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.WorldAgeMaster[]), "masters", 0, false),
			}, -1282024905, () => new GetWorldAgeMastersResponse(), null));
		}

		#region IRecordPropertyAccessor

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Masters;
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
		/// Replaces the array reference. On a boxed struct the change lands in the box, not in the
		/// caller's original copy.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Masters = (Belsavio.DataModels.WorldAgeMaster[])value; break;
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
