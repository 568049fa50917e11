/*
 * Builds the display rows for a city building's primary parameters and keeps each row's text
 * current. Create looks up the building type's ability codes in a static table. In war-event light
 * mode it also adds a Normal-target healing-capacity code for Hospital and Wall. It then maps each
 * code to a resource row or an option row. Each row computes its numbers once in its constructor
 * and again on every relevant observable event, always through UpdateValue. Its subscriptions are
 * held in Disposables.
 */
#nullable enable
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Models;
using System;
using Belsavio.DataModels;
using System.Reactive.Linq;

namespace Belsavio.Pages.City
{
    public abstract class CityBuildingPrimaryParameterContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Building types absent from this table get no primary parameter rows. Wall is the
        /// only type with two rows: capacity and repair capacity.
        /// </summary>
        private static Dictionary<BuildingMasterType, IEnumerable<AbilityCode>> _abilityCodeTable = new Dictionary<BuildingMasterType, IEnumerable<AbilityCode>>() {
            { BuildingMasterType.Farm, EnumerableEx.Singleton(ParameterCode.Food.Ability()) },
            { BuildingMasterType.LogginCamp, EnumerableEx.Singleton(ParameterCode.Wood.Ability()) },
            { BuildingMasterType.Quarry, EnumerableEx.Singleton(ParameterCode.Stone.Ability()) },
            { BuildingMasterType.Mine, EnumerableEx.Singleton(ParameterCode.Ore.Ability()) },
            { BuildingMasterType.Marketplace, EnumerableEx.Singleton(ParameterCode.Coin.Ability()) },
            { BuildingMasterType.Hospital, EnumerableEx.Singleton(ParameterCode.SoldierHealingCapacity.Ability(AbilityType.Value, AbilityOptionalCode.HealingCapacity(WoundedSoldiersAggregationTarget.Any))) },
            { BuildingMasterType.Barracks, EnumerableEx.Singleton(ParameterCode.SoldierCapacity.Ability()) },
            { BuildingMasterType.Wall, new AbilityCode[] { ParameterCode.DefenseSoldierCapacity.Ability(), ParameterCode.DefenseSoldierRepairingCapacity.Ability(AbilityType.Value, AbilityOptionalCode.HealingCapacity(WoundedSoldiersAggregationTarget.Any)) } },
        };

        /// <summary>
        /// Stays empty for an option row whose parameter code matches none of the four branches in
        /// its constructor, because UpdateValue is never called for it.
        /// </summary>
        private string _displayValue = string.Empty;

        public AbilityCode Code { get; protected set; }
        /// <summary>
        /// Not a notifying property; only DisplayValue raises a change notification.
        /// </summary>
        public long Quantity { get; protected set; }
        /// <summary>
        /// Null means the row has no upper bound and shows only the quantity; resource rows always
        /// pass null.
        /// </summary>
        public long? MaxQuantity { get; protected set; }

        /// <summary>
        /// With a maximum, the two ToSeparateString results are joined by '/', for example quantity
        /// 30 and max 50 give "30/50"-style text; without one, only the quantity is formatted.
        /// </summary>
        private string Format(long quantity, long? maxQuantity)
            => maxQuantity != null
            ? $"{quantity.ToSeparateString()}/{maxQuantity.Value.ToSeparateString()}"
            : $"{quantity.ToSeparateString()}";

        public string DisplayValue
        {
            get => _displayValue;
            protected set => SetProperty(ref _displayValue, value);
        }

        /// <summary>
        /// Returns null, not an empty sequence, for building types missing from the table, so
        /// callers must check for null.
        /// </summary>
        public static IEnumerable<CityBuildingPrimaryParameterContentModel>? Create(BuildingOutline outline, CityModel model)
        {
            var type = outline.BuildingMaster.Discriminator;
            if (!_abilityCodeTable.TryGetValue(type, out var originalCodes))
            {
                return null;
            }

            // Light mode adds a second healing row aggregated over Normal wounded soldiers, next
            // to the table's Any row; buildings other than Hospital and Wall are unaffected.
            if (model.IsWarEventLightMode)
            {
                ParameterCode? healingCapacity = null;
                switch (type)
                {
                    case BuildingMasterType.Hospital:
                        healingCapacity = ParameterCode.SoldierHealingCapacity;
                        break;
                    case BuildingMasterType.Wall:
                        healingCapacity = ParameterCode.DefenseSoldierRepairingCapacity;
                        break;
                }

                if (healingCapacity != null)
                {
                    var option = AbilityOptionalCode.HealingCapacity(WoundedSoldiersAggregationTarget.Normal);
                    originalCodes = originalCodes.ConcatOrEmpty(healingCapacity!.Value.Ability(AbilityType.Value, option));
                }
            }

            // Resource parameters get hourly-increment rows; every other parameter gets a soldier
            // capacity or healing row.
            var codes = originalCodes.Select(code => code.ParameterCode.IsResource
                ? new CityBuildingPrimaryParameterResourceContentModel(code, model) as CityBuildingPrimaryParameterContentModel
                : new CityBuildingPrimaryParameterOptionContentModel(code, model) as CityBuildingPrimaryParameterContentModel
            );
            // The sequence is deferred, so each enumeration constructs fresh row models, each with
            // its own subscriptions.
            return codes;
        }

        /// <summary>
        /// Quantity and MaxQuantity are set before DisplayValue so that listeners reacting to the
        /// DisplayValue notification already read the new numbers.
        /// </summary>
        protected void UpdateValue(long quantity, long? maxQuantity)
        {
            Quantity = quantity;
            MaxQuantity = maxQuantity;
            DisplayValue = Format(quantity, maxQuantity);
        }
    }

    public class CityBuildingPrimaryParameterResourceContentModel : CityBuildingPrimaryParameterContentModel
    {
        public CityBuildingPrimaryParameterResourceContentModel(AbilityCode code, CityModel model)
        {
            Code = code;
            // The value is the parameter's hourly increment with no maximum; it is computed here
            // so the row has text before the first resource event.
            UpdateValue(model.GetRecoverableValue(code.ParameterCode).GetHourlyIncrement(), null);

            // Each ResourceChanged event recomputes from the model, ignoring the event payload;
            // the subscription ends when Disposables is disposed.
            Disposables.Add(model.Current.ResourceChanged.Subscribe(_ =>
            {
                UpdateValue(model.GetRecoverableValue(code.ParameterCode).GetHourlyIncrement(), null);
            }));
        }
    }

    public class CityBuildingPrimaryParameterOptionContentModel : CityBuildingPrimaryParameterContentModel
    {
        /// <summary>
        /// Offense parameters bind to the hospital's offense soldier repository and defense
        /// parameters to its defense repository. Any other parameter code binds nothing.
        /// </summary>
        public CityBuildingPrimaryParameterOptionContentModel(AbilityCode code, CityModel model)
        {
            Code = code;
            var parameterCode = code.ParameterCode;
            var option = code.Option;
            var hospital = model.Hospital;

            if (parameterCode == ParameterCode.SoldierCapacity)
            {
                BindCapacity(parameterCode, model, hospital.OffenseSoldierRepository);
            }
            else if (parameterCode == ParameterCode.SoldierHealingCapacity)
            {
                BindHealingCapacity(parameterCode, option, model, hospital.OffenseSoldierRepository);
            }
            else if (parameterCode == ParameterCode.DefenseSoldierCapacity)
            {
                BindCapacity(parameterCode, model, hospital.DefenseSoldierRepository);
            }
            else if (parameterCode == ParameterCode.DefenseSoldierRepairingCapacity)
            {
                BindHealingCapacity(parameterCode, option, model, hospital.DefenseSoldierRepository);
            }
        }

        /// <summary>
        /// Shows total soldiers against the repository's capacity.
        /// </summary>
        private void BindCapacity(ParameterCode parameterCode, CityModel model, SoldierRepositoryBase repository)
        {
            Action act = () =>
            {
                UpdateValue(repository.GetTotalSoldiers(true).GetQuantity(), repository.Capacity());
            };

            // Runs once immediately, because the observables below only fire on later changes.
            act();

            // Both streams are mapped to object so that Merge can combine two event streams of
            // different element types; the values are discarded.
            var events = repository.Soldiers.Changed.Select(x => default(object))
                .Merge(model.Repository.BuildingOutlines.Changed.Select(x => default(object)));

            Disposables.Add(events.Subscribe(_ => act()));
        }

        /// <summary>
        /// Shows wounded soldiers for the option's aggregation target against the healing capacity
        /// gained for that same target.
        /// </summary>
        private void BindHealingCapacity(ParameterCode parameterCode, AbilityOptionalCode optionCode, CityModel model, SoldierRepositoryBase repository)
        {
            Action act = () =>
            {
                UpdateValue(repository.GetWoundedSoldiers(true, optionCode.WoundedSoldiersAggregationTarget).GetQuantity(), repository.HealingCapacityGainedValue(optionCode.WoundedSoldiersAggregationTarget));
            };

            act();

            // The inventory is picked by the same aggregation target as the displayed quantity, so
            // the row only refreshes on changes that affect it; Any counts both inventories, as
            // GetWoundedSoldiers does, so both are watched.
            var target = optionCode.WoundedSoldiersAggregationTarget;
            var wounded = target == WoundedSoldiersAggregationTarget.Any
                ? repository.GetWoundedSoldierInventory(WoundedSoldiersAggregationTarget.Normal).Changed.Merge(repository.GetWoundedSoldierInventory(WoundedSoldiersAggregationTarget.LightMode).Changed)
                : repository.GetWoundedSoldierInventory(target).Changed;
            // A change in building outlines also triggers a refresh, as in BindCapacity.
            var events = wounded.Select(x => default(object))
                .Merge(model.Repository.BuildingOutlines.Changed.Select(x => default(object)));

            Disposables.Add(events.Subscribe(_ => act()));
        }
    }
}
