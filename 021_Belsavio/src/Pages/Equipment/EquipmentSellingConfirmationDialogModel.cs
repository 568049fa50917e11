/*
 * Prepares everything the selling confirmation dialog shows for one equipment item, and performs
 * the sale. The constructor computes all display data at once: a thumbnail, the price list,
 * before-and-after values for each priced parameter, and warnings. None of it is recomputed later.
 * SellEquipmentAsync hands the equipment id to the inventory model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentSellingConfirmationDialogModel
    {
        /// <summary>
        /// A parameter code with a current and a new value, set only through the constructor.
        /// </summary>
        public struct SalesInfo
        {
            public SalesInfo(ParameterCode code, long currentValue, long newValue)
            {
                Code = code;
                CurrentValue = currentValue;
                NewValue = newValue;
            }

            public ParameterCode Code { get; private set; }
            public long CurrentValue { get; private set; }
            public long NewValue { get; private set; }
        }

        readonly InventoryModel _inventoryModel;
        Belsavio.DataModels.Equipment _equipment;

        public EquipmentSellingConfirmationDialogModel(InventoryModel inventoryModel, Belsavio.DataModels.Equipment equipment)
        {
            _inventoryModel = inventoryModel;
            _equipment = equipment;

            // The thumbnail shows a single item with no quantity label.
            Thumbnail = new EquipmentThumbnailContentModel(equipment, QuantityDisplayMode.Hidden, 1)
            {
                ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
            };
            PriceContentModels = equipment.SellingPrices.Select(x => new ParameterContentModel(x)).ToArray();
            // ToArray runs the iterator immediately, so the before and after values are a snapshot
            // of the inventory at construction.
            SalesContentModels = GetSalesContentModels(equipment.SellingPrices).ToArray();
            Warnings = Validate().ToArray();
        }

        public EquipmentThumbnailContentModel Thumbnail { get; private set; }
        public ParameterContentModel[] PriceContentModels { get; private set; }
        public ParameterVariationValueContentModel[] SalesContentModels { get; private set; }
        public string[] Warnings { get; private set; }

        private IEnumerable<ParameterVariationValueContentModel> GetSalesContentModels(
            IEnumerable<ParameterIndexedValue> sellingPrices)
        {
            foreach (var sp in sellingPrices)
            {
                var current = _inventoryModel.GetCurrent(sp.Code);
                // The new value is the current one plus the price. For example, a current value of
                // 500 and a selling price of 120 give 500 before and 620 after.
                yield return new ParameterVariationValueContentModel(sp.Code, current.Value, current.Value + sp.Value);
            }
        }

        private IEnumerable<string> Validate()
        {
            // The two checks are independent, so an item can produce zero, one or two warnings,
            // with the enhancer warning first.
            if (_equipment.HasEnhancer)
            {
                yield return ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.ThoseCardSetInEquipmentWillBeVanished;
            }
            if (_equipment.IsValuable)
            {
                yield return ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.ValuableEquimentIsTargeted;
            }
        }

        internal Task SellEquipmentAsync()
        {
            return _inventoryModel.SellEquipmentAsync(_equipment.Id);
        }
    }
}
