/*
 * Response carrying a sync difference of a plain int under read_valiant_level at index 0. The
 * difference wraps an int, but the field itself is registered with the flag false. GetNumber and
 * SetNumber therefore have no cases, and the value moves only through Get and Set as an object.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public struct ReadValiantLevelUpSummaryResponse
		: 
		IRecordAccessor,
		IRecordNumberAccessor,
		ISyncDifferenceResponse
	{
		public SyncDifference<int> ReadValiantLevel { get; set; }

		public ReadValiantLevelUpSummaryResponse(SyncDifference<int> readValiantLevel)
		{
			this.ReadValiantLevel = readValiantLevel;
		}

		static ReadValiantLevelUpSummaryResponse()
		{
			TypeRepository.Register(typeof(ReadValiantLevelUpSummaryResponse), new ComplexTypeInfo(
				typeof(ReadValiantLevelUpSummaryResponse),
				new[]
				{
					new RecordFieldInfo(typeof(SyncDifference<int>), "read_valiant_level", 0, false)
				},
				-1754222473,
				() => new ReadValiantLevelUpSummaryResponse(),
				null
			));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.ReadValiantLevel;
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

		/// <summary>
		/// A value that is not a SyncDifference&lt;int&gt; throws InvalidCastException, and unknown
		/// indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.ReadValiantLevel = (SyncDifference<int>)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// The null check skips an unset field, so the sequence stays empty until Set or the
		/// constructor supplies a value.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.ReadValiantLevel != null)
				{
					yield return new SyncDifferenceItem("ReadValiantLevel", this.ReadValiantLevel);
				}
			}
		}
	}
}
