/*
 * Lists the symbols that can be set on the equipment suite selected in the group model, filtered
 * by a chosen category, along with that suite's abilities. The constructor rebuilds the lists
 * whenever the group's suites change, then selects the default category, which fills them the
 * first time. Invalidate finds the selected suite on the hero, works out its symbol's category,
 * and rebuilds both lists. ChangeEquipmentSuiteSymbolAsync sends the choice and rebuilds once the
 * call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentSuiteSymbolSelectionPageModel : DisposeOnDetachingBindableBase
    {
        #region Notify props

        EquipmentSuiteSymbolCategoryType _SelectedCategoryType;
        public EquipmentSuiteSymbolCategoryType SelectedCategoryType
        {
            get { return _SelectedCategoryType; }
            set { SetProperty(ref _SelectedCategoryType, value); }
        }

        ValiantEquipmentSuiteSymbolContentModel[] _ContentModels;
        public ValiantEquipmentSuiteSymbolContentModel[] ContentModels
        {
            get { return _ContentModels; }
            set { SetProperty(ref _ContentModels, value); }
        }

        AbilityContentModel[] _AbilityContentModels;
        public AbilityContentModel[] AbilityContentModels
        {
            get { return _AbilityContentModels; }
            set { SetProperty(ref _AbilityContentModels, value); }
        }

        #endregion

        /// <summary>
        /// Used as the first selected category and as the target when the suite has no symbol.
        /// </summary>
        EquipmentSuiteSymbolCategoryType DefaultCategory = EquipmentSuiteSymbolCategoryType.War;

        public EquipmentSuiteSymbolCategoryType TargetCategoryType { get; private set; }

        ValiantGroupModel _groupModel;

        public ValiantEquipmentSuiteSymbolSelectionPageModel(ValiantGroupModel groupModel)
        {
            _groupModel = groupModel;

            Disposables.Add(groupModel.EquipmentSuites.Changed.Subscribe(_ => Invalidate()));

            ChangeCategory(DefaultCategory);
        }

        public void ChangeCategory(EquipmentSuiteSymbolCategoryType type)
        {
            SelectedCategoryType = type;
            Invalidate();
        }

        void Invalidate()
        {
            // First throws if the hero has no suite with the selected id.
            var suite = _groupModel.ValiantModel.Hero.Item.AllSuites.First(x => x.Id == _groupModel.SelectedEquipmentSuiteId);
            // Follows the suite's current symbol, not the selected tab, so the two can differ
            // while the user browses.
            TargetCategoryType = suite.EquipmentSuiteSymbolMaster == null
                ? DefaultCategory
                : suite.EquipmentSuiteSymbolMaster.Category;

            ContentModels = CreateContentModels(suite).ToArray();
            AbilityContentModels = suite.CreateAbilityDisplay()
                .Select(x => new AbilityContentModel(x))
                .ToIndexedArray();
        }

        private IEnumerable<ValiantEquipmentSuiteSymbolContentModel> CreateContentModels(EquipmentSuite suite)
        {
            var isEmpty = suite.Equipments.All(x => x.IsEmpty);
            // The first entry is the no-symbol choice, marked current when the suite has no symbol
            // id.
            yield return new ValiantEquipmentSuiteSymbolContentModel(
                suite.Id,
                isEmpty,
                !suite.EquipmentSuiteSymbolMasterId.HasValue);

            // Only symbols in the selected category are offered; one is marked current when its id
            // equals the suite's symbol id.
            var collection = _groupModel.EquipmentSuiteSymbols.Where(x => x.Category == SelectedCategoryType);
            foreach (var master in collection)
            {
                yield return new ValiantEquipmentSuiteSymbolContentModel(
                    master,
                    isEmpty,
                    master.Id == suite.EquipmentSuiteSymbolMasterId);
            }
        }

        public Task ChangeEquipmentSuiteSymbolAsync(int? equipmentSuiteSymbolMasterId)
        {
            return _groupModel.ValiantModel
                .ChangeEquipmentSuiteSymbolAsync(_groupModel.SelectedEquipmentSuiteId, equipmentSuiteSymbolMasterId)
                .OnSuccess(() => Invalidate());
        }
    }
}
