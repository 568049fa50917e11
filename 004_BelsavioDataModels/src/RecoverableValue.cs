/*
 * Models values that change at an hourly rate toward an optional capacity. RecoverableGainedValue
 * reads current value, rate, capacity and recovery time live from an ICurrentRepository for one
 * code. RecoverableValue stores a snapshot and projects it forward by elapsed time.
 * RecoverableValueSet keeps such snapshots with the server time they were taken and measures
 * elapsed time through a SyncRepository. That repository must be set through IDependent before
 * ElapsedTimeSpan is read.
 */
using System;
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class RecoverableGainedValue
	{
		private ParameterCode _code;

		private ICurrentRepository _repository;

		internal RecoverableGainedValue(ICurrentRepository repository, ParameterCode code)
		{
			_code = code;
			_repository = repository;
		}

		public Int64 Current { get { return _repository.GetCurrentIncrement(_code); } }

		public int HourlyIncrement { get { return _repository.GetHourlyIncrement(_code); } }

		/// <summary>
		/// 限界値。
		/// </summary>
		public Int32 Capacity {get { return _repository.GetCapacity(_code); }}

		/// <summary>
		/// 最大値まで回復するための時間。
		/// </summary>
		public TimeSpan RecoveryTime { get {return _repository.GetRecoveryTime(_code); } }

		public bool IsFull
		{
			// Also counts as full when Current is above Capacity.
			get { return this.Current >= this.Capacity; }
		}
	}

	public class RecoverableValue : IIndexedValue, IRecordAccessor, WelneLio.Inventories.IIdentifiable
	{
		#region IIndexedValue

		long IIndexedValue.Index { get { return Code.Value; } }

		long IIndexedValue.LongValue { get { return Value; } }

		#endregion

		public RecoverableValue(ParameterCode pc, int current, int hourlyIncrement, int capacity)
			: this(pc, current, hourlyIncrement, null, capacity) { }

		/// <summary>
		/// Moves Value forward by the net hourly rate over the elapsed hours. A falling result is
		/// floored at 0 but never capped. A rising result stays at Value when Value already exceeds
		/// Capacity, and otherwise stops at Capacity. With Value 50, Capacity 70 and 3 hours, a
		/// rate of 10 gives 80, capped to 70. A rate of -30 gives -40, floored to 0.
		/// </summary>
		public long GetCurrent(TimeSpan elapsed)
		{
			// The cast drops the fractional part, so 50.9 becomes 50.
			var current = (long)GetIncreasedCurrent(elapsed);
			// This branch is taken only when the value fell; an unchanged value goes on to the
			// capacity checks.
			if (Value > current)
				return current < 0L ? 0L : current;
			if (Capacity.HasValue)
			{
				if (Value > Capacity.Value)
					return Value;
				if (current > Capacity.Value)
					return Capacity.Value;
			}
			return current;
		}

		/// <summary>
		/// A missing increment or decrement counts as 0, so 12 and 2 give 10.
		/// </summary>
		public int GetHourlyIncrement() { return (HourlyIncrement ?? 0) - (HourlyDecrement ?? 0); }

		double GetIncreasedCurrent(TimeSpan elapsed)
		{
			var increase = GetHourlyIncrement() * elapsed.TotalHours;
			return increase + Value;
		}

		/// <summary>
		/// Hours needed to get from Value to Capacity at the net rate, minus the hours already
		/// elapsed. The result is zero with no capacity, at or above capacity, with a zero rate, or
		/// once time has run out. Capacity 100, Value 40 and rate 20 give 3 hours, or 2 hours after
		/// 1 hour has elapsed. A negative rate gives negative hours, and so zero.
		/// </summary>
		public TimeSpan GetRecoveryTime(TimeSpan elapsed)
		{
			if (!Capacity.HasValue || Value >= Capacity.Value)
				return TimeSpan.Zero;
			var hourly = GetHourlyIncrement();
			if (hourly == 0)
				return TimeSpan.Zero;
			var hours = ((double)Capacity.Value - Value) / hourly - elapsed.TotalHours;
			if (hours < 0.0)
				return TimeSpan.Zero;
			// Keeps the value below TimeSpan's range so FromHours does not throw; a gap of 1e9 at
			// rate 1 would exceed it.
			if (hours > TimeSpan.MaxValue.TotalHours)
				hours = TimeSpan.MaxValue.TotalHours - 1.0;
			return TimeSpan.FromHours(hours);
		}

		public ParameterCode Code { get; set; }
		public long Value { get; set; }
		public int? HourlyIncrement { get; set; }
		public int? HourlyDecrement { get; set; }
		/// <summary>
		/// Null means there is no cap.
		/// </summary>
		public int? Capacity { get; set; }

		public RecoverableValue() { }

		public RecoverableValue(ParameterCode code, long value, int? hourlyIncrement, int? hourlyDecrement, int? capacity)
		{
			Code = code;
			Value = value;
			HourlyIncrement = hourlyIncrement;
			HourlyDecrement = hourlyDecrement;
			Capacity = capacity;
		}

		public RecoverableValue(RecoverableValue x) : this(x.Code, x.Value, x.HourlyIncrement, x.HourlyDecrement, x.Capacity) { }

		#region Reflection

		static RecoverableValue()
		{
			TypeRepository.Register(typeof(RecoverableValue), new ComplexTypeInfo(
				typeof(RecoverableValue),
				new[]
				{
					new RecordFieldInfo(typeof(ParameterCode), "code", 0),
					new RecordFieldInfo(typeof(long), "value", 1),
					new RecordFieldInfo(typeof(int?), "hourly_increment", 2),
					new RecordFieldInfo(typeof(int?), "hourly_decrement", 3),
					new RecordFieldInfo(typeof(int?), "capacity", 4),
				},
				-1674683772,
				New, null
			));
		}

		static RecoverableValue New() { return new RecoverableValue(); }

		/// <summary>
		/// Positions 0 to 4 follow the order registered above. Unknown positions read as null, and
		/// Set ignores them.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Code;
				case 1: return Value;
				case 2: return HourlyIncrement;
				case 3: return HourlyDecrement;
				case 4: return Capacity;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Code = (ParameterCode)value; break;
				case 1: Value = (long)value; break;
				// The nullable cast unboxes either a boxed int or null.
				case 2: HourlyIncrement = (int?)value; break;
				case 3: HourlyDecrement = (int?)value; break;
				case 4: Capacity = (int?)value; break;
			}
		}

		#endregion

		#region IIdentifiable

		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return new WelneLio.Inventories.Identity((object)Code); } }

		#endregion
	}

	public class RecoverableValueSet : IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		public const long MaxResourceValue = 999999999999L;

		protected SyncRepository _inventories;

		/// <summary>
		/// 同期した時の前回のサーバー時間との差。
		/// </summary>
		public TimeSpan ElapsedTimeSpan { get { return _inventories.Time.CurrentServerTime - ServerTime; } }

		/// <summary>
		/// Throws InvalidOperationException when no item has the code, and throws when Items is
		/// null.
		/// </summary>
		public RecoverableValue GetItem(ParameterCode code) { return Items.First(x => x.Code == code); }

		public DateTimeOffset ServerTime { get; set; }
		public RecoverableValue[] Items { get; set; }

		public RecoverableValueSet() { }

		public RecoverableValueSet(DateTimeOffset serverTime, System.Collections.Generic.IEnumerable<RecoverableValue> items)
		{
			ServerTime = serverTime;
			if (items != null)
				Items = items.Select(x => x.DeepClone()).ToArray();
		}

		/// <summary>
		/// The repository is not copied, so it must be set again on the new set.
		/// </summary>
		public RecoverableValueSet(RecoverableValueSet x) : this(x.ServerTime, x.Items) { }

		#region Reflection

		static RecoverableValueSet()
		{
			TypeRepository.Register(typeof(RecoverableValueSet), new ComplexTypeInfo(
				typeof(RecoverableValueSet),
				new[]
				{
					new RecordFieldInfo(typeof(DateTimeOffset), "server_time", 0),
					new RecordFieldInfo(typeof(RecoverableValue[]), "items", 1),
				},
				721408614,
				New, null
			));
		}

		static RecoverableValueSet New() { return new RecoverableValueSet(); }

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return ServerTime;
				case 1: return Items;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: ServerTime = (DateTimeOffset)value; break;
				case 1: Items = (RecoverableValue[])value; break;
			}
		}

		#endregion

		#region IDependent<SyncRepository>

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) { _inventories = repository; }

		#endregion
	}
}
