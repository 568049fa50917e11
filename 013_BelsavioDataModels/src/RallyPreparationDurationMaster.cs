/*
 * Carries an id and a duration in seconds and registers both as numeric fields, so each index
 * handled by the object accessors is also handled by the Number accessors. Identity is derived
 * from Id, and there is no repository to inject.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RallyPreparationDurationMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        public int Id { get; set; }
        /// <summary>
        /// The property is internal, but index 1 of the explicit Get, Set, GetNumber and SetNumber
        /// members still reaches it through the interfaces.
        /// </summary>
        internal int DurationSeconds { get; set; }

        public RallyPreparationDurationMaster()
        {
        }

        public RallyPreparationDurationMaster(int id, int durationSeconds)
        {
            Id = id;
            DurationSeconds = durationSeconds;
        }

        static RallyPreparationDurationMaster()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "duration_seconds", 1, true),
            };
            TypeRepository.Register(typeof(RallyPreparationDurationMaster), new ComplexTypeInfo(typeof(RallyPreparationDurationMaster), fields, 864222769, new Func<object>(() => new RallyPreparationDurationMaster()), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Any index other than 0 and 1 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return DurationSeconds;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)DurationSeconds;
                default: return default(Number);
            }
        }

        /// <summary>
        /// A null or non-int value throws on the unboxing cast; unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: DurationSeconds = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: DurationSeconds = (int)value; break;
            }
        }

        Identity IIdentifiable.Id
        {
            get { return IdentityExtensions.ToIdentity(Id); }
        }
    }
}
