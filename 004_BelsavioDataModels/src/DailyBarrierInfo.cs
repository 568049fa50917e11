/*
 * Holds a user's daily barrier setting, an on/off flag plus a start time, as a registered record.
 * It derives timing values from the boost masters reached through an injected SyncRepository.
 * Record code uses the static constructor's field table and the IRecordAccessor indexer.
 * SetRepository must run before any master-backed property is read.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
	/// <summary>
	/// 防衛施設くくりの時間帯の情報を定義するクラスです。
	/// </summary>
	public class DailyBarrierInfo :IRecordAccessor, IDependent<SyncRepository> {
		/// <summary>
		/// Null until SetRepository assigns it; every master-backed and time property dereferences
		/// it.
		/// </summary>
		protected SyncRepository _inventories;
		private SmallMasterBoost SmallMasterBoost { get {return _inventories.Masters.SmallMasterBoost;} }
		/// <summary>
		/// 現在時刻を取得します。
		/// </summary>
		public DateTimeOffset CurrentServerTime { get { return _inventories.Time.CurrentServerTime; } }

		/// <summary>
		/// 防衛施設くくりの時間帯設定間隔を取得します。
		/// </summary>
		public int DailyBarrierEffectSeconds {
			get {
				// Yields 0 when no barrier consumable master is configured or its value master is
				// of a kind other than Value. The cast below therefore only runs on a matching
				// discriminator.
				if (SmallMasterBoost.DailyBarrierConsumableMaster == null || SmallMasterBoost.DailyBarrierConsumableMaster.ValueMaster.Discriminator != ConsumableValueMasterBoostType.Value) return 0;
				var value = (ConsumableValueMasterBoost)SmallMasterBoost.DailyBarrierConsumableMaster.ValueMaster;
				return value.EffectSeconds;
			}
		}

		/// <summary>
		/// 防衛施設くくりの時間帯設定間隔を取得します。
		/// </summary>
		public int DailyBarrierChangeIntervalSeconds { get { return SmallMasterBoost.DailyBarrierChangeIntervalSeconds; } }
		/// <summary>
		/// 変更可能な残り時間の取扱いの外部パラメータを取得します。
		/// </summary>
		public int DailyBarrierShortestDueSeconds { get { return SmallMasterBoost.DailyBarrierShortestDueSeconds; } }

		/// <summary>
		/// 指定された開始要求時間帯から、終了時間を導きます。
		/// </summary>
		/// <param name="start">開始希望時間帯。</param>
		/// <returns>終了時間帯の値。</returns>
		public TimeOfDay GetEndTime(TimeOfDay start) {
			var startTime = new TimeSpan(start.Hour, start.Minute, start.Second);
			// Wraps past midnight because TimeSpan.Hours drops whole days. A 22:00:00 start with
			// 14400 effect seconds becomes 26 hours and returns 02:00:00. With 0 effect seconds
			// the end equals the start.
			var endTime = startTime.Add(TimeSpan.FromSeconds(DailyBarrierEffectSeconds));
			return new TimeOfDay(endTime.Hours, endTime.Minutes, endTime.Seconds);
		}
		/// <summary>
		/// 防衛施設くくりの時間帯設定を利用するかどうかを表す値を取得または設定します。
		/// </summary>
		public bool IsEnabled { get; set; }
		/// <summary>
		/// 防衛施設くくりの設定された時間帯の開始時刻を取得または設定します。
		/// </summary>
		public TimeOfDay StartTime { get; set; }
		public DailyBarrierInfo() { }
		/// <summary>
		/// A null start time skips DeepClone and leaves StartTime null.
		/// </summary>
		public DailyBarrierInfo(bool isEnabled, TimeOfDay startTime) { this.IsEnabled = isEnabled; if (startTime != null) this.StartTime = startTime.DeepClone( ); }
		public DailyBarrierInfo(DailyBarrierInfo x) : this(x.IsEnabled, x.StartTime) { }
		static DailyBarrierInfo() { TypeRepository.Register(typeof(DailyBarrierInfo), new ComplexTypeInfo(typeof(DailyBarrierInfo), new[] { new RecordFieldInfo(typeof(bool), "is_enabled", 0), new RecordFieldInfo(typeof(TimeOfDay), "start_time", 1) }, -177124183, New)); } 
		private static DailyBarrierInfo New() { return new DailyBarrierInfo(); } 
		/// <summary>
		/// Indices 0 and 1 follow the is_enabled and start_time entries registered in the static
		/// constructor. Other indices read as null and are ignored on Set.
		/// </summary>
		object IRecordAccessor.Get(int index) { switch (index) { case 0: return this.IsEnabled; case 1: return this.StartTime; } return null; } 
		void IRecordAccessor.Set(int index, object value) { switch (index) { case 0: this.IsEnabled = (bool)value; break; case 1: this.StartTime = (TimeOfDay)value; break; } } 
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) { _inventories = repository; }
	}
}
