using WelneLio.Inventories;
using System.Collections.Generic;
using UniRx;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 英傑を識別します。
    /// </summary>
    public interface IValiant
    {
        /// <summary>
        /// ID を返します。
        /// </summary>
        int Id
        {
            get;
        }

        /// <summary>
        /// <see cref="ValiantMaster" /> を返します。
        /// </summary>
        ValiantMaster Master
        {
            get;
        }

        /// <summary>
        /// <see cref="ValiantMaster" /> の ID を返します。
        /// </summary>
        int MasterId
        {
            // Same id as Master, offered without loading the master.
            get;
        }

        /// <summary>
        /// <see cref="ValiantTemplate" /> を返します。
        /// </summary>
        ValiantTemplate Template
        {
            get;
        }

        /// <summary>
        /// 英傑に紐付けられた兵科の種類を返します。
        /// </summary>
        SoldierType SoldierType
        {
            get;
        }

        /// <summary>
        /// 画像 ID を返します。
        /// </summary>
        int ImageId
        {
            get;
        }

        /// <summary>
        /// 名前を返します。
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// レベルを返します。
        /// </summary>
        int Level
        {
            get;
        }

        /// <summary>
        /// Slots for one body part; the overload without arguments returns all slots.
        /// </summary>
        IEnumerable<EquipmentSlot> GetSlots(BodyPart parts);

        IEnumerable<EquipmentSlot> GetSlots();

        UserRelationship UserRelationship
        {
            get;
        }

        ValiantInfo Info
        {
            get;
        }
    }
}
