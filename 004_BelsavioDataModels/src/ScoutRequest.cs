/*
 * Carries a single PositionIndex destination, registered with TypeRepository as field
 * "destination" at index 0 and read or written by that index through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class ScoutRequest
    {
        public PositionIndex Destination { get; set; }
    }
    public partial class ScoutRequest : IRecordAccessor
    {
        public ScoutRequest()
        {
        }

        public ScoutRequest(PositionIndex destination)
        {
            Destination = destination;
        }

        /// <summary>
        /// Copies Destination as it stands, with no DeepClone step.
        /// </summary>
        public ScoutRequest(ScoutRequest x) : this(x.Destination)
        {
        }

        /// <summary>
        /// Runs once before first use of the type. Index 0 here must match the case in Get and Set.
        /// </summary>
        static ScoutRequest()
        {
            TypeRepository.Register(typeof(ScoutRequest), new ComplexTypeInfo(
                typeof(ScoutRequest), new[] {
                new RecordFieldInfo(typeof(PositionIndex), "destination", 0)
                }, 1571782937, New, null));
        }

        private static ScoutRequest New() => new ScoutRequest();

        /// <summary>
        /// Any index other than 0 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Destination;
                default:
                    return default;
            }
        }

        /// <summary>
        /// Any index other than 0 is ignored, and a value that cannot be cast to PositionIndex
        /// throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Destination = (PositionIndex)value;
                    break;
            }
        }
    }
}
