/*
 * Backs the dialog where a player assembles a march: it picks the march kind from the operation
 * type and the destination, holds one selection row per offense soldier, and sums the rows into
 * soldier count, payload and travel time. The rows are built in OnFirstAttaching, and any
 * SelectedQuantity change on a row leads to UpdateMarchStatus, which rewrites the bound totals.
 * Saved suites, the max-fill and payload-optimizing helpers, and the hero toggle all change rows
 * and then recompute the same way. The selection is saved into the shared MarchCreationInfo when
 * rows are rebuilt and on last detach, and MarchAsync sends it as a march, rally promotion or
 * rally join. FieldMarchDialogResult carries the dialog outcome and any job it started.
 */
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.TroopsSuitePage;
using I2.Loc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using UniRx;
using Belsavio.Pages.March;

namespace Belsavio.Pages.Field
{
    public class FieldMarchDialogModel : DisposeOnDetachingBindableBase, ITroopsViewModel
    {
        /// <summary>
        /// Set only in OnFirstAttaching, so it keeps its default value until the dialog is first
        /// attached.
        /// </summary>
        public MarchType Type { get; private set; }
        public bool IsCollection { get { return Type == MarchType.Collection; } }

        public OperationCreationOption Option { get; private set; }
        public FieldDetailType? DetailType { get; private set; }

        /// <summary>
        /// True when at least one offense soldier holder has an item with a positive quantity;
        /// holders with no item count as empty.
        /// </summary>
        public bool HasSoldier { get { return Field.OffenseSoldiers.Any(x => x.Item != null ? x.Item.Quantity > 0 : false); } }
        public bool IsMarchMax {  get { return Field.IsMarchMax; } }

        public bool IntersectsTeleportAreas { get { return Field.IntersectsTeleportAreas(Destination); } }
        private DateTimeOffset RallyAttackStartDate { get { return Option.RallyAttackInfo.StartDate; } }
        /// <summary>
        /// Estimated arrival if the march left now: current server time plus the travel time last
        /// computed by UpdateMarchStatus.
        /// </summary>
        private DateTimeOffset RallyAttackMarchTime { get { return _game.Repository.Time.CurrentServerTime + RequierdTime; } }
        /// <summary>
        /// Only a rally join can be too late; the &amp;&amp; stops RallyAttackInfo from being read
        /// for other types. Example: server time 10:00 with a 15-minute march arrives at 10:15,
        /// which is after a 10:10 rally start, so this is true.
        /// </summary>
        public bool IsTooLateToRallyMarshal { get { return Option.Type == OperationCreationType.RallyMarshall && RallyAttackMarchTime > RallyAttackStartDate; } }

        /// <summary>
        /// Holds the backing value of every bound property. The setters pass ref to fields of the
        /// _value field itself, so SetProperty writes into the stored struct and not into a copy.
        /// </summary>
        private struct NotifyRecord
        {
            public string Name;
            public Fraction<long> SoldierQuantity;//部隊数
            public int Payload;//荷重
            public Position Destination;//現在地
            public TimeSpan RequierdTime;//かかる時間
            public ParameterIndexedValue RemainingResource;//奪える資源

            public bool IsSelectedValiant;//英雄使用状態
            public System.Collections.IList SoldierContentItems;//部隊一覧
            public ValiantHero Hero;
            public ValiantAvailability HeroAvailability;
            public object HeroThumbnailContentModel;
            public Fraction<long> HeroLife;
        }
        private NotifyRecord _value;

        #region COMMON
        /// <summary>
        /// The getter casts back to an array, which holds because the setter only accepts arrays.
        /// OnSelectedQuantityChanged is passed as the row handler, and a successful set also
        /// publishes the same array as SoldierContentItems for binding.
        /// </summary>
        private FieldMarchSoldierContentModel[] SoldierContents { get { return (FieldMarchSoldierContentModel[])_soldierContents; } set { if (BindingExtensions.SetCollectionProperty(_PropertyChanged, ref _soldierContents, value, "SoldierContents", this, OnSelectedQuantityChanged)) { SoldierContentItems = value; } } }
        #endregion

        /// <summary>
        /// Each property below follows the same pattern: it reads its NotifyRecord field and writes
        /// through SetProperty with a static event-args instance reused for every notification.
        /// </summary>
        public string Name { get { return _value.Name; } set { SetProperty(ref _value.Name, value, NameProperty); } }
        private static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");

        /// <summary>出兵部隊数合計</summary>
        public Fraction<long> SoldierQuantity { get { return _value.SoldierQuantity; } set { SetProperty(ref _value.SoldierQuantity, value, SoldierQuantityProperty); } }
        private static readonly PropertyChangedEventArgs SoldierQuantityProperty = new PropertyChangedEventArgs("SoldierQuantity");

        /// <summary>荷重</summary>
        public int Payload { get { return _value.Payload; } set { SetProperty(ref _value.Payload, value, PayloadProperty); } }
        private static readonly PropertyChangedEventArgs PayloadProperty = new PropertyChangedEventArgs("Payload");

        /// <summary>現在地</summary>
        public Position Destination { get { return _value.Destination; } set { SetProperty(ref _value.Destination, value, DestinationProperty); } }
        private static readonly PropertyChangedEventArgs DestinationProperty = new PropertyChangedEventArgs("Destination");

        /// <summary>かかる時間</summary>
        public TimeSpan RequierdTime { get { return _value.RequierdTime; } set { SetProperty(ref _value.RequierdTime, value, RequierdTimeProperty); } }
        private static readonly PropertyChangedEventArgs RequierdTimeProperty = new PropertyChangedEventArgs("RequierdTime");

        /// <summary>奪回資源</summary>
        public ParameterIndexedValue RemainingResource { get { return _value.RemainingResource; } set { SetProperty(ref _value.RemainingResource, value, RemainingResourceProperty); } }
        private static readonly PropertyChangedEventArgs RemainingResourceProperty = new PropertyChangedEventArgs("RemainingResource");

        /// <summary>英雄使用状態</summary>
        public Boolean IsSelectedValiant { get { return _value.IsSelectedValiant; } set { SetProperty(ref _value.IsSelectedValiant, value, IsSelectedValiantProperty); } }
        private static readonly PropertyChangedEventArgs IsSelectedValiantProperty = new PropertyChangedEventArgs("IsSelectedValiant");

        public System.Collections.IList SoldierContentItems { get { return _value.SoldierContentItems; } set { SetProperty(ref _value.SoldierContentItems, value, SoldierContentItemsProperty); } }
        private static readonly System.ComponentModel.PropertyChangedEventArgs SoldierContentItemsProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierContentItems");

        public ValiantHero Hero { get { return _value.Hero; } set { SetProperty(ref _value.Hero, value, HeroProperty); } }
        private static readonly System.ComponentModel.PropertyChangedEventArgs HeroProperty = new System.ComponentModel.PropertyChangedEventArgs("Hero");

        public ValiantAvailability HeroAvailability { get { return _value.HeroAvailability; } set { SetProperty(ref _value.HeroAvailability, value, HeroAvailabilityProperty); } }
        private static readonly System.ComponentModel.PropertyChangedEventArgs HeroAvailabilityProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroAvailability");

        public object HeroThumbnailContentModel { get { return _value.HeroThumbnailContentModel; } set { SetProperty(ref _value.HeroThumbnailContentModel, value, HeroThumbnailContentModelProperty); } }
        private static readonly System.ComponentModel.PropertyChangedEventArgs HeroThumbnailContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroThumbnailContentModel");

        public Fraction<long> HeroLife { get { return _value.HeroLife; } set { SetProperty(ref _value.HeroLife, value, HeroLifeProperty); } }
        private static readonly System.ComponentModel.PropertyChangedEventArgs HeroLifeProperty = new System.ComponentModel.PropertyChangedEventArgs("HeroLife");


        private readonly Belsavio.Models.GameModel _game;
        private readonly MarchCreationInfo _marchCreationInfo;

        #region Cache
        private FieldModel Field { get { return _game.Field; } }
        private TroopsSuiteModel TroopsSuiteModel { get { return _game.TroopsSuiteModel; } }
        private OffenseSoldierRepository OffenseSoldierRepository { get { return _game.Repository.OffenseSoldierRepository; } }
        /// <summary>
        /// Effective cap is the smaller of the per-dialog limit and the city limit. Example: a
        /// limit of 30000 with a city cap of 50000 gives 30000; with no limit the city cap of 50000
        /// is used.
        /// </summary>
        public long MarchSoldierCapacity { get { return _marchSoldierCapacity.HasValue ? Math.Min(_marchSoldierCapacity.Value, _game.City.MarchSoldierCapacity) : _game.City.MarchSoldierCapacity; } }
        private bool HasBarrier { get { return _game.Repository.UserRepository.HasBarrier; } }
        private Position PlayerPosition { get { return _game.Repository.UserRepository.CityPosition.Item; } }
        /// <summary>
        /// False when the destination has no resource.
        /// </summary>
        private bool IsChargeCoinResource { get { return RemainingResource != null && RemainingResource.Code.IsChargeCoinResource; } }
        #endregion

        private FieldDetail _destinationDetail;
        private UserRelationship _relationship;
        /// <summary>
        /// Optional per-dialog soldier limit from the constructor; null means only the city cap
        /// applies.
        /// </summary>
        private readonly long? _marchSoldierCapacity;
        private IEnumerable<FieldMarchSoldierContentModel> _soldierContents;
        private TroopsSuiteToggleContentModel[] _toggleContents;
        private TroopsSuiteToggleContentModel _selectedSuiteContent;
        /// <summary>モデル更新通知</summary>
        public IObservable<FieldPositionManager.PositionChangedArgs> ModelPositionChanged { get; private set; }

        /// <summary>
        /// Only stores its arguments; all derived state is built in OnFirstAttaching.
        /// destinationDetail may be null, which yields the no-destination name.
        /// </summary>
        public FieldMarchDialogModel(GameModel game, FieldDetail destinationDetail, UserRelationship relationship, OperationCreationOption option, MarchCreationInfo marchCreationInfo, long? soldierCapacity = null, IObservable<FieldPositionManager.PositionChangedArgs> modelPositionChanged = null)
        {
            _game = game;
            Option = option;
            _marchSoldierCapacity = soldierCapacity;
            ModelPositionChanged = modelPositionChanged;

            _destinationDetail = destinationDetail;
            _relationship = relationship;
            _marchCreationInfo = marchCreationInfo;
        }


        /// <summary>
        /// Runs once when the dialog first attaches. It derives Type and hero eligibility, fills
        /// the bound fields, builds the soldier rows and subscribes to inventory, hero and boost
        /// changes. The subscriptions go into Disposables.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            IsCrystalCastle = _destinationDetail != null && _destinationDetail.Discriminator == FieldDetailType.CrystalCastle;


            var hasValiant = false;
            // hasValiant decides whether the hero may be offered. Plain marches allow it unless
            // they are reinforcements, rally promoters always allow it, and rally joiners never
            // do.
            switch (Option.Type)
            {
                case OperationCreationType.March:
                    // On the plain-march path the destination detail is read here before the null
                    // check below. A discriminator not listed leaves Type unchanged.
                    switch (_destinationDetail.Discriminator)
                    {
                        case FieldDetailType.NpcEmpire: Type = _relationship == Belsavio.DataModels.UserRelationship.Self ? MarchType.Reinforcement : MarchType.Go; break;
                        case FieldDetailType.MonsterCastle: Type = MarchType.Barrier; break;
                        case FieldDetailType.Resource: Type = MarchType.Collection; break;
                        // Own or allied crystal castles are reinforced; any other relationship
                        // attacks them.
                        case FieldDetailType.CrystalCastle: Type = _relationship == Belsavio.DataModels.UserRelationship.Self || _relationship == Belsavio.DataModels.UserRelationship.Allied ? MarchType.Reinforcement : MarchType.Go; break;
                    }
                    hasValiant = Type != MarchType.Reinforcement;
                    break;
                case OperationCreationType.RallyPromotion:
                    Type = MarchType.RallyAttack;
                    hasValiant = true;
                    break;
                case OperationCreationType.RallyMarshall:
                    Type = MarchType.RallyMarshal;
                    hasValiant = false;
                    break;
            }

            // With no destination the name is a localized placeholder, the position is a default
            // Position and DetailType stays null.
            if (_destinationDetail == null)
            {
                Name = ScriptLocalization.TermDefinition_FieldMarchDialogModel.NoDestination;
                Destination = new Position();
            }
            else
            {
                Name = _destinationDetail.Format();
                Destination = new Position(_destinationDetail.Position.X, _destinationDetail.Position.Y);
                DetailType = _destinationDetail.Discriminator;
            }
            // Starts with zero soldiers selected against the effective capacity.
            SoldierQuantity = new Fraction<long>(0, MarchSoldierCapacity);
            // Only details that implement IFieldResource supply a resource. A null resource makes
            // IsEnoughPayload true and leaves GetOptimizedQuantity returning the current
            // selection.
            var fieldResource = _destinationDetail as IFieldResource;
            RemainingResource = fieldResource == null ? null : fieldResource.Resource;

            // Rebuilds the rows only when the number of offense soldier holders differs from the
            // row count, so a quantity change inside the same holders does not rebuild. The
            // current selection is saved first, so the new rows start from the previous
            // quantities.
            Disposables.Add(OffenseSoldierRepository.Soldiers.Changed.Subscribe(_ =>
            {
                if (Field.OffenseSoldiers.Count() == SoldierContents.Count())
                    return;
                SaveCreationInfo();
                SoldierContents = ToContentModel(Field.OffenseSoldiers, _marchCreationInfo.Soldiers).ToArray();
            }));
            // The first build seeds each row with the quantity saved in _marchCreationInfo for its
            // soldier master id.
            SoldierContents = ToContentModel(Field.OffenseSoldiers, _marchCreationInfo.Soldiers).ToArray();


            // A single content model is reused for every hero refresh. Its second argument is true
            // when this march type may not take the hero.
            var heroInfo = new FieldMarchValiantContentModel(_game.Valiant.Hero, !hasValiant, false);
            UpdateHero(heroInfo);
            Disposables.Add(_game.Valiant.Hero.ItemUpdated().Subscribe(_ =>
            {
                UpdateHero(heroInfo);
            }));

            _toggleContents = TroopsSuiteToggleContentModel.ToContentModel(TroopsSuiteModel).ToArray();

            // The hero is preselected only when a saved selection names one and the hero is
            // available now.
            IsSelectedValiant = _marchCreationInfo.SelectedValiantId.HasValue && HeroAvailability == ValiantAvailability.Available;

            // Boost changes can alter travel time and payload, so the totals are recomputed.
            Disposables.Add(_game.Repository.JobRepository.BoostChanged.Subscribe(_ => UpdateMarchStatus()));
        }
        /// <summary>
        /// Refreshes the content model and then copies its hero, thumbnail and availability into
        /// the bound properties, with HeroLife built as current over capacity.
        /// </summary>
        private void UpdateHero(FieldMarchValiantContentModel model)
        {
            model.Update();
            Hero = model.Instance as ValiantHero;
            HeroThumbnailContentModel = model.HeroThumbnail;
            HeroAvailability = model.Availability;
            HeroLife = new Fraction<long>(Hero.Life.Current, Hero.Life.Capacity);
        }



        /// <summary>
        /// Orders by tier, highest first, with ties by soldier master id ascending. Example: (tier
        /// 3, id 7), (tier 1, id 1), (tier 3, id 2) become (3,2), (3,7), (1,1). SetQuantityMax and
        /// OptimizeQuantity fill rows in this order.
        /// </summary>
        public static IEnumerable<InventoryItemHolder<DataModels.Soldier>> Sort(IEnumerable<InventoryItemHolder<DataModels.Soldier>> soldiers)
        {
            return soldiers
                .OrderByDescending(x => x.Item.SoldierMaster.Tier)
                .ThenBy(x => x.Item.SoldierMaster.Id);
        }
        /// <summary>
        /// dic maps soldier master id to a saved quantity; ids not in it get GetValueOrDefault's
        /// default.
        /// </summary>
        public IEnumerable<FieldMarchSoldierContentModel> ToContentModel(IEnumerable<InventoryItemHolder<DataModels.Soldier>> soldiers, Dictionary<int, long> dic)
        {
            return Sort(soldiers).Select(x => new FieldMarchSoldierContentModel(x, this, dic.GetValueOrDefault(x.Item.MasterId)));
        }

        /// <summary>
        /// Only changes to a row's SelectedQuantity trigger a recompute; other row property changes
        /// are ignored.
        /// </summary>
        private void OnSelectedQuantityChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedQuantity")
            {
                UpdateMarchStatus();
            }
        }

        /// <summary>
        /// Rebuilds a Troops from the rows and the selected hero, then rewrites count, payload and
        /// travel time. Payload toward a charge-coin resource is scaled and rounded up. Example:
        /// 1001 × 0.35 = 350.35 becomes 351.
        /// </summary>
        private void UpdateMarchStatus()
        {
            var soldier = GetSelectedSoldiers();
            SoldierQuantity = new Fraction<long>(soldier.GetSoldierQuantity(), MarchSoldierCapacity);
            Payload = soldier.GetPayload(true);
            if (IsChargeCoinResource)
                Payload = (int)Math.Ceiling(Payload * Field.GetChargeCoinPayloadRatio());
            RequierdTime = soldier.GetRequiredTime(PlayerPosition, Destination, Type);

            // Any recompute marks the chosen suite as no longer matching. SelectSuite clears this
            // again through SelectedSuiteContent.
            if (_selectedSuiteContent != null)
                _selectedSuiteContent.IsDirty = true;
        }
        /// <summary>
        /// 最大まで補給する
        /// </summary>
        public void SetQuantityMax()
        {
            // Fills rows greedily in sorted order until capacity runs out. Example: capacity 1000
            // with rows of max 600 and 700 gives 600 and 400.
            var rest = MarchSoldierCapacity;
            foreach (var soldier in SoldierContents)
            {
                soldier.SelectedQuantity = Math.Min(rest, soldier.MaxQuantity);
                rest -= soldier.SelectedQuantity;
            }
            // Also selects the hero whenever it is available.
            IsSelectedValiant = HeroAvailability == ValiantAvailability.Available;
            UpdateMarchStatus();
        }
        /// <summary>
        /// Does nothing if payload already covers the resource. Otherwise it raises rows one at a
        /// time in sorted order, recomputing after each, and stops as soon as payload suffices.
        /// </summary>
        public void OptimizeQuantity()
        {
            if (IsEnoughPayload())
                return;
            foreach (var x in SoldierContents)
            {
                x.SelectedQuantity = GetOptimizedQuantity(x);
                UpdateMarchStatus();
                if (IsEnoughPayload())
                    break;
            }
        }
        /// <summary>
        /// Returns the row quantity whose added payload first reaches the remaining resource.
        /// </summary>
        public long GetOptimizedQuantity(FieldMarchSoldierContentModel s)
        {
            if (s.Instance == null)
                return 0;
            if (RemainingResource == null)
                return s.SelectedQuantity;
            var select = GetSelectedSoldiers();
            var chargeRatio = IsChargeCoinResource ? Field.GetChargeCoinPayloadRatio() : 1;

            // The −1 here and the +1 below give the smallest count that reaches the target.
            // Example: remaining 1000, current payload 400, single payload 50: rest 599, 599/50 =
            // 11, +1 = 12 more, which adds exactly 600. With 601 still needed, rest is 600, giving
            // 13.
            var rest = RemainingResource.Value - select.GetPayload(true) * chargeRatio - 1;

            var hasLimit = RemainingResource != null;
            var osPayload = s.Instance.GetSinglePayload(select.Valiant, hasLimit) * chargeRatio;
            return s.SelectedQuantity + ((int)(rest / osPayload) + 1);
        }
        /// <summary>
        /// True with no resource, or when payload is at least the remaining amount; an exact match
        /// counts as enough.
        /// </summary>
        private bool IsEnoughPayload()
        {
            return RemainingResource == null || RemainingResource.Value <= Payload;
        }
        /// <summary>
        /// Saving on detach lets the next dialog for the same MarchCreationInfo restore rows and
        /// hero choice.
        /// </summary>
        protected override void OnLastDetaching()
        {
            base.OnLastDetaching();
            SaveCreationInfo();
        }
        private void SaveCreationInfo()
        {
            // A hero id is saved only when the hero is selected.
            var valiant = IsSelectedValiant ? Hero : null;
            var valiantId = valiant == null ? (int?)null : valiant.Id;
            _marchCreationInfo.Initialize(valiantId, SoldierContents);
        }
        /// <summary>
        /// Rows whose SelectedSoldier returns null are dropped; the hero is included only when
        /// selected.
        /// </summary>
        private Troops GetSelectedSoldiers()
        {
            var soldiers = SoldierContents.Select(s => s.SelectedSoldier()).Where(s => s != null).ToArray();
            var valiant = IsSelectedValiant ? Hero : null;
            return new Troops(soldiers, valiant, OffenseSoldierRepository);
        }
        /// <summary>
        /// An attack that takes the hero still needs at least one soldier. Every other case uses
        /// the Troops' GetQuantity count.
        /// </summary>
        public bool CanMarch
        {
            get
            {
                var select = GetSelectedSoldiers();
                if (IsAttack && select.Valiant != null)
                    return select.GetSoldierQuantity() > 0;
                return select.GetQuantity() > 0;
            }
        }
        /// <summary>
        /// Attacking a crystal castle also requires the hero; non-attacks follow CanMarch.
        /// </summary>
        public bool CanMarchToCrystalCastle
        {
            get
            {
                if (!IsAttack)
                    return CanMarch;
                var select = GetSelectedSoldiers();
                return CanMarch && select.Valiant != null;
            }
        }
        private bool IsAttack { get { return Type == MarchType.Go || Type == MarchType.RallyMarshal || Type == MarchType.RallyAttack; } }
        public bool IsCrystalCastle { get; private set; }
        /// <summary>
        /// The own-barrier warning applies only to attack and scout marches.
        /// </summary>
        public bool HasBarrierAlert { get { return (IsAttack || Type == MarchType.Scout) && HasBarrier; } }
        /// <summary>
        /// Sends the selection according to the operation type. Promotion needs a selected hero,
        /// since valiantId.Value throws InvalidOperationException when it is null. Joining sends
        /// only the rally id and soldiers. Any other type throws InvalidOperationException.
        /// </summary>
        public Task<IOperationalJob> MarchAsync()
        {
            var select = GetSelectedSoldiers();
            var valiantId = select.Valiant == null ? null : (int?)select.Valiant.Id;
            switch (Option.Type)
            {
                case OperationCreationType.March:
                    return Field.MarchAsync(valiantId, select.Soldiers.ToArray(), Destination, Type);
                case OperationCreationType.RallyPromotion:
                    return Field.PromoteRallyAttackAsync(valiantId.Value, select.Soldiers.ToArray(), Option.RallyAttackDurationMasterId, Destination);
                case OperationCreationType.RallyMarshall:
                    return Field.JoinRallyAttackAsync(Option.RallyAttackInfo.Id, select.Soldiers.ToArray());
                default:
                    throw new InvalidOperationException();
            }
        }

        public System.Collections.IList SuiteToggleContents { get { return _toggleContents; } }
        /// <summary>
        /// Outcomes reported by SelectSuite; every result except Success marks the suite as not
        /// matching.
        /// </summary>
        public enum SelectSuiteResult
        {
            Success,
            HeroIsDead,
            AbsentHero,
            OverSoldierCapacity,
            CannotLoadSuite,
            NotExistsData,
            ExcessSoldier,
        }
        public bool IsLightMode()
        {
            return _game.Repository.EventRepository.GetWarEventLightModeHolder().Item != null;
        }
        /// <summary>
        /// True only during a light-mode event whose start and end both include the estimated
        /// arrival. Example: an event from 12:00 to 13:00 with arrival at 13:00 returns true.
        /// </summary>
        public bool IsMarchArrivalTimeWithinLightMode()
        {
            WarEvent lightModeEvent = _game.Repository.EventRepository.GetWarEventLightModeHolder().Item;
            if (lightModeEvent != null)
            {
                var finishTime = _game.Repository.Time.CurrentServerTime + RequierdTime;
                if (lightModeEvent.StartDate <= finishTime && finishTime <= lightModeEvent.EndDate)
                {
                    return true;
                }
            }
            return false;
        }

        private TroopsSuiteToggleContentModel SelectedSuiteContent {
            get {
                return _selectedSuiteContent;
            }
            // Clears the selected and dirty flags on the previous suite before marking the new one
            // selected, so at most one toggle shows as selected.
            set {
                if (_selectedSuiteContent != null)
                {
                    _selectedSuiteContent.IsSelected = false;
                    _selectedSuiteContent.IsDirty = false;
                }
                _selectedSuiteContent = value;
                if (value != null)
                    value.IsSelected = true;
            }
        }

        /// <summary>
        /// Loads a saved suite into the rows. It rejects the suite when it has no data, needs a
        /// dead or unavailable hero, or exceeds capacity. Otherwise it applies what it can and
        /// reports whether the result differs from the suite.
        /// </summary>
        public SelectSuiteResult SelectSuite(TroopsSuiteToggleContentModel model)
        {
            var suite = model.Suite;
            if (suite == null)
                return SelectSuiteResult.NotExistsData;
            // If the hero cannot be marshalled at all, the hero checks are skipped and the suite
            // loads without the hero, which counts as a mismatch below. Dead is checked before the
            // wider absent check so it gets its own result.
            var isMarchable = HeroAvailability != ValiantAvailability.CannotMarshall;
            if (isMarchable && suite.WithValiant)
            {
                if (HeroAvailability == ValiantAvailability.Dead)
                    return SelectSuiteResult.HeroIsDead;
                else if (IsAbsentHero())
                    return SelectSuiteResult.AbsentHero;
            }
            if (suite.AllSoldiersQuantity > MarchSoldierCapacity)
                return SelectSuiteResult.OverSoldierCapacity;

            IsSelectedValiant = suite.WithValiant && isMarchable;
            // A mismatch is recorded when the suite wants the hero but it cannot go.
            var isDirty = IsSelectedValiant != suite.WithValiant;
            // Every row is zeroed first, so soldiers missing from the suite end at 0. Suite
            // entries with no matching row are skipped.
            foreach (var x in SoldierContents)
                x.SelectedQuantity = 0;
            foreach (var soldier in SoldierContents)
            {
                var s = suite.Soldiers.FirstOrDefault(x => x.MasterId == soldier.MasterId);
                if (s != null)
                {
                    soldier.SelectedQuantity = s.Quantity;
                    // A row that did not keep the suite's quantity marks the load as partial.
                    if (soldier.SelectedQuantity != s.Quantity)
                        isDirty = true;
                }
            }
            UpdateMarchStatus();

            var result = SelectSuiteResult.Success;
            // For a collection whose payload already covers the resource, a partial load is
            // reported as excess soldiers rather than a failure.
            if (isDirty)
            {
                if (IsCollection && IsEnoughPayload())
                    result = SelectSuiteResult.ExcessSoldier;
                else
                    result = SelectSuiteResult.CannotLoadSuite;
            }
            // Selection happens after UpdateMarchStatus has marked the old suite dirty, so that
            // flag is cleared here, and only this suite's flag reflects the result.
            SelectedSuiteContent = model;
            model.IsDirty = (result != SelectSuiteResult.Success);
            return result;
        }
        /// <summary>
        /// Any availability other than Available counts as absent, Dead included.
        /// </summary>
        private bool IsAbsentHero()
        {
            var availability = HeroAvailability;
            return availability != ValiantAvailability.Available;
        }
        /// <summary>
        /// Toggles the hero and recomputes, since the hero changes payload and travel time.
        /// </summary>
        public void ChangeSelectedValiant()
        {
            IsSelectedValiant = !IsSelectedValiant;
            UpdateMarchStatus();
        }

        public int ValiantId { get { return _game.Valiant.Hero.Item.Id; } }
        public World PresentWorld { get { return _game.Repository.World.Item; } }
    }

    /// <summary>
    /// Carries how the dialog closed and the job it started, if any. Cancel has no job, and the
    /// factory methods below wrap the job with its matching result type.
    /// </summary>
    public struct FieldMarchDialogResult
    {
        public FieldMarchDialogResult(FieldMarchDialogResultType type, IOperationalJob job)
        {
            Type = type;
            Job = job;
        }

        public static FieldMarchDialogResult Cancel = new FieldMarchDialogResult(FieldMarchDialogResultType.Cancel, null);

        public FieldMarchDialogResultType Type { get; private set; }
        public IOperationalJob Job { get; private set; }

        #region Create
        public static FieldMarchDialogResult March(IOperationalJob job) { return new FieldMarchDialogResult(FieldMarchDialogResultType.March, job); }
        public static FieldMarchDialogResult PromoteRallyAttack(IOperationalJob job) { return new FieldMarchDialogResult(FieldMarchDialogResultType.PromoteRallyAttack, job); }
        #endregion
    }
}
