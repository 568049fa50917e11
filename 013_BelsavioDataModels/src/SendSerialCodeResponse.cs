/*
 * Returns the badge changes caused by a serial code as a single SyncDifference of Badge, not an
 * array. The field moves through the indexed Get and Set at slot 0, has no numeric slots, and is
 * offered to sync handling through Items.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SendSerialCodeResponse :
		IRecordAccessor,
		IRecordNumberAccessor,
		ISyncDifferenceResponse
	{
		public SyncDifference<Badge> Badges { get; set; }
		public SendSerialCodeResponse(SyncDifference<Badge> badges)
		{
			Badges = badges;
		}
		static SendSerialCodeResponse()
		{
			TypeRepository.Register(typeof(SendSerialCodeResponse), new ComplexTypeInfo(typeof(SendSerialCodeResponse), new[] {
				new RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 0),
			}, -184712395, () => default(SendSerialCodeResponse)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return Badges;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			case 0: Badges = (SyncDifference<Badge>)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			}
		}
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields one item keyed by the property name Badges, not the wire name badges, or
				// an empty sequence when Badges is null.
				if (Badges != null) { yield return new SyncDifferenceItem(nameof(Badges), Badges); }
			}
		}
	}
}
