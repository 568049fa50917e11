/*
 * Turns the player's soldier data and city abilities into bindable values for a soldier summary
 * screen. The constructor stores the repository, soldier model and city ability, then calls
 * Invalidate. Invalidate rebuilds every property for one soldier type: basic ability rows from one
 * of two iterator methods, a sorted itemized soldier list with its summed quantity, two
 * defending-troop lists with their totals, and four skill arrays that differ only in situation
 * type. All bound values live in one private struct, and each setter goes through SetProperty with
 * a cached event argument. Invalidate can be called again with another type to refill the same
 * properties in place.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using I2.Loc;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.CitySummary
{
    /// <summary>
    /// Every public property except InitialType stores its value through SetProperty, which comes
    /// from BindableBase, instead of writing its backing field directly.
    /// </summary>
    public class CitySummarySoldierViewModel : BindableBase
    {
        #region notify

        /// <summary>
        /// Backing storage for all eleven bound properties. Because _value is a field and not a
        /// property, the setters can pass its members by ref and SetProperty writes into this
        /// struct in place. If it were a property, it would return a copy, and the ref arguments
        /// would not compile.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// Used only by the food-cost row of the offense basic abilities, to read the hourly food
        /// income.
        /// </summary>
        private readonly ICurrentRepository _repository;
        /// <summary>
        /// Source of every soldier list, defending-troop list and soldier repository that
        /// Invalidate and the row builders read.
        /// </summary>
        private readonly SoldierModel _model;
        private readonly CityAbility _cityAbility;
        /// <summary>
        /// Taken from the city ability and handed to every AbilityDisplay row the two builders
        /// create.
        /// </summary>
        private readonly MasterRepository _masters;

        public CitySummarySoldierViewModel(ICurrentRepository repository,
                                           SoldierModel model,
                                           CityAbility cityAbility,
                                           SoldierPageMode mode)
        {
            _repository = repository;
            _model = model;
            _cityAbility = cityAbility;
            // This must be assigned before Invalidate runs at the end of the constructor.
            // Invalidate enumerates ToBasicAbilityContentModels, which passes _masters to its
            // AbilityDisplay rows.
            _masters = cityAbility.MasterRepository;
            // The offense mode opens on all the troops (Any, the view's first tab), any other mode on
            // the defense list. Invalidate runs here so that every bound property already holds a
            // value before the first binding reads it.
            InitialType = mode == SoldierPageMode.Offense ? SoldierType.Any : SoldierType.Defense;
            Invalidate(InitialType);
        }

        /// <summary>
        /// Plain holder with one field per public property, each under the same name. There is no
        /// logic here; the getters return these fields as they are.
        /// </summary>
        private struct NotifyRecord
        {
            public IEnumerable<AbilityContentModel> BasicAbilityContentModels;
            public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierItemizationContentModel;
            public long TotalSoldierQuantity;
            public long TotalSoldierInNormalDefenseQuantity;
            public long TotalSoldierInRallyDefenseQuantity;
            public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierInNormalDefenseItemizationContentModel;
            public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierInRallyDefenseItemizationContentModel;
            public AbilityContentModel[] AbilityContentModelsWithFreeAndPresent;
            public AbilityContentModel[] AbilityContentModelsWithFreeAndAbsent;
            public AbilityContentModel[] AbilityContentModelsWithFreeAndAbsentAndRallyAttack;
            public AbilityContentModel[] AbilityContentModelsWithCaptureAndAbsent;
        }

        /// <summary>
        /// These event arguments are created once for the class and shared by all instances, so a
        /// setter never builds a new one. Each string must match its property's name exactly,
        /// because renaming a property leaves its string here unchanged.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs BasicAbilityContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("BasicAbilityContentModels");
        private static readonly System.ComponentModel.PropertyChangedEventArgs SoldierItemizationContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierItemizationContentModel");
        private static readonly System.ComponentModel.PropertyChangedEventArgs TotalSoldierQuantityProperty = new System.ComponentModel.PropertyChangedEventArgs("TotalSoldierQuantity");
        private static readonly System.ComponentModel.PropertyChangedEventArgs TotalSoldierInNormalDefenseQuantityProperty = new System.ComponentModel.PropertyChangedEventArgs("TotalSoldierInNormalDefenseQuantity");
        private static readonly System.ComponentModel.PropertyChangedEventArgs TotalSoldierInRallyDefenseQuantityProperty = new System.ComponentModel.PropertyChangedEventArgs("TotalSoldierInRallyDefenseQuantity");
        private static readonly System.ComponentModel.PropertyChangedEventArgs SoldierInNormalDefenseItemizationContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierInNormalDefenseItemizationContentModel");
        private static readonly System.ComponentModel.PropertyChangedEventArgs SoldierInRallyDefenseItemizationContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("SoldierInRallyDefenseItemizationContentModel");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsWithFreeAndPresentProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModelsWithFreeAndPresent");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsWithFreeAndAbsentProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModelsWithFreeAndAbsent");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsWithFreeAndAbsentAndRallyAttackProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModelsWithFreeAndAbsentAndRallyAttack");
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsWithCaptureAndAbsentProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModelsWithCaptureAndAbsent");

        public IEnumerable<AbilityContentModel> BasicAbilityContentModels
        {
            get { return _value.BasicAbilityContentModels; }
            // The field goes by ref into _value together with its cached argument. The ten setters
            // below follow the same pattern, each pairing its own field with its own argument.
            set { SetProperty(ref _value.BasicAbilityContentModels, value, BasicAbilityContentModelsProperty); }
        }

        public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierItemizationContentModel
        {
            get { return _value.SoldierItemizationContentModel; }
            set { SetProperty(ref _value.SoldierItemizationContentModel, value, SoldierItemizationContentModelProperty); }
        }

        public long TotalSoldierQuantity
        {
            get { return _value.TotalSoldierQuantity; }
            set { SetProperty(ref _value.TotalSoldierQuantity, value, TotalSoldierQuantityProperty); }
        }

        public long TotalSoldierInNormalDefenseQuantity
        {
            get { return _value.TotalSoldierInNormalDefenseQuantity; }
            set { SetProperty(ref _value.TotalSoldierInNormalDefenseQuantity, value, TotalSoldierInNormalDefenseQuantityProperty); }
        }

        public long TotalSoldierInRallyDefenseQuantity
        {
            get { return _value.TotalSoldierInRallyDefenseQuantity; }
            set { SetProperty(ref _value.TotalSoldierInRallyDefenseQuantity, value, TotalSoldierInRallyDefenseQuantityProperty); }
        }

        public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierInNormalDefenseItemizationContentModel
        {
            get { return _value.SoldierInNormalDefenseItemizationContentModel; }
            set { SetProperty(ref _value.SoldierInNormalDefenseItemizationContentModel, value, SoldierInNormalDefenseItemizationContentModelProperty); }
        }

        public IEnumerable<CitySummarySoldierItemizationContentModel> SoldierInRallyDefenseItemizationContentModel
        {
            get { return _value.SoldierInRallyDefenseItemizationContentModel; }
            set { SetProperty(ref _value.SoldierInRallyDefenseItemizationContentModel, value, SoldierInRallyDefenseItemizationContentModelProperty); }
        }

        public AbilityContentModel[] AbilityContentModelsWithFreeAndPresent
        {
            get { return _value.AbilityContentModelsWithFreeAndPresent; }
            set { SetProperty(ref _value.AbilityContentModelsWithFreeAndPresent, value, AbilityContentModelsWithFreeAndPresentProperty); }
        }

        public AbilityContentModel[] AbilityContentModelsWithFreeAndAbsent
        {
            get { return _value.AbilityContentModelsWithFreeAndAbsent; }
            set { SetProperty(ref _value.AbilityContentModelsWithFreeAndAbsent, value, AbilityContentModelsWithFreeAndAbsentProperty);}
        }

        public AbilityContentModel[] AbilityContentModelsWithFreeAndAbsentAndRallyAttack
        {
            get { return _value.AbilityContentModelsWithFreeAndAbsentAndRallyAttack; }
            set { SetProperty(ref _value.AbilityContentModelsWithFreeAndAbsentAndRallyAttack, value, AbilityContentModelsWithFreeAndAbsentAndRallyAttackProperty);}
        }

        public AbilityContentModel[] AbilityContentModelsWithCaptureAndAbsent
        {
            get { return _value.AbilityContentModelsWithCaptureAndAbsent; }
            set { SetProperty(ref _value.AbilityContentModelsWithCaptureAndAbsent, value, AbilityContentModelsWithCaptureAndAbsentProperty);}
        }

        /// <summary>
        /// Set only in the constructor, to Any for offense mode and to Defense otherwise. Later
        /// Invalidate calls with other types leave it unchanged, so it keeps recording the type the
        /// page opened with.
        /// </summary>
        public SoldierType InitialType { get; private set; }

        /// <summary>
        /// Rebuilds every property for the given soldier type. All the troops (Any) get the offense
        /// rows; a single soldier type still counts as offense for the skill lists, but its basic
        /// abilities come out null.
        /// </summary>
        public void Invalidate(SoldierType soldierType)
        {
            // Only Defense makes this false. Any and every single soldier type make it true. When
            // it is false, all four skill arrays below are set to null. For example, Defense gives
            // false and Any gives true.
            var isOffense = soldierType != SoldierType.Defense;

            // 基本能力値
            BasicAbilityContentModels =
                soldierType == SoldierType.Any ? ToBasicAbilityContentModels(_model, _cityAbility).ToIndexedArray() :
                soldierType == SoldierType.Defense ? ToDefenseBasicAbilityContentModels(_model, _cityAbility).ToIndexedArray() :
                null;

            // Takes the soldiers of the requested type from the model, passing true as the second
            // argument. It orders them by type and then by tier, and wraps each one in an item
            // model built with the model and false.
            SoldierItemizationContentModel =
                _model.GetSoldiers(soldierType, true)
                    .OrderByTypeThenByTier()
                    .Select(x => new CitySummarySoldierItemizationContentModel(_model, x, false))
                    .ToIndexedArray();
            // The sum reads back the property that was just assigned, so the list must be set
            // before this line. For example, items with quantities 100, 250 and 40 give 390. An
            // empty list gives 0.
            TotalSoldierQuantity =
                SoldierItemizationContentModel.Select(x => x.Quantity)
                    .Sum();

            // Defending troops are only listed for all the troops. For defense the list is null,
            // and its total becomes 0 through EmptyIfNull.
            SoldierInNormalDefenseItemizationContentModel =
                soldierType == SoldierType.Any ? _model.GetSoldiersInDefense(BattleAggregationTarget.Normal)
                    .OrderByTypeThenByTier()
                    .Select(x => new CitySummarySoldierItemizationContentModel(_model, x, false))
                    .ToIndexedArray() : null;
            // For Any, normal-defense items of 30 and 70 give 100. For every other type, the null
            // list is read as empty, which gives 0.
            TotalSoldierInNormalDefenseQuantity =
                SoldierInNormalDefenseItemizationContentModel.EmptyIfNull()
                    .Select(x => x.Quantity)
                    .Sum();

            // Built the same way as the normal-defense list, except that it asks for the Rally
            // aggregation target. Its total below is computed in the same way.
            SoldierInRallyDefenseItemizationContentModel =
                soldierType == SoldierType.Any ? _model.GetSoldiersInDefense(BattleAggregationTarget.Rally)
                    .OrderByTypeThenByTier()
                    .Select(x => new CitySummarySoldierItemizationContentModel(_model, x, false))
                    .ToIndexedArray() : null;
            TotalSoldierInRallyDefenseQuantity =
                SoldierInRallyDefenseItemizationContentModel.EmptyIfNull()
                    .Select(x => x.Quantity)
                    .Sum();

            // 特技
            AbilityContentModelsWithFreeAndPresent =
                isOffense
                    ? AbilityContentModelExtensions
                          .CreateAbilityContentModels(soldierType,
                                                      _model,
                                                      AbilitySituationType.WithFreeAndPresent)
                          .ToArray()
                    : null;

            // This array and the other three skill arrays come from the same factory, with the
            // same soldier type and model. They differ only in AbilitySituationType. Each is
            // materialized with ToArray, and each is null when isOffense is false.
            AbilityContentModelsWithFreeAndAbsent =
                isOffense
                    ? AbilityContentModelExtensions
                          .CreateAbilityContentModels(soldierType,
                                                      _model,
                                                      AbilitySituationType.WithFreeAndAbsent)
                          .ToArray()
                    : null;

            AbilityContentModelsWithFreeAndAbsentAndRallyAttack =
                isOffense
                    ? AbilityContentModelExtensions
                          .CreateAbilityContentModels(soldierType,
                                                      _model,
                                                      AbilitySituationType.WithFreeAndAbsentAndRallyAttack)
                          .ToArray()
                    : null;

            // The last skill array uses the capture situation. Like the others, it is null for
            // Defense.
            AbilityContentModelsWithCaptureAndAbsent =
                isOffense
                    ? AbilityContentModelExtensions
                          .CreateAbilityContentModels(soldierType,
                                                      _model,
                                                      AbilitySituationType.WithCaptureAndAbsent)
                           .ToArray()
                     : null;
        }

        /// <summary>
        /// An iterator: nothing in it runs until Invalidate enumerates it, and each value is read
        /// from the offense repository, the city ability or _repository at that moment. It yields
        /// fourteen rows, in the order of the yields. The rows use two constructor forms. One takes
        /// a parameter code, a label, a value and a formatter, which here is always
        /// ToSeparateString except for food. The other wraps an AbilityDisplay built from a code, a
        /// value and _masters.
        /// </summary>
        private IEnumerable<AbilityContentModel> ToBasicAbilityContentModels(SoldierModel model, CityAbility cityAbility)
        {
            // The parameter code labels the total-soldiers row. The ability code builds the
            // capacity row below it.
            var soldierPC = ParameterCode.SoldierCapacity;
            var soldierAC = AbilityCode.SoldierCapacity;
            // 攻撃兵-兵力
            yield return
                new AbilityContentModel(ParameterCode.Power,
                                        TermExtensions.TotalSoldiersPower,
                                        model.OffenseSoldierRepository.GetEnabledSoldierPower(),
                                        value => value.ToSeparateString());
            // 攻撃兵-兵数
            yield return
                new AbilityContentModel(soldierPC,
                                        TermExtensions.TotalSoldiers,
                                        model.OffenseSoldierRepository.GetTotalSoldiers(true).GetQuantity(),
                                        value => value.ToSeparateString());
            // 攻撃兵-保有上限
            yield return
                new AbilityContentModel(new AbilityDisplay(soldierAC,
                                                           model.OffenseSoldierRepository.Capacity(),
                                                           _masters));

            // 攻撃兵-行軍兵数
            yield return
                new AbilityContentModel(new AbilityDisplay(AbilityCode.MarchSoldierCapacity,
                                                           cityAbility.MarchSoldierCapacity,
                                                           _masters));

            // 攻撃兵-決戦兵数
            yield return
                new AbilityContentModel(new AbilityDisplay(AbilityCode.RallyAttackSoldierCapacity,
                                                           cityAbility.RallyAttackSoldierCapacity,
                                                           _masters));

            // 攻撃兵-防衛可能兵数
            var soldierCapacityInDefense = ParameterCode.SoldierCapacityInDefense.Ability(AbilityOptionalCode.Battle(BattleAggregationTarget.Normal));
            // The same code object builds the display and also looks up the boosted value, so the
            // label and the number both refer to the Normal battle target. The call passes true as
            // its second argument.
            yield return
                new AbilityContentModel(new AbilityDisplay(soldierCapacityInDefense,
                                                           cityAbility.GetActiveBoostedGainedValue(soldierCapacityInDefense, true),
                                                           _masters));

            // 攻撃兵-決戦時防衛可能兵数
            var soldierCapacityInDefenseWithRally = ParameterCode.SoldierCapacityInDefense.Ability(AbilityOptionalCode.Battle(BattleAggregationTarget.Rally));
            // Same as the normal-defense capacity row, but the code carries the Rally battle
            // target. Its label and its value still come from one shared code object.
            yield return
                new AbilityContentModel(new AbilityDisplay(soldierCapacityInDefenseWithRally,
                                                           cityAbility.GetActiveBoostedGainedValue(soldierCapacityInDefenseWithRally, true),
                                                           _masters));

            // 攻撃兵-兵糧負担
            var inc = (int?)_repository.GetRecoverableValue(new ParameterCode(ResourceType.Food)).HourlyIncrement;
            // The outgo comes from the offense repository. The income above is the hourly
            // increment of the food recoverable value, cast to int?, and a null income counts as 0
            // in the comparison below.
            var dec = model.OffenseSoldierRepository.GetTotalHourlyOutgo();
            // The comparison is strict. An income of 500 with an outgo of 800 sets the flag, but
            // an outgo of exactly 500 does not. With no income, any outgo above 0 sets it, and an
            // outgo of 0 never does.
            var isNegative = dec > (inc ?? 0);
            yield return
                new AbilityContentModel(ParameterCode.SoldierCost,
                                        TermExtensions.FormatHourlyDecrement(ResourceType.Food),
                                        dec,
                                        value => value.FormatHourlyDecrementValue(), isNegative : isNegative);

            // 攻撃兵-応援可能兵数
            yield return
                new AbilityContentModel(new AbilityDisplay(
                    ParameterCode.ReinforcementCapacity.Ability(AbilityType.SoldierRecovery),
                    cityAbility.ReinforcementSoldierCapacity,
                    _masters));

            // 攻撃兵-治療速度
            yield return
                new AbilityContentModel(new AbilityDisplay(
                    ParameterCode.SoldierHealingCapacity.Ability(AbilityType.SoldierRecovery),
                    model.OffenseSoldierRepository.HealingCapacityGainedValue(WoundedSoldiersAggregationTarget.Normal),
                    _masters));

            // 攻撃兵-徴兵速度
            yield return
                new AbilityContentModel(new AbilityDisplay(
                    ParameterCode.SoldierCreationCapacity.Ability(AbilityType.SoldierRecovery),
                    model.OffenseSoldierRepository.CreationCapacityGainedValue(),
                    _masters));

            // 攻撃兵-同時行軍数
            var marchPC = ParameterCode.MarchCount;
            // This row is built from AbilityCode.MarchCount through AbilityDisplay. The next two
            // rows reuse marchPC, the MarchCount parameter code, but each has its own label and
            // its own slot count from the city ability.
            yield return
                new AbilityContentModel(new AbilityDisplay(AbilityCode.MarchCount,
                                                           cityAbility.MarchSlotCount,
                                                           _masters));
            // 攻撃兵-同時支援数
            yield return
                new AbilityContentModel(marchPC,
                                        TermExtensions.ReinforcementSlot,
                                        cityAbility.ReinforcementSlotCount,
                                        value => value.ToSeparateString());

            // 攻撃兵-同時決戦数
            yield return
                new AbilityContentModel(marchPC,
                                        I2.Loc.ScriptLocalization.TermDefinition_CitySummarySoldierView.RallyAttackCount,
                                        cityAbility.RallyAttackCount,
                                        value => value.ToSeparateString());
        }

        /// <summary>
        /// Also an iterator. It yields five rows read from the defense soldier repository: power,
        /// count, capacity, repair speed and part-creation speed. It uses the same two constructor
        /// forms as the offense builder. The power label is made by inserting the defense-soldier
        /// term into the common power format. There are no food, march or slot rows here, and the
        /// cityAbility argument is not read.
        /// </summary>
        private IEnumerable<AbilityContentModel> ToDefenseBasicAbilityContentModels(SoldierModel model,
                                                                                    CityAbility cityAbility)
        {
            // 防衛兵-兵力
            // 「防衛兵」
            yield return
                new AbilityContentModel(
                    ParameterCode.Power,
                    string.Format(I2.Loc.ScriptLocalization.TermDefinition_Common.PowerFormat,
                                  I2.Loc.ScriptLocalization.TermDefinition.DefenseSoldier),
                    model.DefenseSoldierRepository.GetEnabledSoldierPower(),
                    value => value.ToSeparateString());

            // 防衛兵-兵数
            yield return
                new AbilityContentModel(
                    ParameterCode.DefenseSoldierCapacity,
                    I2.Loc.ScriptLocalization.TermDefinition_Common.TotalWeaponCount,
                    model.DefenseSoldierRepository.GetTotalSoldiers(true).GetQuantity(),
                    value => value.ToSeparateString());

            // 防衛兵-保有上限
            yield return
                new AbilityContentModel(new AbilityDisplay(AbilityCode.DefenseSoldierCapacity,
                                                           model.DefenseSoldierRepository.Capacity(),
                                                           _masters));
            // 防衛兵-修理速度
            yield return
                new AbilityContentModel(new AbilityDisplay(
                    ParameterCode.DefenseSoldierRepairingCapacity.Ability(AbilityType.SoldierRecovery),
                    model.DefenseSoldierRepository.HealingCapacityGainedValue(WoundedSoldiersAggregationTarget.Normal),
                    _masters));

            // 防衛兵-部品製造速度
            yield return
                new AbilityContentModel(new AbilityDisplay(
                    ParameterCode.DefenseSoldierCreationCapacity.Ability(AbilityType.SoldierRecovery),
                    model.DefenseSoldierRepository.CreationCapacityGainedValue(),
                    _masters));
        }

        #endregion notify
    }
}
