/*
 * Records a sent reinforcement: the inherited id and soldiers, plus the position it was sent from
 * and its destination info. The static constructor registers four fields, the base's two at 0 and
 * 1 and position and destination_info at 2 and 3, with New as the factory. The class lists
 * IRecordAccessor and the IDependent interfaces again, so interface calls use the methods here.
 * Those methods cover all four indexes and pass repositories to the soldiers and the destination
 * info.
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
    /// Reinforce sent model.
    /// </summary>
    public class ReinforcementSent : Reinforcement, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Fixed at Sent, the value that Reinforcement.New maps to this class.
        /// </summary>
        public override ReinforcementType Discriminator
        {
            get { return ReinforcementType.Sent; }
        }

        /// <summary>
        /// Inner accessors.
        /// </summary>
        static ReinforcementSent()
        {
            TypeRepository.Register(
                typeof(ReinforcementSent),
                new MergedChildTypeInfo(
                    typeof(ReinforcementSent),
                    new[] {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1),
                        new RecordFieldInfo(typeof(PositionIndex), "position", 2),
                        new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 3)
                    },
                    -677596418,
                    new Func<object>(New),
                    2,
                    null
                )
            );
        }

        private static ReinforcementSent New()
        {
            return new ReinforcementSent();
        }
        /// <summary>
        /// Returns values in registration order; an unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Soldiers;
                case 2: return this.Position;
                case 3: return this.DestinationInfo;
                default: return null;
            }
        }
        /// <summary>
        /// Indexes follow the registration: 2 is Position and 3 is DestinationInfo. Anything beyond
        /// 3 is ignored, and a null for index 0 throws on unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.Soldiers = (Soldier[])value; break;
                case 2: this.Position = (PositionIndex)value; break;
                case 3: this.DestinationInfo = (FieldDestinationInfo)value; break;
            }
        }

        /// <summary>
        /// Position sent from.
        /// </summary>
        public PositionIndex Position { get; set; }
        /// <summary>
        /// Destination info.
        /// </summary>
        public FieldDestinationInfo DestinationInfo { get; set; }

        public ReinforcementSent()
        {
        }

        /// <summary>
        /// Soldiers and DestinationInfo are deep-cloned, while Position is assigned as given. A
        /// null destinationInfo leaves DestinationInfo null.
        /// </summary>
        public ReinforcementSent(int id, C soldiers, PositionIndex position, FieldDestinationInfo destinationInfo)
        {
            Id = id;
            this.Soldiers = (soldiers == null) ? null : soldiers.Select(a => a.DeepClone()).ToArray();
            Position = position;
            if (destinationInfo != null) this.DestinationInfo = destinationInfo.DeepClone();
        }

        /// <summary>
        /// Chains to the full constructor, so cloning follows the same rules; passing null for x
        /// throws NullReferenceException.
        /// </summary>
        public ReinforcementSent(ReinforcementSent x) : this(x.Id, x.Soldiers, x.Position, x.DestinationInfo)
        {
        }

        /// <summary>
        /// Position receives no repository; only the soldiers and a non-null DestinationInfo are
        /// given the master repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (this.DestinationInfo != null) this.DestinationInfo.SetRepository(repository);
        }
        /// <summary>
        /// Does the same as the master version, but for the sync repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (this.DestinationInfo != null) this.DestinationInfo.SetRepository(repository);
        }
    }
}
