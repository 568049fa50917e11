namespace Belsavio.DataModels
{
    /// <summary>
    /// マスター <see cref="EquipmentMaster" /> と装備の等級を制作するジョブを識別します。
    /// </summary>
    public interface IJobCraftEquipment
    {
        /// <summary>
        /// 製造する装備
        /// </summary>
        EquipmentMaster CraftingEquipmentMaster
        {
            // Master and grade together identify what is crafted; the master alone does not fix
            // the grade.
            get;
        }

        /// <summary>
        /// 製造する装備の等級
        /// </summary>
        int CraftingEquipmentGrade
        {
            // Read together with CraftingEquipmentMaster; the grade is held apart from the master.
            get;
        }
    }
}
