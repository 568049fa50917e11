/*
 * Holds the state for one visit to the field: which world and position to open, an optional job to
 * track, one-shot display options, and the march destination picked on the field.
 * CreateFieldViewModelAsync builds the view model either from the present-world layout or from a
 * layout for another world. Many members read or write the shared GameModel, and the factory
 * methods pass that same instance on to dialog and group models. FieldGroupSetting supplies the
 * starting values, and a missing world or position falls back to the repository's world and city
 * position. MarchCreationInfo keeps the selections for a march being set up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.Unity;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.CrystalCastle;
using Belsavio.ResourceModel;
using Object = UnityEngine.Object;

namespace Belsavio.Pages.Field
{
    public class FieldGroupModel
    {
        private GameModel _game;

        /// <summary>
        /// _trackJobId and _displayOptions only matter for the first view model built;
        /// DisableDisplayOptions clears them afterwards.
        /// </summary>
        private int? _trackJobId;
        private FieldLayoutDisplayOptionsAfterTransition _displayOptions;

        private const int TutorialTerrainId = 99999;

        public FieldGroupModel(GameModel game, FieldGroupSetting setting = null)
        {
            // A null setting is treated as None, so the world and position below come from the
            // repository.
            setting = setting ?? FieldGroupSetting.None;

            this._game      = game;
            CurrentWorld = setting.World ?? _game.Repository.World.Item;

            ModelPosition = setting.Position ?? _game.Repository.CityPosition.Item.AsVector();
            _trackJobId = setting.TrackJobId;
            _displayOptions = setting.DisplayOptions;
        }

        public ColosseumRankingEventModel ColosseumRankingEventModel
        {
            get
            {
                return _game.ColosseumRankingEvent;
            }
        }

        public World CurrentWorld
        {
            get;
            private set;
        }

        public PositionVector ModelPosition
        {
            get;
            set;
        }

        public ExtentOfFieldViewType ExtentOfFieldView
        {
            get
            {
                return _game.Option.ExtentOfField;
            }
        }

        /// <summary>
        /// FieldPage calls this once the view model is assigned, so a later rebuild of the view
        /// model neither tracks the job nor focuses again.
        /// </summary>
        internal void DisableDisplayOptions()
        {
            _trackJobId = null;
            _displayOptions = null;
        }

        public FieldLayoutSettings FieldLayoutSettings
        {
            get
            {
                return _game.Field.FieldLayoutSettings;
            }
            // The setter does not store the value here; it resets the game's field layout, and the
            // getter reads the settings back from there.
            set
            {
                _game.Field.ResetFieldLayout(value);
            }
        }

        public Task<FieldViewModel> CreateFieldViewModelAsync(CancellationToken ct)
        {
            // The present world uses the shared present-world layout at ModelPosition; a watched
            // world or the tutorial gets a layout created for CurrentWorld.
            var task = IsPresentWorld
                ? _game.Field.GetPresentWorldFieldLayoutModelAsync(ModelPosition, ct, _displayOptions)
                : _game.Field.CreateFieldLayoutModelAsync(CurrentWorld, ModelPosition, ct, _displayOptions);

            return task.OnSuccess(m => new FieldViewModel(_game, m, _trackJobId, GetFocusedPosition()));
        }

        private bool IsPresentWorld
        {
            get
            {
                // The field counts as the present world only when the current world is not being
                // watched and the single-player tutorial is not running.
                return !(this.CurrentWorld.IsWatching || this.IsSinglePlayerTutorial);
            }
        }

        /// <summary>
        /// FieldPage calls this after a connection timeout; only the present world's updater is
        /// disposed.
        /// </summary>
        public void DisposeFieldObjectUpdaterIfStayPresentWorld()
        {
            if (IsPresentWorld)
                _game.Field.DisposeFieldObjectUpdater();
        }

        /// <summary>
        /// A focus position is returned only when no job is tracked and the display options are
        /// focused. Watch(pos) yields Focused options with no job, so pos.ToIndex() is returned;
        /// TrackJob(pos, id) yields null.
        /// </summary>
        private PositionIndex? GetFocusedPosition()
        {
            if (_trackJobId.HasValue)
                return null;

            if (_displayOptions == null || !_displayOptions.IsFocused)
                return null;

            return ModelPosition.ToIndex();
        }

        /// <summary>
        /// The scale lives on the game's field model, so it carries over between page instances;
        /// FieldPage writes null when the scaler's scale is NaN.
        /// </summary>
        internal float? FieldScale
        {
            get
            {
                return _game.Field.FieldScale;
            }
            set
            {
                _game.Field.FieldScale = value;
            }
        }

        internal FieldResult MarchDestination { get; private set; }
        internal MarchCreationInfo MarchCreationInfo { get; private set; }

        /// <summary>
        /// Each new destination gets a fresh MarchCreationInfo, so selections made for an earlier
        /// destination are dropped.
        /// </summary>
        internal void SetMarchDestination(FieldResult result)
        {
            MarchDestination = result;
            this.MarchCreationInfo = new MarchCreationInfo();
        }

        /// <summary>
        /// The destination, creation info and rally duration id are cleared together.
        /// </summary>
        internal void ClearMarchDestination()
        {
            MarchDestination = null;
            this.MarchCreationInfo = null;
            RallyAttackDurationMasterId = null;
        }

        internal int? RallyAttackDurationMasterId { get; set; }

        /// <summary>
        /// Requires a set MarchDestination whose Detail is a FieldDetailFieldBoss; otherwise the
        /// access or the cast throws.
        /// </summary>
        public FieldBossDialogModel CreateFieldBossDialogModel(IFieldBossUpdater updater)
        {
            return new FieldBossDialogModel(_game,
               this.CurrentWorld.Id, this.CurrentWorld.IsWatching,
               (FieldDetailFieldBoss)MarchDestination.Detail, updater);
        }

        /// <summary>
        /// A set RallyAttackDurationMasterId makes this a rally promotion with the city's rally
        /// soldier capacity; without it the dialog makes a plain march with no capacity.
        /// </summary>
        internal FieldMarchDialogModel CreateFieldMarchDialogModel(IObservable<FieldPositionManager.PositionChangedArgs> modelPositionChanged)
        {
            var isPromote = RallyAttackDurationMasterId.HasValue;
            var option = isPromote ? OperationCreationOption.RallyPromotion(RallyAttackDurationMasterId.Value)
                : OperationCreationOption.March();
            var soldierCapacity = isPromote ? (long?)_game.City.RallyAttackSoldierCapacity : null;
            return new FieldMarchDialogModel(_game,
                MarchDestination.Detail, MarchDestination.Relationship, option, MarchCreationInfo,
                soldierCapacity, modelPositionChanged);
        }

        public int PlayerId
        {
            get { return _game.Repository.User.Item.Id; }
        }

        public PositionIndex CityPosition
        {
            get { return _game.Repository.UserRepository.CityPosition.Item.AsIndex(); }
        }

        public bool IsSinglePlayerTutorial
        {
            get
            {
                return _game.Quest.IsSinglePlayerTutorial;
            }
        }

        internal AllianceOperationGroupModel CreateAllianceOperationGroupModel(IUser user)
        {
            return new AllianceOperationGroupModel(_game, user);
        }

        public AllianceOperationGroupModel CreateAllianceOperationGroupModel(RallyAttackInfo info)
        {
            return new AllianceOperationGroupModel(_game, info);
        }

        public AllianceOperationGroupModel CreateAllianceOperationGroupModel(AllianceOperation.OperationType type)
        {
            return new AllianceOperationGroupModel(_game, type);
        }



        /// <summary>
        /// Event music wins outside the tutorial; otherwise a wilderness world gets the wilderness
        /// field music and every other world type gets the regular field music.
        /// </summary>
        public string GetFieldBgmName()
        {
            var eventBgm = _game.Event.GetFieldBgmName();
            if (!IsSinglePlayerTutorial && eventBgm != null)
                return eventBgm;

            var isWildernessWorld = this.CurrentWorld.WorldType == WorldType.Wilderness;
            return (isWildernessWorld ? MusicNames.FieldWildernessBGM : MusicNames.Field).ToString();
        }

        /// <summary>
        /// SynchronizationContext.Current is read when the property is read, so it should be read
        /// on the thread that must receive the names; each war event change recomputes the name
        /// through ThrottleOnSameFrame.
        /// </summary>
        public IObservable<string> FieldBgmNameChanged
        {
            get
            {
                return this._game.Event.WarEvents.Changed
                    .ObserveOn(SynchronizationContext.Current)
                    .ThrottleOnSameFrame()
                    .Select(_ => GetFieldBgmName());
            }
        }

        /// <summary>
        /// No position gives a model at the repository's world and city position; a position with a
        /// job gives TrackJob; a position alone gives a focused Watch. No world is passed in any
        /// case, so the new model uses the repository's world.
        /// </summary>
        internal FieldGroupModel CreateFieldGroupModel(PositionVector? position = null, int? trackJobId = null)
        {
            if (!position.HasValue)
                return new FieldGroupModel(_game);

            if (trackJobId.HasValue)
                return new FieldGroupModel(_game, FieldGroupSetting.TrackJob(position.Value, trackJobId.Value));

            return new FieldGroupModel(_game, FieldGroupSetting.Watch(position.Value));
        }

        internal AllianceGroupModel CreateAllianceGroupModel(AllianceGroupSetting setting)
        {
            return new AllianceGroupModel(_game, setting);
        }

        internal CrystalCastleGroupModel CreateCrystalCastleGroupModel(FieldResult result)
        {
            var detail = (FieldDetailCrystalCastle)result.Detail;
            return new CrystalCastleGroupModel(_game, detail, CurrentWorld);
        }

        /// <summary>
        /// Requires MarchDestination to be set and its Detail to implement IFieldScoutable, because
        /// of the cast.
        /// </summary>
        internal FieldRallyAttackPromotionDialogModel CreateFieldRallyAttackPromotionDialogModel(int? durationMasterId)
        {
            var detail = MarchDestination.Detail;
            var promoterInfo = GetRallyAttackPromoterInfo((IFieldScoutable)detail);
            return new FieldRallyAttackPromotionDialogModel(detail, promoterInfo, _game.Repository.Current, durationMasterId);
        }

        /// <summary>
        /// The troop count comes from the operation master and the soldier capacity from the
        /// boosted city ability. Each preparation duration master is paired with the current
        /// preparation speed and its boosted gain.
        /// </summary>
        public RallyAttackPromoterInfo GetRallyAttackPromoterInfo(IFieldScoutable destination)
        {
            var cityAbility = _game.Repository.CityAbility;
            var operationMaster = _game.Masters.Operation;
            var troopsCount = operationMaster.BasicRallyAttackCount;
            var soldierCapacity = cityAbility.GetActiveBoostedGainedValue(ParameterCode.RallyAttackSoldierCapacity);

            var speed = cityAbility.RallyPreparationDurationSpeed;
            var gain = cityAbility.RallyPreparationDurationSpeedBoostedGain;
            var durations = operationMaster.RallyPreparationDurationMasters.Select(x => new RallyAttackPromotionDurationInfo(x, speed, gain));
            return new RallyAttackPromoterInfo(troopsCount, soldierCapacity, destination.RallyAttackCost, durations);
        }
    }

    /// <summary>
    /// Immutable start values for a FieldGroupModel, built only through None and the factory
    /// methods.
    /// </summary>
    public class FieldGroupSetting
    {
        private FieldGroupSetting(World world, PositionVector? position, int? trackJobId, FieldLayoutDisplayOptionsAfterTransition options)
        {
            this.World = world;
            this.Position = position;
            this.TrackJobId = trackJobId;
            this.DisplayOptions = options;
        }

        public static readonly FieldGroupSetting None = new FieldGroupSetting(null, null, null, null);

        public World World { get; private set; }
        public PositionVector? Position { get; private set; }
        public int? TrackJobId { get; private set; }
        public FieldLayoutDisplayOptionsAfterTransition DisplayOptions { get; private set; }

        /// <summary>
        /// Watch is focused by default, which makes the new model's GetFocusedPosition return the
        /// position.
        /// </summary>
        public static FieldGroupSetting Watch(PositionVector position, bool isFocused = true)
        {
            return Watch(position, null, isFocused);
        }

        public static FieldGroupSetting Watch(PositionVector position, World world, bool isFocused = true)
        {
            var options = isFocused ? FieldLayoutDisplayOptionsAfterTransition.Focused : null;
            return new FieldGroupSetting(world, position, null, options);
        }

        public static FieldGroupSetting TrackJob(PositionVector position, int trackJobId)
        {
            return new FieldGroupSetting(null, position, trackJobId, null);
        }

        /// <summary>
        /// With no position, the model opens at the city position and gets the Teleport display
        /// options.
        /// </summary>
        public static FieldGroupSetting TeleportUsed()
        {
            return new FieldGroupSetting(
                null, null, null, FieldLayoutDisplayOptionsAfterTransition.Teleport);
        }
    }

    public class MarchCreationInfo
    {
        /// <summary>
        /// Soldiers returns this live dictionary; Initialize replaces it, so a reference taken
        /// earlier keeps the old contents.
        /// </summary>
        private Dictionary<int, long> _soldiers = new Dictionary<int, long>();

        public MarchCreationInfo()
        {

        }

        public int? SelectedValiantId { get; private set; }
        public Dictionary<int, long> Soldiers { get { return _soldiers; } }

        /// <summary>
        /// A null soldiers list gives an empty dictionary, and entries whose Instance is null are
        /// skipped. The rest are keyed by MasterId, so a duplicate MasterId makes ToDictionary
        /// throw ArgumentException.
        /// </summary>
        public void Initialize(int? selectedValiantId = null, IEnumerable<FieldMarchSoldierContentModel> soldiers = null)
        {
            SelectedValiantId = selectedValiantId;
            _soldiers = soldiers.EmptyIfNull()
                .Where(x => x.Instance != null)
                .ToDictionary(x => x.MasterId, y => y.SelectedQuantity);
        }
    }
}
