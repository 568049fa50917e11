/*
 * Holds a serialized snapshot of one parameter's value, its hourly increase and decrease, and an
 * optional capacity, and projects it over an elapsed time without changing the snapshot.
 * GetCurrent and GetRecoveryTime both use the net rate from GetHourlyIncrement. The explicit
 * interface members expose Code as the index and identity and Value as the long value.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RecoverableValue : IIndexedValue, IIdentifiable
    {
        long IIndexedValue.Index => Code.Value;
        long IIndexedValue.LongValue => Value;

        public RecoverableValue(
            ParameterCode pc,
            int current,
            int hourlyIncrement,
            int capacity)
            : this(pc, current, hourlyIncrement, null, capacity)
        {
        }

         public long GetCurrent(TimeSpan elapsed)
        {
            // The cast truncates toward zero, so fractional gains are dropped.
            var increased = (long)GetIncreasedCurrent(elapsed);

            // A net loss returns the projection floored at 0, with no capacity check; Value 10,
            // rate -4 and 3 hours give -2, which is returned as 0.
            if (Value > increased) return increased < 0 ? 0 : increased;
            if (Capacity != null)
            {
                // When the stored value is already above capacity, no recovery happens and the
                // stored value is kept.
                if (Value > Capacity.Value) return Value;
                // Value 90, rate 10, 2 hours and capacity 100 project 110, and 100 is returned.
                if (increased > Capacity.Value) return Capacity.Value;
            }

            return increased;
        }

        /// <summary>
        /// A null rate counts as 0, so the net rate can be negative.
        /// </summary>
        public int GetHourlyIncrement() => (HourlyIncrement ?? 0) - (HourlyDecrement ?? 0);

        private double GetIncreasedCurrent(TimeSpan elapsed)
        {
            double addEnergy = GetHourlyIncrement() * elapsed.TotalHours;

            return addEnergy + Value;
        }

        public TimeSpan GetRecoveryTime(TimeSpan elapsed)
        {
            if (Capacity == null || Value >= Capacity) return TimeSpan.Zero;

            //現在値が上限値を超えている場合増加値に負数が使われることがあるので回復時間は0
            if (GetHourlyIncrement() == 0) return TimeSpan.Zero;

            // Capacity 100, Value 70, rate 10 and 1 hour elapsed give 3 - 1 = 2 hours.
            var hours = ((double)Capacity.Value - (double)Value)/GetHourlyIncrement() - elapsed.TotalHours;

            //既に増加経過時間の方が結果より大きければ0
            if (hours < 0) return TimeSpan.Zero;

            //Maxは認めない
            //もしmax=+∞で楽観ロックで更新していて現在store値>max+∞だったらtimespanがオーバーフローする
            if (hours > TimeSpan.MaxValue.TotalHours) hours = TimeSpan.MaxValue.TotalHours-1;

            return TimeSpan.FromHours(hours);
        }

        [ClientSerialize]
        public ParameterCode Code { get; set; }
        [ClientSerialize]
        public long Value { get; set; }
        [ClientSerialize]
        public int? HourlyIncrement { get; set; }
        [ClientSerialize]
        public int? HourlyDecrement { get; set; }
        [ClientSerialize]
        public int? Capacity { get; set; }

        public RecoverableValue()
        {
        }
        public RecoverableValue(ParameterCode code, long value, int? hourlyIncrement, int? hourlyDecrement, int? capacity)
        {
            Code = code;
            Value = value;
            HourlyIncrement = hourlyIncrement;
            HourlyDecrement = hourlyDecrement;
            Capacity = capacity;
        }

        Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Code.Value);
    }
}
