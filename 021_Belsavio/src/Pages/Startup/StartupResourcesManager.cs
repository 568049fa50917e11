/*
 * Gathers the resource infos to download at each startup stage and picks the dramas those stages
 * play. When ResourceModel has no resource infos, every resource getter returns null rather than a
 * list. Dramas are chosen by building trigger-condition providers keyed on ValiantTemplate and
 * asking a drama master which entry matches. GetGameResources joins the startup resources with
 * tutorial resources and deduplicates them.
 */
namespace Belsavio.Pages.Startup
{
    using System.Collections.Generic;
    using System.Linq;
    using GeneratedCommon;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using Belsavio.ResourceModel;

    public partial class StartupResourcesManager
    {
        private GameModel _game;

        public StartupResourcesManager(GameModel game, AssetManager assetManager)
        {
            this._game = game;
            this.ResourceModel = game.Login.ResourceModel;
            this.AssetManager = assetManager;
        }

        public ResourceModel ResourceModel { get; private set; }

        public AssetManager AssetManager { get; private set; }

        /// <summary>
        /// True when no resource infos are known; the getters then return null.
        /// </summary>
        private bool IsMock => !this.ResourceModel.ResourceInfos.Any();

        private bool IsVoicePlayable => this._game.Option.IsVoicePlayable;

        /// <summary>
        /// With a template id, only that template's condition is given. With null, every valiant
        /// template master is added, so the summoned drama resolves for any template. The drama
        /// comes from the SummonedDramaId master under an instant trigger.
        /// </summary>
        public Drama GetStartupDrama(int? templateId)
        {
            var templateIds = new List<DramaTriggerCondition>();
            if (templateId.HasValue)
            {
                templateIds.Add(new DramaTriggerConditionValiantTemplate(true, templateId.Value, true));
            }
            else
            {
                var valiantTemplateMasters = this._game.Masters.GetValiantTemplates();
                foreach (var value in valiantTemplateMasters)
                {
                    templateIds.Add(new DramaTriggerConditionValiantTemplate(true, value.Id, true));
                }
            }

            var conditions = new Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]>();
            conditions[DramaTriggerConditionType.ValiantTemplate] = templateIds.ToArray();
            var conditionProvider = new DramaTriggerConditionProvider(conditions);

            var drama = this._game.Masters.GetDrama(SummonedDramaId).Dramas;
            return drama.GetTriggeredDrama(new DramaTriggerInstantly(), conditionProvider);
        }

        public IEnumerable<IResourceInfo> GetOpeningMovieResources()
        {
            if (this.IsMock)
                return null;

            var resourceModel = this.ResourceModel;
            return new[] { resourceModel.GetMovieResourceInfo(AssetManagerExtensions.OpeningMovieName) };
        }

        public IEnumerable<IResourceInfo> GetOpeningDramaResources()
        {
            if (this.IsMock)
                return null;

            var resourceModel = this.ResourceModel;
            // The opening drama is chosen by the current quest conditions, followed by the
            // summoned drama for all templates, so whichever hero is picked already has its
            // resources.
            var result = resourceModel.GetDramaResourceInfos(this.GetFirstAvailableDrama(OpeningDramaId), this.IsVoicePlayable).ToList();
            result.AddRange(resourceModel.GetDramaResourceInfos(this.GetStartupDrama(null), this.IsVoicePlayable));
            result.Add(resourceModel.GetMovieResourceInfo(AssetManagerExtensions.SummonedMovieName));

            result.Add(resourceModel.GetBgmResourceInfo(HeroSelectionBgm));

            // Adds resources for each initial template's default template, the heroes offered at
            // selection.
            foreach (var value in this._game.Valiant.InitialValiantTemplateMasters)
            {
                result.AddRange(resourceModel.GetHeroResourceInfo(value.DefaultTemplate, this.IsVoicePlayable));
            }

            result.Add(resourceModel.GetBackgroundResourceInfo(10001));

            result.Add(resourceModel.GetSeResourceInfo(SoundEffectNames.HeroSelection));
            result.Add(resourceModel.GetSeResourceInfo(SoundEffectNames.NextWindow));

            return result;
        }

        public IEnumerable<IResourceInfo> GetGameResources()
        {
            if (this.IsMock)
                return null;

            var resourceModel = this.ResourceModel;
            var result = resourceModel.GetStartupResourceInfos().ToList();
            var hero = (ValiantHero) this._game.Valiant.Repository.Hero.Item;
            // Tutorial resources are added only in the single-player tutorial when the current
            // hero uses an initial template.
            if (this._game.Quest.IsSinglePlayerTutorial && hero != null && hero.Info.TemplateMaster.IsInitialTemplate)
            {
                result.AddRange(resourceModel.GetTutorialResources(hero, this.IsVoicePlayable));
                foreach (var value in this.GetTutorialDramas(hero.Info.TemplateId))
                {
                    result.AddRange(resourceModel.GetDramaResourceInfos(value, this.IsVoicePlayable));
                }
            }

            // Distinct removes repeats under IResourceInfo equality; a drama or resource can be
            // collected more than once above.
            return result.Distinct();
        }

        /// <summary>
        /// The first drama of the master whose trigger conditions the game meets now; null when none does.
        /// </summary>
        public Drama GetFirstAvailableDrama(int dramaId)
        {
            return this._game.Masters.GetDrama(dramaId).Dramas.GetTriggeredDrama(null, this._game.Quest.CreateDramaTriggerConditionProvider());
        }

        /// <summary>
        /// The dramas of the tutorial quest under way that play for the hero's template.
        /// </summary>
        private IEnumerable<Drama> GetTutorialDramas(int templateId)
        {
            var dramaId = this._game.Quest.RecommendationQuest.MainQuestMaster.DramaId;
            if (!dramaId.HasValue)
                return Enumerable.Empty<Drama>();

            var conditions = new Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]>();
            conditions[DramaTriggerConditionType.ValiantTemplate] = new DramaTriggerCondition[] { new DramaTriggerConditionValiantTemplate(true, templateId, true) };
            return this.GetDramas(this._game.Masters.GetDrama(dramaId).Dramas, new DramaTriggerConditionProvider(conditions));
        }

        /// <summary>
        /// Lazy: a drama is yielded once for each trigger that matches, so a drama with two
        /// matching triggers appears twice.
        /// </summary>
        private IEnumerable<Drama> GetDramas(IEnumerable<Drama> dramas, IDramaTriggerConditionProvider conditionProvider)
        {
            foreach (var drama in dramas)
            {
                foreach (var trigger in drama.Triggers)
                {
                    if (trigger.Matches(conditionProvider))
                        yield return drama;
                }
            }
        }

        internal const string HeroSelectionBgm = "HeroSelection";

        public const int MegamiDramaId = 1;

        public const int OpeningDramaId = 2;

        public const int TransmigrateDramaId = 2;

        private const int SummonedDramaId = 3;
    }
}
