/*
 * Response to reading reports, carrying one sync difference of badges at index 0 under the wire
 * name badges. Unlike the ranking and login bonus responses, it implements no IDependent, so no
 * repository is passed to its field.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public struct ReadReportsResponse
		: 
		IRecordAccessor,
		IRecordNumberAccessor,
		ISyncDifferenceResponse
	{
		public SyncDifference<Badge> Badges { get; set; }

		public ReadReportsResponse(SyncDifference<Badge> badges)
		{
			this.Badges = badges;
		}

		static ReadReportsResponse()
		{
			TypeRepository.Register(typeof(ReadReportsResponse), new ComplexTypeInfo(
				typeof(ReadReportsResponse),
				new[]
				{
					new RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 0, false)
				},
				-1783407877,
				() => new ReadReportsResponse(),
				null
			));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Badges;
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
				case 0: this.Badges = (SyncDifference<Badge>)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// Yields a single item named Badges when the field is set and nothing when it is null, so
		/// a response without badge changes gives an empty sequence.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.Badges != null)
				{
					yield return new SyncDifferenceItem("Badges", this.Badges);
				}
			}
		}
	}
}
