namespace Belsavio.DataModels
{
  /// <summary>
  /// 錬成する装備を持つ作業のインターフェイス。
  /// </summary>
  public interface IJobCraftEquipment
  {
    /// <summary>
    /// 錬成対象の装備を取得する。
    /// </summary>
    EquipmentMaster CraftingEquipmentMaster
    {
      // Master data of the equipment being crafted.
      get;
    }
    /// <summary>
    /// 錬成対象の装備のグレードを取得する。
    /// </summary>
    int CraftingEquipmentGrade
    {
      // Grade kept separately because the equipment master does not fix the grade.
      get;
    }
  }

}
