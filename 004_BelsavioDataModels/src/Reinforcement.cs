/*
 * Abstract base for the two reinforcement records, received and sent, which share an id and a
 * soldier list. Its static constructor registers a merged base type that names both subclasses,
 * and New(disc) picks the concrete class from a ReinforcementType value. The subclasses list
 * IRecordAccessor and the IDependent interfaces again. Because of that, interface calls on an
 * instance reach the subclass methods, which handle these shared fields as indexes 0 and 1 and add
 * their own fields after them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using C = System.Collections.Generic.IEnumerable<Belsavio.DataModels.Soldier>;
using N = System.Nullable<int>;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Base of reinforcement.
    /// </summary>
    public abstract class Reinforcement :
        IRecordAccessor,
        IIdentifiable,
        IDependent<MasterRepository>,
        IDependent<SyncRepository>
    {
        /// <summary>
        /// The base answers default(ReinforcementType); each subclass overrides this with its own
        /// value, Received or Sent.
        /// </summary>
        public virtual ReinforcementType Discriminator
        {
            get { return default(ReinforcementType); }
        }

        /// <summary>
        /// Inner accessors.
        /// </summary>
        static Reinforcement()
        {
            var disc_type = typeof(Reinforcement);
            var sub_types = new[] {
                typeof(ReinforcementReceived),
                typeof(ReinforcementSent),
            }.AsEnumerable();

            TypeRepository.Register(
                disc_type,
                new MergedBaseTypeInfo(
                    typeof(Reinforcement),
                    new[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1)
                    },
                    -793017540,
                    sub_types,
                    null
                )
            );
        }

        /// <summary>
        /// Maps Received to ReinforcementReceived and Sent to ReinforcementSent. Any other value
        /// also yields a ReinforcementReceived, so the result is never null.
        /// </summary>
        public static Reinforcement New(ReinforcementType disc)
        {
            switch (disc)
            {
                case ReinforcementType.Received: return new ReinforcementReceived();
                case ReinforcementType.Sent: return new ReinforcementSent();
            }

            return new ReinforcementReceived();
        }

        private static Reinforcement New()
        {
            return null;
        }
        /// <summary>
        /// Covers only the shared indexes 0 and 1; an unknown index returns null.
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
        /// <summary>
        /// A null for index 0 throws on unboxing, and indexes other than 0 and 1 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Soldiers = (Soldier[])value; break;
            }
        }

    ///<summary>
    ///ID.
    ///</summary>
    [Identifier(IsStable = true)]
        public int Id { get; set; }
        public Soldier[] Soldiers { get; set; }

        Identity IIdentifiable.Id
        {
            get { return (Identity)this.Id; }
        }

        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public Reinforcement()
        {
        }

        /// <summary>
        /// A null soldiers sequence keeps Soldiers null; otherwise each Soldier is deep-cloned into
        /// a fresh array.
        /// </summary>
        public Reinforcement(int id, C soldiers)
        {
            Id = id;
            this.Soldiers = (soldiers == null) ? null : soldiers.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Chains to the constructor above, so the copy does not share Soldier objects with x.
        /// </summary>
        public Reinforcement(Reinforcement x) : this(x.Id, x.Soldiers)
        {
        }

        /// <summary>
        /// Stores the repository in the protected field, where subclasses can reach it, and passes
        /// it to the soldiers when Soldiers is set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
        }
    }
}
