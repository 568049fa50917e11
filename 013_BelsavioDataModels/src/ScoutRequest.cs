/*
 * Carries one destination, a PositionIndex registered as field destination at index 0 and flagged
 * true, so it is reachable both as an object through Get and Set and as a Number through GetNumber
 * and SetNumber. It implements no IDependent interface, so it takes no repository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 斥候要求
    /// </summary>
    public class ScoutRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public PositionIndex Destination { get; set; }

        public ScoutRequest()
        {
        }

        public ScoutRequest(PositionIndex destination)
        {
            this.Destination = destination;
        }

        static ScoutRequest()
        {
            TypeRepository.Register(typeof(ScoutRequest), new ComplexTypeInfo(typeof(ScoutRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(PositionIndex), "destination", 0, true) }, 590510246, () => new ScoutRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@Destination;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Passes the value through int, PositionIndex to int to Number here and the reverse in
        /// SetNumber, so the two conversions must stay paired.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)(int)this.@Destination;
                default:
                    return default;
            }
        }

        /// <summary>
        /// A value of another type throws InvalidCastException, and any index but 0 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.@Destination = (PositionIndex)value;
                    break;
            }
        }

        /// <summary>
        /// Like Set, this ignores any index but 0.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.@Destination = (PositionIndex)(int)value;
                    break;
            }
        }
    }
}
