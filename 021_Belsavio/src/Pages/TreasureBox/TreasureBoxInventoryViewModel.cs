/*
 * Turns the inventory's treasure boxes into thumbnail content models for the chest list. The whole
 * list is rebuilt on construction and again each time the inventory's treasure box collection
 * reports a change. It also creates the result dialog model for a chosen chest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using WelneLio.ComponentModel;
using UniRx;

namespace Belsavio.Pages.TreasureBox
{
    public class TreasureBoxInventoryViewModel : DisposeOnDetachingBindableBase
    {
        private readonly InventoryModel _model;

        private IEnumerable<TreasureBoxThumbnailContentModel> _contentModels;

        public TreasureBoxInventoryViewModel(
            InventoryModel model)
        {
            _model = model;

            // The list is filled before subscribing, so the bound list has content from the start.
            UpdateItems();

            // The subscription is kept in Disposables, so it ends when this view model's
            // disposables are disposed.
            Disposables.Add(
                _model.Stackables.TreasureBoxes.Changed
                    .Subscribe(arg =>
                    {
                        UpdateItems();
                    }));
        }

        #region Binding

        public IEnumerable<TreasureBoxThumbnailContentModel> ContentModels
        {
            get
            {
                return _contentModels;
            }
            private set
            {
                SetProperty(ref _contentModels, value);
            }
        }

        #endregion

        private void UpdateItems()
        {
            // ToArray stores a fixed snapshot. Without it, the lazy Select below would run again
            // each time the bound list is enumerated.
            ContentModels = ToTreasureBoxContentModels(_model.Stackables.GetTreasureBoxes()).ToArray();
        }

        static IEnumerable<TreasureBoxThumbnailContentModel> ToTreasureBoxContentModels(
            IEnumerable<DataModels.TreasureBox> treasureBoxes)
        {
            // Null or empty input gives an empty sequence, never null.
            if (treasureBoxes == null || !treasureBoxes.Any())
            {
                return Enumerable.Empty<TreasureBoxThumbnailContentModel>();
            }

            return treasureBoxes.Select(x => new TreasureBoxThumbnailContentModel(x, QuantityDisplayMode.Quantity));
        }

        public TreasureBoxInventoryResultDialogModel CreateTreasureBoxInventoryResultDialogModel(TreasureBoxMaster master)
        {
            // The holder is looked up by the master's Id. The dialog model also receives the whole
            // inventory model.
            var holder = _model.Stackables.GetTreasureBoxHolder(master.Id);
            return new TreasureBoxInventoryResultDialogModel(holder, _model);
        }
    }
}
