/*
 * Shared state for all city summary pages. It wraps the game model, hands out page models that
 * each hold a reference back to this instance, and builds view models from the game's soldier,
 * city and repository data when pages initialize. SoldierPageMode is the one piece of mutable
 * state: the navigator sets it before opening the soldier page, and
 * CreateCitySummarySoldierViewModel reads it.
 */
namespace Belsavio.Pages.CitySummary
{
    using Belsavio.DataModels;
    using Belsavio.Models;

    public class CitySummaryGroupModel
    {
        private readonly GameModel _game;

        public CitySummaryGroupModel(GameModel game)
        {
            _game = game;
        }

        /// <summary>
        /// Each call returns a new page model. Pages reach shared state only through the group
        /// model it holds.
        /// </summary>
        public CitySummaryPageModel GetCitySummary()
        {
            return new CitySummaryPageModel(this);
        }

        public CitySummarySoldierPageModel GetCitySummarySoldier()
        {
            return new CitySummarySoldierPageModel(this);
        }

        public CitySummaryResourcePageModel GetCitySummaryResource()
        {
            return new CitySummaryResourcePageModel(this);
        }

        public CitySummaryBuildingPageModel GetCitySummaryBuilding()
        {
            return new CitySummaryBuildingPageModel(this);
        }

        public CitySummaryExpeditionPageModel GetCitySummaryExpedition()
        {
            return new CitySummaryExpeditionPageModel(this);
        }

        private SoldierModel SoldierModel
        {
            get { return _game.Soldier; }
        }

        private CityModel CityModel
        {
            get { return _game.City; }
        }

        /// <summary>
        /// Read through the game repository on every access, so callers get whatever ability object
        /// the repository currently holds.
        /// </summary>
        public CityAbility CityAbility
        {
            get { return _game.Repository.CityAbility; }
        }

        private ICurrentRepository CurrentRepository
        {
            get { return _game.Repository.Current; }
        }

        /// <summary>
        /// Must be set before CreateCitySummarySoldierViewModel runs. Otherwise the soldier view
        /// model gets the enum's default value.
        /// </summary>
        public SoldierPageMode SoldierPageMode { get; set; }

        /// <summary>
        /// Builds a new view model on every call, so each page initialization sees current game
        /// data.
        /// </summary>
        public CitySummaryViewModel CreateCitySummaryViewModel()
        {
            return new CitySummaryViewModel(SoldierModel, CityAbility, CurrentRepository);
        }

        public CitySummarySoldierViewModel CreateCitySummarySoldierViewModel()
        {
            return new CitySummarySoldierViewModel(CurrentRepository, SoldierModel, CityAbility, SoldierPageMode);
        }

        internal CitySummaryResourceViewModel CreateCitySummaryResourceViewModel()
        {
            return new CitySummaryResourceViewModel(CurrentRepository, CityModel, CityAbility);
        }

        internal CitySummaryBuildingViewModel CreateCitySummaryBuildingViewModel()
        {
            return new CitySummaryBuildingViewModel(CityModel);
        }

        public CitySummaryEconomyViewModel CreateCitySummaryEconomyViewModel()
        {
            return new CitySummaryEconomyViewModel(CityAbility);
        }
    }
}
