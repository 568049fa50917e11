/*
 * Builds the city summary's six content models in the constructor from a soldier model, the city
 * ability and the current repository. The point model uses only the repository. The economy and
 * expedition models use only the ability. The resources model uses the repository and ability, and
 * both soldier models use the soldier model and ability. The setters are private, so the screen's
 * set of child models stays fixed for the life of this instance.
 */
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;

using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryViewModel
    {
        public CitySummaryViewModel(SoldierModel model, CityAbility ability, ICurrentRepository currentRepository)
        {
            this.PointContentModel = new CitySummaryPointContentModel(currentRepository);
            this.SoldierContentModel = new CitySummarySoldierContentModel(model, ability);
            this.DefenseSoldierContentModel = new CitySummaryDefenseSoldierContentModel(model, ability);
            this.CityContentModel = new CitySummaryEconomyContentModel(ability);
            this.ResourcesContentModel = new CitySummaryResourcesContentModel(currentRepository,ability);
            // All six models are created eagerly, even if the view only shows some of them.
            this.ExpeditionContentModel = new CitySummaryExpeditionContentModel (ability);
        }

        /// <summary>
        /// ポイントコンテンツモデル
        /// </summary>
        public CitySummaryPointContentModel PointContentModel
        {
            get; private set;
        }

        /// <summary>
        /// 兵員コンテンツモデル
        /// </summary>
        public CitySummarySoldierContentModel SoldierContentModel
        {
            get; private set;
        }

        /// <summary>
        /// 兵員コンテンツモデル
        /// </summary>
        public CitySummaryDefenseSoldierContentModel DefenseSoldierContentModel
        {
            get; private set;
        }

        /// <summary>
        /// 都市コンテンツモデル
        /// </summary>
        public CitySummaryEconomyContentModel CityContentModel
        {
            get; private set;
        }

        /// <summary>
        /// 資源コンテンツモデル
        /// </summary>
        public CitySummaryResourcesContentModel ResourcesContentModel
        {
            get; private set;
        }

        /// <summary>
        /// 探索コンテンツモデル
        /// </summary>
        public CitySummaryExpeditionContentModel ExpeditionContentModel
        {
            get; private set;
        }
    }
}
