/*
 * Presents a valiant's summary and its equipment slots. The name, level, soldier type and image
 * are all derived from Info, and the slots are resolved using the repositories set through
 * SetRepository. Slots are resolved once, on the first GetSlots call. For a valiant owned by the
 * user held in the sync repository, each slot's item comes from the synced inventory; otherwise it
 * comes from the Equipments array carried in the record. Later GetSlots calls return the same
 * already-resolved array.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Belsavio.DataModels.Internal;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantOutline : IValiant, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// This flag is set when slot resolution begins and is never cleared. If EquipmentSlots is
        /// replaced later, through Set or the property, GetSlots returns the new slots unresolved.
        /// </summary>
        bool isEquipmentsInitialized = false;
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// These members all read through Info, so Info and its master repository must be set
        /// before any of them is used.
        /// </summary>
        public ValiantMaster Master => Info.ValiantMaster;
        public int Id => Info.Id;
        public SoldierType SoldierType => Master.Type;
        public string Name => Info.GetTemplateMaster(Info.TemplateId).Template.DefaultName;
        public int Level => Info.Level;
        public int MasterId => Info.MasterId;
        public ValiantTemplate Template => Info.TemplateMaster.Template;
        public int ImageId => Template.ImageId;

        /// <summary>
        /// The flag is set before the loop, so later calls skip resolution even if a lookup throws
        /// partway through. Each slot is resolved with its array position, this outline and the
        /// item whose id matches slot.EquipmentId. For another user's valiant, FirstOrDefault
        /// yields null when no Equipment has that id. A null EquipmentSlots makes the Length check
        /// throw.
        /// </summary>
        private EquipmentSlot[] GetEquipments()
        {
            if (!isEquipmentsInitialized)
            {
                isEquipmentsInitialized = true;

                for (int i = 0; i < EquipmentSlots.Length; i++)
                {
                    var slot = EquipmentSlots[i];
                    var equipment = UserRelationship == UserRelationship.Self
                        ? _inventories.Equipments.GetItemHolder(slot.EquipmentId)
                        : Equipments.FirstOrDefault(y => y.Id == slot.EquipmentId).GetItemHolder();
                    slot.Resolve(i, this, equipment);
                }
            }
            return this.EquipmentSlots;
        }

        /// <summary>
        /// A slot matches when its Part shares any flag bit with parts. Passing two parts combined
        /// with | therefore selects slots of either part.
        /// </summary>
        public IEnumerable<EquipmentSlot> GetSlots(BodyPart parts) => GetEquipments().Where(slot => (slot.Part & parts) != 0);
        public IEnumerable<EquipmentSlot> GetSlots() => GetEquipments();

        /// <summary>
        /// The result is Self only when the user held in the sync repository has the same id as
        /// Info.OwnerUserId; any other owner is Another.
        /// </summary>
        public UserRelationship UserRelationship => _inventories.User.Item.Id == Info.OwnerUserId ? UserRelationship.Self : UserRelationship.Another;

        public ValiantInfo Info { get; set; }
        public EquipmentSlot[] EquipmentSlots { get; set; }
        public Equipment[] Equipments { get; set; }

        public ValiantOutline()
        {
        }

        /// <summary>
        /// Non-null inputs are passed through DeepClone, and a null input leaves its property null.
        /// </summary>
        public ValiantOutline(ValiantInfo info, IEnumerable<EquipmentSlot> equipmentSlots, IEnumerable<Equipment> equipments)
        {
            if (info != null) Info = info.DeepClone();
            if (equipmentSlots != null) EquipmentSlots = equipmentSlots.Select(a => a.DeepClone()).ToArray();
            if (equipments != null) Equipments = equipments.Select(a => a.DeepClone()).ToArray();
        }

        public ValiantOutline(ValiantOutline x)
            : this(x.Info, x.EquipmentSlots, x.Equipments)
        {
        }

        static ValiantOutline()
        {
            TypeRepository.Register(typeof(ValiantOutline), new ComplexTypeInfo(typeof(ValiantOutline), new[]
            {
                new RecordFieldInfo(typeof(ValiantInfo), "info", 0),
                new RecordFieldInfo(typeof(EquipmentSlot[]), "equipment_slots", 1),
                new RecordFieldInfo(typeof(Equipment[]), "equipments", 2),
            }, -2127859467, New, null));
        }

        private static ValiantOutline New() => new ValiantOutline();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Info;
                case 1: return EquipmentSlots;
                case 2: return Equipments;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Info = (ValiantInfo)value; break;
                case 1: EquipmentSlots = (EquipmentSlot[])value; break;
                case 2: Equipments = (Equipment[])value; break;
            }
        }

        /// <summary>
        /// Equipments receive both repositories, Info receives only the master repository, and
        /// EquipmentSlots receive only the sync repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Info != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Info, repository);
            if (Equipments != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<Equipment, MasterRepository>(Equipments, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (EquipmentSlots != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<EquipmentSlot, SyncRepository>(EquipmentSlots, repository);
            if (Equipments != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<Equipment, SyncRepository>(Equipments, repository);
        }
    }
}
