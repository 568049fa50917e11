/*
 * Adds the crystal castle domination timer to a war event. It holds an optional absolute finish
 * date, an optional fixed count of remaining seconds, and the full timer length in seconds.
 * GetRemainderDominatingTimer turns these into the time left, preferring the live finish date.
 * CrystalCastleActual reads this event's start and end dates and DominatingTimerSeconds to bound
 * the castle's phases.
 */
namespace Belsavio.DataModels
{
	using System;
	using System.Runtime.Serialization;

	using GeneratedCommon.Reflection;

	[DataContract, GeneratedCommon.Record]
	public class WarEventCrystalCastleDomination : WarEvent, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		/// <summary>
		/// Prefers the live finish date, counting down against server time and floored at zero: a
		/// finish of 18:00 read at 17:50 gives 10 minutes. Without a finish date it returns
		/// RemainingDominatingTimerSeconds as a fixed span, so 300 gives 5 minutes that do not tick
		/// down. It returns null when neither is set. The sync repository must be set for the first
		/// branch.
		/// </summary>
		public TimeSpan? GetRemainderDominatingTimer()
		{
			if (this.DominatingFinishDate != null)
			{
				var remainder = this.DominatingFinishDate.Value - this._inventories.Time.CurrentServerTime;

				return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
			}
			else if (this.RemainingDominatingTimerSeconds != null)
			{
				return TimeSpan.FromSeconds(this.RemainingDominatingTimerSeconds.Value);
			}
			else
			{
				return null;
			}
		}

		public override WarEventType Discriminator { get { return WarEventType.CrystalCastleDomination; } }

		[DataMember(Order = 0), GeneratedCommon.RecordField(0)]
		public DateTimeOffset? DominatingFinishDate { get; set; }

		[DataMember(Order = 1), GeneratedCommon.RecordField(1)]
		public int? RemainingDominatingTimerSeconds { get; set; }

		/// <summary>
		/// Full timer length. CrystalCastleActual subtracts it from its domination finish date to
		/// get the phase start.
		/// </summary>
		[DataMember(Order = 2), GeneratedCommon.RecordField(2)]
		public int DominatingTimerSeconds { get; set; }

		public WarEventCrystalCastleDomination()
		{
		}

		/// <summary>
		/// Fills the inherited event fields as well as the three domination fields, in the same
		/// order as the field table.
		/// </summary>
		public WarEventCrystalCastleDomination(int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId, DateTimeOffset? dominatingFinishDate, int? remainingDominatingTimerSeconds, int dominatingTimerSeconds)
		{
			this.Id = id;
			this.StartDate = startDate;
			this.EndDate = endDate;
			this.IsVisible = isVisible;
			this.Description = description;
			this.FieldBgmName = fieldBgmName;
			this.ImageId = imageId;
			this.DominatingFinishDate = dominatingFinishDate;
			this.RemainingDominatingTimerSeconds = remainingDominatingTimerSeconds;
			this.DominatingTimerSeconds = dominatingTimerSeconds;
		}

		public WarEventCrystalCastleDomination(WarEventCrystalCastleDomination x)
			: this(x.Id, x.StartDate, x.EndDate, x.IsVisible, x.Description, x.FieldBgmName, x.ImageId, x.DominatingFinishDate, x.RemainingDominatingTimerSeconds, x.DominatingTimerSeconds)
		{
		}

		static WarEventCrystalCastleDomination()
		{
			// Indexes 0–6 cover the base war event fields and 7–9 the domination fields. Get and
			// Set use the same numbering.
			var fields = new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2),
				new RecordFieldInfo(typeof(bool), "is_visible", 3),
				new RecordFieldInfo(typeof(string), "description", 4),
				new RecordFieldInfo(typeof(string), "field_bgm_name", 5),
				new RecordFieldInfo(typeof(int), "image_id", 6),
				new RecordFieldInfo(typeof(DateTimeOffset?), "dominating_finish_date", 7),
				new RecordFieldInfo(typeof(int?), "remaining_dominating_timer_seconds", 8),
				new RecordFieldInfo(typeof(int), "dominating_timer_seconds", 9),
			};

			TypeRepository.Register(typeof(WarEventCrystalCastleDomination), new MergedChildTypeInfo(typeof(WarEventCrystalCastleDomination), fields, 277216980, New, 2, null));
		}

		static WarEventCrystalCastleDomination New()
		{
			return new WarEventCrystalCastleDomination();
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.StartDate;
				case 2: return this.EndDate;
				case 3: return this.IsVisible;
				case 4: return this.Description;
				case 5: return this.FieldBgmName;
				case 6: return this.ImageId;
				case 7: return this.DominatingFinishDate;
				case 8: return this.RemainingDominatingTimerSeconds;
				case 9: return this.DominatingTimerSeconds;
				default: return null;
			}
		}

		/// <summary>
		/// Unknown indexes are ignored. Null for a non-nullable field such as Id or
		/// DominatingTimerSeconds throws on the unboxing cast.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.StartDate = (DateTimeOffset)value; break;
				case 2: this.EndDate = (DateTimeOffset)value; break;
				case 3: this.IsVisible = (bool)value; break;
				case 4: this.Description = (string)value; break;
				case 5: this.FieldBgmName = (string)value; break;
				case 6: this.ImageId = (int)value; break;
				case 7: this.DominatingFinishDate = (DateTimeOffset?)value; break;
				case 8: this.RemainingDominatingTimerSeconds = (int?)value; break;
				case 9: this.DominatingTimerSeconds = (int)value; break;
			}
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
	}
}
