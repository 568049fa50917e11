/*
 * Gallery entry for a single piece of equipment, picked out by MasterId, sharing the GalleryMaster
 * fields. Its field schema, index-based accessors and repository hookup match the enhancer entry.
 * The difference is GetDummyEquipment, which reads the equipment master to decide how many empty
 * enhancer slots the sample Equipment gets.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GalleryMasterEquipment : GalleryMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Record

        public int MasterId { get; set; }

        #endregion


        #region Constructor

        public GalleryMasterEquipment() { }

        public GalleryMasterEquipment(
            int id,
            int number,
            string hint,
            bool? hideIfNotAquired,
            int masterId)
        {
            Id = id;
            Number = number;
            Hint = hint;
            HideIfNotAquired = hideIfNotAquired;
            MasterId = masterId;
        }

        #endregion


        #region TypeInfo

        static GalleryMasterEquipment()
        {
            // Same five fields and indexes as the accessors below; the flag is true for every
            // field except hint, matching the cases GetNumber and SetNumber cover.
            TypeRepository.Register(typeof(GalleryMasterEquipment), new MergedChildTypeInfo(typeof(GalleryMasterEquipment), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "number", 1, true),
                new RecordFieldInfo(typeof(string), "hint", 2, false),
                new RecordFieldInfo(typeof(bool?), "hide_if_not_aquired", 3, true),
                new RecordFieldInfo(typeof(int), "master_id", 4, true)
            }, 1035490556, () => new GalleryMasterEquipment(), 2, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 2: return Hint;
                case 3: return HideIfNotAquired;
                case 4: return MasterId;
            }
            return null;
        }

        /// <summary>
        /// Hint (index 2) and any unknown index return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 3: return HideIfNotAquired;
                case 4: return MasterId;
            }
            return default(Number);
        }

        /// <summary>
        /// Values are unboxed with the exact registered type, so a null for indexes 0, 1 or 4
        /// throws. Index 3 accepts null because it is bool?.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Number = (int)value; break;
                case 2: Hint = (string)value; break;
                case 3: HideIfNotAquired = (bool?)value; break;
                case 4: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 1: Number = value; break;
                case 3: HideIfNotAquired = value; break;
                case 4: MasterId = value; break;
            }
        }
        #endregion


        #region Dependency
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion

        /// <summary>
        /// Resolved through MasterRepository each time it is read; the slot count used by
        /// GetDummyEquipment comes from here.
        /// </summary>
        public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(MasterId);

        public Equipment GetDummyEquipment(int grade)
        {
            // One distinct EnhancerSlot per slot in the master: EnhancerSlot 3 gives three
            // separate new instances. A count of 0 gives an empty array, and a negative count
            // makes Enumerable.Range throw.
            var enhancerSlots = Enumerable.Range(0, this.EquipmentMaster.EnhancerSlot)
                .Select(_ => new EnhancerSlot())
                .ToArray();
            // The sample Equipment gets 0 as its first argument, this entry's MasterId, the grade,
            // the empty slots and null. It is then given the repository held in _masters.
            return new Equipment(0, this.MasterId, grade, enhancerSlots, null)
                .With(_masters);
        }

        public override GalleryMasterType Discriminator => GalleryMasterType.Equipment;
    }
}
