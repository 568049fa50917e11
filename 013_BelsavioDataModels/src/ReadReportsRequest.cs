/*
 * Request naming the reports to read as an array of ReportId, registered as field 0 under ids. The
 * array is not numeric, so its flag is false and the number accessors have no cases: GetNumber
 * returns default and SetNumber ignores its input.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public struct ReadReportsRequest
		: 
		IRecordAccessor,
		IRecordNumberAccessor
	{
		public ReportId[] Ids { get; set; }

		public ReadReportsRequest(ReportId[] ids)
		{
			this.Ids = ids;
		}

		static ReadReportsRequest()
		{
			TypeRepository.Register(typeof(ReadReportsRequest), new ComplexTypeInfo(
				typeof(ReadReportsRequest),
				new[]
				{
					new RecordFieldInfo(typeof(ReportId[]), "ids", 0, false)
				},
				-825890107,
				() => new ReadReportsRequest(),
				null
			));
		}

		/// <summary>
		/// Any index other than 0 returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Ids;
				default: return null;
			}
		}

		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default: return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Ids = (ReportId[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			}
		}
	}
}
