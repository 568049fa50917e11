/*
 * Lets the user pick a destination suite to swap with the equipment suite selected in the group
 * model. The constructor builds one swap entry per suite in the group's EquipmentSuites, with the
 * selected suite flagged as source. It then shows that suite's equipment. Select marks at most one
 * destination, never the source, and Invalidate recomputes the equipment list, CanSwap, and the
 * before and after entries. SwapEquipmentSuiteAsync sends the source and destination ids to the
 * valiant model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentSuiteSwapPageModel : DisposeOnDetachingBindableBase
    {
        #region Notify props

        Belsavio.DataModels.Valiant _Valiant;
        public Belsavio.DataModels.Valiant Valiant
        {
            get { return _Valiant; }
            set { SetProperty(ref _Valiant, value); }
        }

        ValiantEquipmentContentModel[] _EquipmentContents;
        public ValiantEquipmentContentModel[] EquipmentContents
        {
            get { return _EquipmentContents; }
            set { SetProperty(ref _EquipmentContents, value); }
        }

        ValiantEquipmentSuiteSwapContentModel _BeforeSuiteContentModel;
        public ValiantEquipmentSuiteSwapContentModel BeforeSuiteContentModel
        {
            get { return _BeforeSuiteContentModel; }
            set { SetProperty(ref _BeforeSuiteContentModel, value); }
        }

        ValiantEquipmentSuiteSwapContentModel _AfterSuiteContentModel;
        public ValiantEquipmentSuiteSwapContentModel AfterSuiteContentModel
        {
            get { return _AfterSuiteContentModel; }
            set { SetProperty(ref _AfterSuiteContentModel, value); }
        }

        ValiantEquipmentSuiteSwapContentModel[] _EquipmentSuiteContentModels;
        public ValiantEquipmentSuiteSwapContentModel[] EquipmentSuiteContentModels
        {
            get { return _EquipmentSuiteContentModels; }
            set { SetProperty(ref _EquipmentSuiteContentModels, value); }
        }

        bool _CanSwap;
        public bool CanSwap
        {
            get { return _CanSwap; }
            set { SetProperty(ref _CanSwap, value); }
        }

        #endregion

        ValiantGroupModel GroupModel { get; set; }

        public ValiantEquipmentSuiteSwapPageModel(ValiantGroupModel groupModel)
        {
            GroupModel = groupModel;
            Valiant = GroupModel.CurrentValiant.Item;
            // Built once: the source flag reflects SelectedEquipmentSuiteId at construction time.
            EquipmentSuiteContentModels = CreateEquipmentSuiteSwapContentModels().ToArray();
            Invalidate(GroupModel.SelectedEquipmentSuiteId);
        }

        /// <summary>
        /// Shows the equipment of the suite with the given id, taken from the hero's AllSuites.
        /// First throws if no suite has that id.
        /// </summary>
        void Invalidate(int slotId)
        {
            var suite = GroupModel.CurrentValiant.Item.AllSuites.First(x => x.Id == slotId);
            EquipmentContents = ToEquipmentContentModels(suite.Equipments).ToArray();
            CanSwap = EquipmentSuiteContentModels.Any(x => x.IsDestination);
            // BeforeSuiteContentModel is the source entry, or null if none is flagged.
            BeforeSuiteContentModel = EquipmentSuiteContentModels.FirstOrDefault(x => x.IsSource);
            // AfterSuiteContentModel stays null until a destination is chosen.
            AfterSuiteContentModel = EquipmentSuiteContentModels.FirstOrDefault(x => x.IsDestination);
        }

        IEnumerable<ValiantEquipmentContentModel> ToEquipmentContentModels(IEnumerable<EquipmentSlot> slots)
        {
            // Sorted by Index so slots show in slot order whatever order the suite stores them in.
            foreach (var slot in slots.OrderBy(x => x.Index))
            {
                yield return new ValiantEquipmentContentModel(slot);
            }
        }

        IEnumerable<ValiantEquipmentSuiteSwapContentModel> CreateEquipmentSuiteSwapContentModels()
        {
            foreach (var suite in GroupModel.EquipmentSuites.Items)
            {
                // True when every slot is empty, including a suite with no slots.
                var isEmpty = suite.Equipments.All(x => x.IsEmpty);
                // The symbol master is read only when the suite has a symbol id.
                var symbol = suite.EquipmentSuiteSymbolMasterId.HasValue
                    ? suite.EquipmentSuiteSymbolMaster
                    : null;
                yield return new ValiantEquipmentSuiteSwapContentModel(
                    suite.Id,
                    isEmpty,
                    suite.IsLocked,
                    symbol,
                    suite.Id == GroupModel.SelectedEquipmentSuiteId);
            }
        }

        public void Select(int slotId)
        {
            foreach (var x in EquipmentSuiteContentModels)
            {
                // With source 1, Select(2) makes only entry 2 the destination. Select(1) clears
                // every destination, so CanSwap becomes false, while suite 1's equipment is shown.
                x.IsDestination = x.IsSource ? false : x.SlotId == slotId;
            }
            Invalidate(slotId);
        }

        public Task SwapEquipmentSuiteAsync()
        {
            // Requires a chosen destination, i.e. CanSwap true; First throws otherwise.
            var destinationSlotId = EquipmentSuiteContentModels.First(x => x.IsDestination).SlotId;
            return GroupModel.ValiantModel.SwapEquipmentSuiteAsync(GroupModel.SelectedEquipmentSuiteId, destinationSlotId);
        }
    }
}
