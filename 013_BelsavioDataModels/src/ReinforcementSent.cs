/*
 * Implements the sent kind of reinforcement, which adds a PositionIndex at index 2 and a
 * FieldDestinationInfo at index 3 to the base id and soldiers. It registers this four-field layout
 * as a child type with a parameterless factory. It re-implements the accessor and dependency
 * interfaces so calls through them land here. Position also travels as a Number through its int
 * form, and repository injection reaches both the soldiers and the destination info.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 派遣した援軍
    /// </summary>
    public class ReinforcementSent : Reinforcement, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// 識別子
        /// </summary>
        public override ReinforcementType Discriminator => ReinforcementType.Sent;

        /// <summary>
        /// ポジション
        /// </summary>
        public PositionIndex Position { get; set; }

        /// <summary>
        /// 援軍先の情報
        /// </summary>
        public FieldDestinationInfo DestinationInfo { get; set; }

        public ReinforcementSent() { }

        public ReinforcementSent(int id, Soldier[] soldiers, PositionIndex position, FieldDestinationInfo destinationInfo)
        {
            this.Id = id;
            this.Soldiers = soldiers;
            this.Position = position;
            this.DestinationInfo = destinationInfo;
        }

        static ReinforcementSent()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(ReinforcementSent),
                new MergedChildTypeInfo(typeof(ReinforcementSent), new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1, false),
                    new RecordFieldInfo(typeof(PositionIndex), "position", 2, true),
                    new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 3, false),
                }, -1747084727, () => new ReinforcementSent(), 2, null)
            );
        }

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
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (GeneratedCommon.Serialization.Number)this.Id;
                // Position is converted to int first, so its Number is that integer. For example,
                // a position converting to 4 is sent as Number 4.
                case 2: return (GeneratedCommon.Serialization.Number)(int)this.Position;
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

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
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                // The Number is narrowed to int and then converted to PositionIndex. Set(2, ...)
                // instead expects an object that is already a PositionIndex.
                case 2: this.Position = (PositionIndex)((int)value); break;
            }
        }

        /// <summary>
        /// The repository is stored even when Soldiers and DestinationInfo are null, and only the
        /// non-null children receive it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
            if (this.DestinationInfo != null) this.DestinationInfo.SetRepository(repository);
        }
        /// <summary>
        /// Mirrors the sync overload for the master repository, which subclass code can then read
        /// through the base's MasterRepository property.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.Soldiers != null) this.Soldiers.SetRepository(repository);
            if (this.DestinationInfo != null) this.DestinationInfo.SetRepository(repository);
        }
    }
}
