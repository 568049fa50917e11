/*
 * Decides whether an instance ability can be redrawn. It checks the recipe's required materials
 * against the material inventory and the coin cost against the current coin resource. LackTypes
 * gathers both shortfalls as flags, which CanRedraw and the extension helpers read. Changed tells
 * listeners when either source may have changed.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
    public class RedrawInstanceAbilityInfo {
        private readonly SyncRepository _repository;
        private ICurrentRepository _currentRepository;
        private INotifyItemChangedInventory<Material> _inventoryMaterial;

        private IObservable<object> _changed;
        
        public IInstanceAbilityRedrawRecipeMaster RecipeMaster { get; }
        /// <summary>
        /// Built on first access and then cached, so every subscriber shares one merged stream of
        /// resource and material changes.
        /// </summary>
        public IObservable<object> Changed => _changed ?? (
            _changed = Observable.Merge(
                _currentRepository.ResourceChanged.Select(x => (object)x),
                _inventoryMaterial.Changed.Select(x => (object)x)));
        
        public RedrawInstanceAbilityInfo(SyncRepository repository, IInstanceAbilityRedrawRecipeMaster recipeMaster) {
            _repository = repository;
            _currentRepository = repository.Current;
            _inventoryMaterial = repository.Materials;
            this.RecipeMaster = recipeMaster;
        }

        public CraftSufficiency<Material> GetRedrawSufficiency() => new CraftSufficiency<Material>(_inventoryMaterial, RecipeMaster.RequiredMaterials);

        /// <summary>
        /// The recipe cost is divided by the ratio derived from the city's craft cost gain and then
        /// rounded; with a recipe cost of 1000 and a ratio of 2, the cost is 500.
        /// </summary>
        public int Cost => (int)Math.Round(OriginalCost / AbilityExtensions.GainToRatio(_repository.CityAbility.CraftCostGain));
        public int OriginalCost => this.RecipeMaster.Cost;
        public RequirementResource GetRequirementCost() => new RequirementResource(new ParameterIndexedValue(ParameterCode.Coin, Cost)).With(_repository.RequiredRepository);

        public bool CanRedraw => LackTypes == RedrawInstanceAbilityLack.None;

        /// <summary>
        /// Recomputed on each read, with a new sufficiency check built every time; both flags can
        /// be set at once.
        /// </summary>
        internal RedrawInstanceAbilityLack LackTypes {
            get {
                var ret = RedrawInstanceAbilityLack.None;
                if (!GetRedrawSufficiency().IsEnough) ret |= RedrawInstanceAbilityLack.Material;
                // ResourceType.Coin is cast to ParameterCode by its numeric value.
                var current = this._currentRepository.GetCurrentIncrement((ParameterCode)ResourceType.Coin);
                if (current < Cost) ret |= RedrawInstanceAbilityLack.Coin;
                return ret;
            }
        }
    }

    public static class RedrawInstanceAbilityLackExtensions {
        /// <summary>
        /// Passing None as the target always returns true.
        /// </summary>
        internal static bool HasFlag(this RedrawInstanceAbilityLack self, RedrawInstanceAbilityLack target) => (self & target) == target;

        public static bool LacksCoin(this RedrawInstanceAbilityInfo self) => HasFlag(self.LackTypes, RedrawInstanceAbilityLack.Coin);
        public static bool LacksMaterial(this RedrawInstanceAbilityInfo self) => HasFlag(self.LackTypes, RedrawInstanceAbilityLack.Material);
    }
}
