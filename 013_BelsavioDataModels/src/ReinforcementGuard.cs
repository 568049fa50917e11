/*
 * Implements the guard kind of reinforcement, which adds no fields beyond the base id and
 * soldiers. It registers as a child type with its own field list and factory. It also
 * re-implements the accessor and dependency interfaces, so calls through them reach these methods
 * instead of the base's.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 防衛している援軍
    /// </summary>
    public class ReinforcementGuard : Reinforcement, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override ReinforcementType Discriminator => ReinforcementType.Guard;

        public ReinforcementGuard() { }

        public ReinforcementGuard(int id, Soldier[] soldiers)
        {
            this.Id = id;
            this.Soldiers = soldiers;
        }

        static ReinforcementGuard()
        {
            // The field list repeats the base's two fields at the same indexes, and these
            // accessors use exactly those indexes.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(ReinforcementGuard),
                new MergedChildTypeInfo(typeof(ReinforcementGuard), new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1, false),
                }, 1743463842, () => new ReinforcementGuard(), 3, null)
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Soldiers;
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // Only the int id has a numeric form. Index 1 and every other index give the
                // default Number.
                case 0: return (GeneratedCommon.Serialization.Number)this.Id;
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Soldiers = (Soldier[])value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
            }
        }

        /// <summary>
        /// This must set the protected base field itself, because with the interface re-listed the
        /// base implementation is not reached through this interface.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
        }
    }
}
