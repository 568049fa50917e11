/*
 * Holds the header display state for one resource type and recomputes it from an
 * ICurrentRepository when UpdateCurrent is called. That method reads the current amount, capacity
 * and hourly change for the type. It formats the amount and unit, then picks a status and an icon
 * name. Every property write goes through SetProperty with a cached PropertyChangedEventArgs, so
 * the header view bound to this object is told which field changed.
 */
using System.ComponentModel;
using GeneratedCommon;
using GeneratedCommon.Data;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common.Header
{
	public class HeaderResourceContentModel : GeneratedCommon.Data.BindableBase
	{
        /// <summary>
        /// Each args instance is created once and reused on every set, so no new args object is
        /// allocated per property change.
        /// </summary>
        private static readonly PropertyChangedEventArgs CurrentProperty = new PropertyChangedEventArgs("Current");
        private static readonly PropertyChangedEventArgs UnitProperty = new PropertyChangedEventArgs("Unit");
        private static readonly PropertyChangedEventArgs StatusProperty = new PropertyChangedEventArgs("Status");
        private static readonly PropertyChangedEventArgs IconNameProperty = new PropertyChangedEventArgs("IconName");
        
        public enum ResourceStatus
        {
            Normal,
            Negative,
            Overflow,
        }
        
        /// <summary>
        /// The backing fields are grouped in one struct so each property can hand its field to
        /// SetProperty by ref.
        /// </summary>
        private struct NotifyRecord
        {
            public string Current;
            public string Unit;
            public ResourceStatus Status;
            public string IconName;
        }

	    private NotifyRecord _value;
        private ICurrentRepository _current;
		
        public HeaderResourceContentModel(ICurrentRepository current, ResourceType type)
        {
            _current = current;
            Type = type;
        }
        
        public string Current
        {
            get { return _value.Current; }
            set { SetProperty(ref _value.Current, value, CurrentProperty); }
        }
        
        public string Unit
        {
            get { return _value.Unit; }
            set { SetProperty(ref _value.Unit, value, UnitProperty); }
        }

        public ResourceStatus Status
        {
            get { return _value.Status; }
            set { SetProperty(ref _value.Status, value, StatusProperty); }
        }

        public string IconName
        {
            get { return _value.IconName; }
            set { SetProperty(ref _value.IconName, value, IconNameProperty); }
        }
		
		public ResourceType Type { get; private set; }

        /// <summary>
        /// Reads the amount and capacity, fills Current (one decimal place) and Unit, and then
        /// derives Status and IconName from the hourly figures.
        /// </summary>
        internal void UpdateCurrent()
        {
            var current = _current.GetCurrentIncrement((ParameterCode)Type);
            var capacity = _current.GetCapacity(Type);

            Current = current.FormatValue(1);
            Unit = current.FormatUnit();

            var hourlyValue = _current.GetRecoverableValue(new ParameterCode(Type));
            // A missing decrement counts as 0, while a missing increment is left null so it can
            // block the Negative case below.
            var hourlyDecrement = hourlyValue.HourlyDecrement ?? 0;
            var hasHourlyIncrement = hourlyValue.HourlyIncrement;

            // Negative needs an increment value and a larger decrement; for example, decrement 50
            // against increment 30 gives Negative, but a null increment never does.
            var isNegative = hasHourlyIncrement.HasValue && hourlyDecrement > hasHourlyIncrement.Value;
            if (isNegative)
            {
                Status = ResourceStatus.Negative;
            }
            else
            {
                // Negative takes precedence, so Overflow is only reachable when the net hourly
                // change is not negative; reaching capacity exactly (current equal to capacity)
                // already counts as Overflow.
                if (current >= capacity)
                    Status = ResourceStatus.Overflow;
                else
                    Status = ResourceStatus.Normal;
            }

            // The Minus icon variation is chosen under exactly the same condition that set Status
            // to Negative, so icon and status always agree.
            if (isNegative)
                IconName = ParameterIcon.FormatIconName(hourlyValue.Code, ParameterIcon.IconVariation.Minus);
            else
                IconName = ParameterIcon.FormatIconName(hourlyValue.Code);
        }
	}
}
