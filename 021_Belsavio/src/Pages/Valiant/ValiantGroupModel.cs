/*
 * Holds state shared by a group of valiant pages and builds each of their page models, passing
 * itself so that all of them read and write the same selection properties. Constructors choose
 * between viewing one's own valiant, another user's hero or an NPC's valiant, and set an
 * InitializingSetting. Internal properties forward the page models to parts of the GameModel:
 * repository, masters, quests, badges and options. Hero and suite changes go through ValiantModel,
 * and transition keys lead to the Equipment, Report and ChargeCoinShop groups.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Pages.Equipment;
using Belsavio.Pages.Reports;
using WelneLio;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SystemAsync;
using TaskStateMachine;

namespace Belsavio.Pages.Valiant
{
    public class ValiantGroupModel
    {
        /// <summary>
        /// Passed to QuestModel.ContainsFirstSituation in HasUnreadFriendshipPointStory.
        /// </summary>
        private const int FriendshipPointStoryFirstSituationMasterId = 9000;

        private readonly GameModel _game;
        
        public ValiantGroupModel(GameModel game, DataModels.User othersUser = null)
        {
            _game = game;

            // Must be set before InitializeSelections, which reads CurrentValiant.Item.Info.
            CurrentValiant = ValiantModel.Hero;

            // 自分を呼び出した場合はOtherUserは不要
            var isNotMe = othersUser != null && othersUser.Relationship != DataModels.UserRelationship.Self;
            if (isNotMe)
            {
                OtherUser = othersUser;
                OtherUserHero = othersUser.Hero;
            }

            InitializingSetting = ValiantGroupSetting.ToMyValiant();

            InitializeSelections();
        }

        /// <summary>
        /// Sets only OtherUser, OtherUserHero and InitializingSetting. CurrentValiant stays null
        /// and InitializeSelections is not called, so the selection properties keep their defaults.
        /// </summary>
        public ValiantGroupModel(GameModel game, NpcUser npcUser, ValiantInfo valiantInfo)
        {
            _game = game;
            OtherUser = npcUser;
            OtherUserHero = new ValiantOutline(valiantInfo, null, null);
            InitializingSetting = ValiantGroupSetting.ToMyValiant();
        }

        /// <summary>
        /// Same as the own-valiant path, but the caller supplies the setting, for example
        /// ValiantGroupSetting.ToSkillTree to ask for the skill tree.
        /// </summary>
        public ValiantGroupModel(GameModel game, ValiantGroupSetting setting)
        {
            _game = game;

            CurrentValiant = ValiantModel.Hero;

            InitializingSetting = setting;

            InitializeSelections();
        }
        
        /// <summary>
        /// Each Get* call builds a new page model around this same group, so state stored here is
        /// seen by every page created from it.
        /// </summary>
        public ValiantPageModel GetValiant()
        {
            return new ValiantPageModel(this);
        }

        public ValiantSkillTreePageModel GetValiantSkillTree()
        {
            return new ValiantSkillTreePageModel(this);
        }
        
        public IValiantSelectionPageModel GetValiantSelection()
        {
            return new ValiantSelectionPageModel(this);
        }

        public ValiantOthersPageModel GetValiantOthers()
        {
            return new ValiantOthersPageModel(this);
        }

        public ValiantStatusPageModel GetValiantStatus()
        {
            return new ValiantStatusPageModel(this);
        }

        public ValiantFriendshipPointStoryPageModel GetValiantFriendshipPointStory()
        {
            return new ValiantFriendshipPointStoryPageModel(this);
        }

        public ValiantConfirmationPageModel GetValiantConfirmation()
        {
            return new ValiantConfirmationPageModel(this);
        }

        public ValiantSummonPageModel GetValiantSummon()
        {
            return new ValiantSummonPageModel(this);
        }

        public ValiantSealedPageModel GetValiantSealed()
        {
            return new ValiantSealedPageModel(this);
        }

        public ValiantCapturedPageModel GetValiantCaptured()
        {
            return new ValiantCapturedPageModel(this);
        }

        public ValiantEquipmentSuiteSymbolSelectionPageModel GetValiantEquipmentSuiteSymbolSelection()
        {
            return new ValiantEquipmentSuiteSymbolSelectionPageModel(this);
        }

        public ValiantEquipmentSuiteSwapPageModel GetValiantEquipmentSuiteSwap()
        {
            return new ValiantEquipmentSuiteSwapPageModel(this);
        }

        public ValiantSkinSelectionPageModelBase GetValiantSkinSelection()
        {
            return new ValiantSkinHeroSelectionPageModel(this);
        }

        internal SyncTime SyncTime => _game.Repository.Time;

        internal ValiantModel ValiantModel => _game.Valiant;

        internal INotifyItemChangedInventory<DataModels.EquipmentSuite> EquipmentSuites => _game.Valiant.FilledEquipmentSuites;

        internal IEnumerable<DataModels.EquipmentSuiteSymbolMaster> EquipmentSuiteSymbols => _game.Masters.EquipmentSuiteSymbols;

        internal INotifyItemChangedItem<User> Player => _game.Repository.User;

        internal CityAbility CityAbility => _game.Repository.CityAbility;
                
        internal JobRepository JobRepository => _game.Repository.JobRepository;
                
        internal QuestModel QuestModel => _game.Quest;

        internal BadgeModel BadgeModel => _game.Badge;

        internal OptionModel OptionModel => _game.Option;

        internal INotifyItemChangedInventory<ValiantTemplateUnlockInfo> ValiantTemplateUnlockInformations => _game.Repository.ValiantTemplateUnlockInformations;

        /// <summary>
        /// Finds the job whose Discriminator is Captured, casts it to JobCaptured and returns its
        /// Item.
        /// </summary>
        internal DataModels.JobCaptured CapturedJob => _game.Jobs.Repository.Jobs.GetItemHolder(x => x.Discriminator == DataModels.JobType.Captured, j => (DataModels.JobCaptured)j).Item;

        public ValiantGroupSetting InitializingSetting { get;  set; }

        public IObservable<DataModels.Valiant> LevelChanged => ValiantModel.LevelChanged;

        /// <summary>
        /// Resets selection to the current valiant's template and skin ids with no mode and no
        /// story group. SelectedEquipmentSuiteId and ValiantSelectionViewPosition are left as they
        /// are.
        /// </summary>
        public void InitializeSelections()
        {
            SelectionMode = ValiantSelectionMode.None;
            SelectedValiantTemplateId = CurrentValiant.Item.Info.TemplateId;
            SelectedValiantSkinTemplateId = CurrentValiant.Item.Info.SkinTemplateId;
            SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.None;
        }

        /// <summary>
        /// Builds a fresh EquipmentGroupModel from the shared game and wraps it in a TransitionKey
        /// with the route name "Equipment".
        /// </summary>
        public TransitionKey CreateEquipmentTransitionKey(DataModels.EquipmentSlot slot, bool requiredChanging = false)
        {
            var model = new EquipmentGroupModel(_game, slot, requiredChanging);
            return new TransitionKey("Equipment", model);
        }

        public TransitionKey CreateReportTransitionKey(Belsavio.DataModels.IUser user = null)
        {
            var model = new ReportGroupModel(_game, user);
            return new TransitionKey("Report", model);
        }

        public TransitionKey CreateChargeCoinShopForUnlockValiants()
        {
            var model = new ChargeCoinShopGroupModel(_game, false, ChargeCoinShopGroupModel.Mode.Valiants);
            return new TransitionKey("ChargeCoinShop", model);
        }

        public INotifyItemChangedItem<DataModels.Valiant> CurrentValiant { get; private set; }

        public int SelectedValiantTemplateId { get; set; }

        public int SelectedEquipmentSuiteId { get; set; }

        public int? SelectedValiantSkinTemplateId { get; set; }

        public Belsavio.DataModels.IUser OtherUser { get; private set; }

        public Belsavio.DataModels.IValiant OtherUserHero { get; private set; }

        public bool CanShowValiantLevelupConfirmDialog => _game.Valiant.CanShowValiantLevelupConfirmDialog;

        public ValiantSelectionMode SelectionMode { get; set; }

        public ValiantFriendshipPointStoryGroupType SelectedStoryGroupType { get; set; }

        public float? ValiantSelectionViewPosition { get; set; }

        /// <summary>
        /// True if either the quest check for the constant's situation or the valiant model's own
        /// new-story flag holds.
        /// </summary>
        public bool HasUnreadFriendshipPointStory => QuestModel.ContainsFirstSituation(FriendshipPointStoryFirstSituationMasterId) || _game.Valiant.HasNewFriendshipPointStory;

        /// <summary>
        /// キャラクターの変更を行います。
        /// </summary>
        /// <param name="templateId">対象のテンプレートIdを指定します。</param>
        public Task ChangeHeroAsync(int templateId)
        {
            // SelectedValiantTemplateId is updated inside OnSuccess, so a failed change leaves the
            // previous selection in place.
            return ValiantModel.ChangeHeroAsync(templateId).OnSuccess(() =>
            {
                SelectedValiantTemplateId = templateId;

                return templateId;
            });
        }

        /// <summary>
        /// 強化スイートの変更を行います
        /// </summary>
        public Task ChangeEquipmentSuiteAsync(int suite)
        {
            // Acts on CurrentValiant's id, so it needs a group that has set CurrentValiant.
            return ValiantModel.ChangeEquipmentSuiteAsync(CurrentValiant.Item.Id, suite);
        }

        /// <summary>
        /// 装備のアニメーションに使用する空の装備品を生成します
        /// </summary>
        public DataModels.Equipment CreateDummyEquipment(DataModels.EquipmentDisplaySlot slot)
        {
            // Builds an equipment with id 0, the slot's master id and grade read through .Value,
            // no enhancer slots and a null last argument, then attaches masters and the repository
            // for display.
            return new DataModels.Equipment(0
                    , slot.EquipmentMasterId.Value
                    , slot.Grade.Value
                    , new DataModels.EnhancerSlot[0]
                    , null).With(_game.Masters).With(_game.Repository);
        }
    }
}
