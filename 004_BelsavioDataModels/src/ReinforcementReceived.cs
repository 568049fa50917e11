/*
 * Records a received reinforcement: the inherited id and soldiers plus a UserOutline. Its static
 * constructor registers three fields, repeating the base's id and soldiers at 0 and 1 and adding
 * user_outline at 2, with New as the factory. The class lists IRecordAccessor and both IDependent
 * interfaces again, so interface calls on an instance use the methods here instead of the base's.
 * These methods must therefore handle the inherited fields as well.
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
    /// Received reinforce.
    /// </summary>
    public class ReinforcementReceived : Reinforcement, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Fixed at Received, the value that Reinforcement.New maps to this class.
        /// </summary>
        public override ReinforcementType Discriminator
        {
            get { return ReinforcementType.Received; }
        }

        /// <summary>
        /// Inner accessors.
        /// </summary>
        static ReinforcementReceived()
        {
            TypeRepository.Register(
                typeof(ReinforcementReceived),
                new MergedChildTypeInfo(
                    typeof(ReinforcementReceived),
                    new[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1),
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 2)
                    },
                    -461383297,
                    new Func<object>(New),
                    1,
                    null
                )
            );
        }

        private static ReinforcementReceived New()
        {
            return new ReinforcementReceived();
        }
        /// <summary>
        /// Repeats the base cases 0 and 1 before adding UserOutline at 2; an unknown index returns
        /// null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Soldiers;
                case 2: return this.UserOutline;
                default: return null;
            }
        }
        /// <summary>
        /// Index 2 accepts null. A null for index 0 throws on unboxing, and indexes above 2 are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Soldiers = (Soldier[])value; break;
                case 2: this.UserOutline = (UserOutline)value; break;
            }
        }

        public UserOutline UserOutline { get; set; }

        public ReinforcementReceived()
        {
        }

        /// <summary>
        /// Soldiers and the user outline are both deep-cloned. A null userOutline leaves
        /// UserOutline at its default of null.
        /// </summary>
        public ReinforcementReceived(int id, C soldiers, UserOutline userOutline)
        {
            Id = id;
            this.Soldiers = (soldiers == null) ? null : soldiers.Select(a => a.DeepClone()).ToArray();
            if (userOutline != null) this.UserOutline = userOutline.DeepClone();
        }

        /// <summary>
        /// Goes through the full constructor, so the copy holds its own clones of the soldiers and
        /// the outline.
        /// </summary>
        public ReinforcementReceived(ReinforcementReceived x) : this(x.Id, x.Soldiers, x.UserOutline)
        {
        }

        /// <summary>
        /// Hands the repository to the soldiers and to UserOutline, skipping whichever is null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }
        /// <summary>
        /// Same steps for the sync repository, which is stored in the inherited _inventories field.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
        }
    }
}
