/*
 * Summarizes a valiant for display: its info record, its equipment slots and the equipment it
 * carries. Most IValiant members read through Info, so Info and its master repository must be in
 * place first. Slots are resolved lazily on the first GetSlots call. For the current user's own
 * valiant, each slot's equipment comes from the inventory repository; otherwise it comes from the
 * Equipments array carried with the outline. UserRelationship chooses between the two by comparing
 * the inventory repository's user id with Info.OwnerUserId, so the SyncRepository must also be set
 * before slots are read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 兵種の概要。
    /// </summary>
    public class ValiantOutline : IValiant, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Equipments の初期化
        /// </summary>
        private bool isEquipmentsInitialized;

        /// <summary>
        /// インベントリの参照
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// マスターの参照
        /// </summary>
        protected MasterRepository _masters;


        #region IValiant
		/// <summary>
		/// Resolved through Info on every read, which needs Info's master repository.
		/// </summary>
		public ValiantMaster Master => Info.ValiantMaster;
        public int Id => Info.Id;
        /// <summary>
        /// SoldierType
        /// </summary>
        public SoldierType SoldierType => Master.Type;
        public string Name => Info.DefaultName;
        public int Level => Info.Level;
		public int MasterId => Info.MasterId;
		/// <summary>
		/// Info itself serves as the template, so ImageId reflects the skin Info selects.
		/// </summary>
		public IValiantTemplate Template => Info;
		public int ImageId => Template.ImageId;
		#endregion


		/// <summary>
		/// Resolution runs once per instance: the flag is set before the loop and never cleared, so
		/// EquipmentSlots assigned later are returned without being resolved.
		/// </summary>
		private EquipmentSlot[] GetEquipments()
        {
            if (!isEquipmentsInitialized)
            {
                isEquipmentsInitialized = true;

                // seq is passed to Resolve as the slot's position.
                for (int seq = 0; seq < EquipmentSlots.Length; ++seq)
                {
                    var slot = EquipmentSlots[seq];
                    // Own valiants read their equipment from the inventory. Other valiants pick
                    // the first carried Equipment whose Id matches, or FirstOrDefault's default
                    // when none matches, before it is wrapped in a holder.
                    var equipment = this.UserRelationship == UserRelationship.Self
                        ? InventoryItemHolder.GetItemHolder(_inventories.Equipments, slot.EquipmentId)
                        : InventoryItemHolder.GetItemHolder(Equipments.FirstOrDefault(y => y.Id == slot.EquipmentId));
                        
                    // Each slot is given its index, this outline as owner, and its equipment
                    // holder.
                    slot.Resolve(seq, this, equipment);
                }
            }

            return EquipmentSlots;
        }

        /// <summary>
        /// 装備スロットを返す
        /// </summary>
        /// <param name="parts">取得対象の身体部位</param>
        /// <returns></returns>
        public IEnumerable<EquipmentSlot> GetSlots(BodyPart parts) => GetEquipments().Where(slot => (slot.Part & parts) != 0);

        /// <summary>
        /// 装備スロットを返す
        /// </summary>
        /// <returns></returns>
        public IEnumerable<EquipmentSlot> GetSlots() => GetEquipments();


        /// <summary>
        /// 自分の兵種か。相手の兵種か。それ以外か。
        /// </summary>
        public UserRelationship UserRelationship => _inventories.User.Item.Id == Info.OwnerUserId ? UserRelationship.Self : UserRelationship.Other;


        /// <summary>
        /// 情報
        /// </summary>
        public ValiantInfo Info { get; set; }


        /// <summary>
        /// 装備スロット
        /// </summary>
        public EquipmentSlot[] EquipmentSlots { get; set; }

        /// <summary>
        /// 装備品
        /// </summary>
        public Equipment[] Equipments { get; set; }


        /// <summary>
        /// The type registration uses this constructor as its factory.
        /// </summary>
        public ValiantOutline() { }

        public ValiantOutline(ValiantInfo info, EquipmentSlot[] equipmentSlots, Equipment[] equipments)
        {
            Info = info;
            EquipmentSlots = equipmentSlots;
            Equipments = equipments;
        }

        static ValiantOutline()
        {
            // None of the three fields is flagged numeric, which is why GetNumber and SetNumber
            // handle no index.
            TypeRepository.Register(typeof(ValiantOutline), new ComplexTypeInfo(typeof(ValiantOutline), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ValiantInfo),"info",0,false),
                new RecordFieldInfo(typeof(EquipmentSlot[]),"equipment_slots",1,false),
                new RecordFieldInfo(typeof(Equipment[]),"equipments",2,false),
            }
            , 66928306, () => new ValiantOutline()));
        }

        /// <summary>
        /// Indices outside 0 to 2 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Info;
                case 1:
                    return EquipmentSlots;
                case 2:
                    return Equipments;
            }
            return null;
        }
        /// <summary>
        /// Always returns default(Number), since no field is numeric.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }


        /// <summary>
        /// Each cast must match the registered array or record type; unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Info = (ValiantInfo)value;
                    break;
                case 1:
                    EquipmentSlots = (EquipmentSlot[])value;
                    break;
                case 2:
                    Equipments = (Equipment[])value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        #region IDependent

        /// <summary>
        /// The slots and the carried equipment receive the inventory repository; Info does not.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            EquipmentSlots?.SetRepository(repository);
            Equipments?.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Info and the carried Equipments receive the master repository, while EquipmentSlots get
        /// only the inventory repository from the other overload.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Info?.SetRepository(repository);
            Equipments?.SetRepository(repository);
        }
        #endregion
    }
}
