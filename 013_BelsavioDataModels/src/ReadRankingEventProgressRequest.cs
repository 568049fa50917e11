/*
 * Request to read ranking-event progress, holding an event id, an optional milestone index and a
 * flag for reading the ranking. All three fields are registered with the flag true. Each has a
 * case in both the object accessors and the number accessors, and every switch uses the same
 * indexes 0, 1 and 2 as the registration.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public struct ReadRankingEventProgressRequest
		: 
		IRecordAccessor,
		IRecordNumberAccessor
	{
		public int Id { get; set; }
		public int? MilestoneIndex { get; set; }
		public bool ReadRanking { get; set; }

		public ReadRankingEventProgressRequest(int id, int? milestoneIndex, bool readRanking)
		{
			this.Id = id;
			this.MilestoneIndex = milestoneIndex;
			this.ReadRanking = readRanking;
		}

		static ReadRankingEventProgressRequest()
		{
			TypeRepository.Register(typeof(ReadRankingEventProgressRequest), new ComplexTypeInfo(
				typeof(ReadRankingEventProgressRequest),
				new[]
				{
					new RecordFieldInfo(typeof(int), "id", 0, true),
					new RecordFieldInfo(typeof(int?), "milestone_index", 1, true),
					new RecordFieldInfo(typeof(bool), "read_ranking", 2, true)
				},
				1947141195,
				() => new ReadRankingEventProgressRequest(),
				null
			));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.MilestoneIndex;
				case 2: return this.ReadRanking;
				default: return null;
			}
		}

		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)this.Id;
				case 1: return (GeneratedCommon.Serialization.Number)this.MilestoneIndex;
				case 2: return (GeneratedCommon.Serialization.Number)this.ReadRanking;
				default: return default;
			}
		}

		/// <summary>
		/// Setting index 0 or 2 to null fails when unboxing, while index 1 accepts null because the
		/// field is nullable.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.MilestoneIndex = (int?)value; break;
				case 2: this.ReadRanking = (bool)value; break;
			}
		}

		/// <summary>
		/// Converts the Number through its explicit conversions to int, int? or bool. Indexes
		/// outside 0 to 2 are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.MilestoneIndex = (System.Nullable<int>)value; break;
				case 2: this.ReadRanking = (bool)value; break;
			}
		}
	}
}
