/*
 * Holds a record that pairs an id with a duration in seconds and registers both fields, as indices
 * 0 and 1, so a reflection layer can create, read and fill it by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Enums;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RallyPreparationDurationMaster : IRecordAccessor, IIdentifiable
    {
        public int Id { get; set; }
        /// <summary>
        /// Although internal, it stays readable and writable through index 1 of the IRecordAccessor
        /// Get and Set, which are reachable through the interface.
        /// </summary>
        internal int DurationSeconds { get; set; }

        public RallyPreparationDurationMaster()
        {
        }

        public RallyPreparationDurationMaster(RallyPreparationDurationMaster x) : this(x.Id, x.DurationSeconds)
        {
        }

        public RallyPreparationDurationMaster(int id, int durationSeconds)
        {
            this.Id = id;
            this.DurationSeconds = durationSeconds;
        }

        static RallyPreparationDurationMaster()
        {
            TypeRepository.Register(typeof(RallyPreparationDurationMaster), new ComplexTypeInfo(typeof(RallyPreparationDurationMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "duration_seconds", 1),
            }, -837525751, New, null));
        }

        private static RallyPreparationDurationMaster New() => new RallyPreparationDurationMaster();


        /// <summary>
        /// Indices other than 0 and 1 fall through the switch and return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.DurationSeconds;
            }
            return null;
        }

        /// <summary>
        /// Both casts unbox to int, so null or a boxed value of another numeric type throws instead
        /// of converting.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.DurationSeconds = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)this.Id;
    }
}
