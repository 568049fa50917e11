/*
 * Thumbnail model for one piece of equipment, or for an equipment slot. It carries the item, a
 * copied array of its enhancer slots, its status, its decoration level and an optional equip
 * check. The public constructors all route through the private one. They differ only in where the
 * enhancers come from (the item's own slots or an equipment slot's enhancers) and in how the
 * status is obtained (given directly, for a hero, or with no hero).
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Every public constructor ends up here. Copying with ToArray means that later changes to
        /// the source sequence do not affect this model.
        /// </summary>
        private EquipmentContentModel(
            DataModels.Equipment equipment,
            IEnumerable<EnhancerSlot> enhancers,
            DataModels.Equipment.EquipmentStatus equipmentStatus)
        {
            Equipment = equipment;
            // A null enhancer sequence becomes an empty array, so Enhancers is never null.
            Enhancers = enhancers != null ? enhancers.ToArray() : new EnhancerSlot[0];
            EquipmentStatus = equipmentStatus;
            // A missing decoration level is stored as 0.
            DecolationLevel = Equipment.EquipmentMaster.Info.DecorationLevel ?? 0;
        }

        /// <summary>
        /// Shows the item together with its own available enhancer slots.
        /// </summary>
        public EquipmentContentModel(
            DataModels.Equipment equipment,
            DataModels.Equipment.EquipmentStatus equipmentStatus)
            : this(equipment, equipment.AvailableEnhancerSlots, equipmentStatus)
        {
        }

        /// <summary>
        /// The status is computed for the hero's id when a hero is given, and without an id
        /// otherwise.
        /// </summary>
        public EquipmentContentModel(
            DataModels.Equipment equipment,
            IValiant valiant)
            : this(equipment, valiant != null ? equipment.GetStatus(valiant.Id) : equipment.GetStatus())
        {
            // CanEquip is only set when there is a hero. Without one it stays null, meaning no
            // hero to check against, which is different from false.
            if (valiant != null)
            {
                CanEquip = equipment.CanEquip(valiant);
            }
        }

        /// <summary>  
        ///装備+エンハンサを1枠として表現する
        ///主に現在装備のメッシュ表示を用途としている
        /// </summary>  
        internal EquipmentContentModel(
            DataModels.EquipmentSlot equipment,
            DataModels.Equipment.EquipmentStatus equipmentStatus)
            : this(equipment.Equipment != null ? equipment.Equipment.Item : null, equipment.Enhancers, equipmentStatus)
        {
        }

        public DataModels.Equipment Equipment { get; private set; }
        public EnhancerSlot[] Enhancers { get; private set; }
        public DataModels.Equipment.EquipmentStatus EquipmentStatus { get; private set; }

        /// <summary>
        /// CanUpgrade and IsUpgrading read the item on every access and are not captured at
        /// construction.
        /// </summary>
        public bool CanUpgrade { get { return Equipment.CanUpgrade; } }
        public bool IsUpgrading { get { return Equipment.IsUpgrading; } }
        public bool? CanEquip { get; private set; }

        public int DecolationLevel { get; private set; }

        /// <summary>
        /// Uses the item's own enhancer slots and its status for the current hero.
        /// </summary>
        public EquipmentContentModel(DataModels.Equipment equipment)
            : this(equipment, equipment.GetStatus())
        {
        }

        /// <summary>
        /// An occupied slot: its equipment with the slot's enhancers, and its status for the current hero.
        /// </summary>
        internal EquipmentContentModel(DataModels.EquipmentSlot equipment)
            : this(equipment, equipment.Equipment.Item.GetStatus())
        {
        }
    }
}
