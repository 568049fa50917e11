using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="IAbilityLearner" /> に加えて研究開始に必要な<see cref="RequiredRepository" />を持つオブジェクトを識別します。
    /// </summary>
    public interface IResearchAbilityLearner : IAbilityLearner
    {
        /// <summary>
        /// 研究開始に必要な材料のリポジトリを返します。
        /// </summary>
        RequiredRepository RequiredRepository
        {
            // Materials that must be held before the research can start.
            get;
        }

        /// <summary>
        /// 開始しようとしている建物の <see cref="BuildingOutline" /> を返します。
        /// </summary>
        BuildingOutline GetBuilding();
    }
}
