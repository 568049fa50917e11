/*
 * Defines the abstract base of a polymorphic record whose concrete kind is chosen by a
 * ReinforcementType discriminator. New maps a discriminator to an empty subclass instance, which a
 * serializer then fills by index through Get, Set and the number accessors. The static constructor
 * registers the shared id and soldiers fields together with the three subclass types. Repositories
 * handed in through the IDependent methods are kept in protected fields and passed on to the
 * soldiers array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 援軍
    /// </summary>
    public abstract class Reinforcement : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// These fields are assigned only by the SetRepository methods here and in subclasses, and
        /// they stay null until injection.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// 識別子
        /// </summary>
        public virtual ReinforcementType Discriminator => default(ReinforcementType);

        /// <summary>
        /// 援軍ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 所属兵士
        /// </summary>
        public Soldier[] Soldiers { get; set; }

        public Reinforcement() { }

        public Reinforcement(int id, Soldier[] soldiers)
        {
            this.Id = id;
            this.Soldiers = soldiers;
        }

        /// <summary>
        /// Any discriminator other than Received, Sent or Guard falls back to an empty
        /// ReinforcementReceived instead of throwing.
        /// </summary>
        public static Reinforcement New(ReinforcementType disc)
        {
            switch (disc)
            {
                case ReinforcementType.Received:
                    return new ReinforcementReceived();
                case ReinforcementType.Sent:
                    return new ReinforcementSent();
                case ReinforcementType.Guard:
                    return new ReinforcementGuard();
                default:
                    return new ReinforcementReceived();
            }
        }

        static Reinforcement()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(Reinforcement),
                new MergedBaseTypeInfo(typeof(Reinforcement), new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1, false),
                }, -1385030155, new[]
                {
                    typeof(ReinforcementReceived), 
                    typeof(ReinforcementSent), 
                    typeof(ReinforcementGuard), 
                }, null)
            );
        }

        /// <summary>
        /// Subclasses re-list this interface, so calls through it on a subclass instance reach the
        /// subclass's own Get rather than this one. A new base field therefore needs a case in each
        /// subclass as well.
        /// </summary>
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

        #region IIdentifiable

        /// <summary>
        /// The numeric id is converted on every read, so changing Id changes the identity reported
        /// through IIdentifiable.
        /// </summary>
        WelneLio.Inventories.Identity IIdentifiable.Id => this.Id.ToIdentity();
        #endregion

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Null Soldiers is skipped, but the repository is still stored for later use by
            // subclasses.
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
        }
        protected MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
        }
    }
}
