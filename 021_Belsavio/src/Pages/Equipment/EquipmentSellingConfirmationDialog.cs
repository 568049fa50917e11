/*
 * Asks the player to confirm selling one equipment item. It shows the item's thumbnail and name,
 * the selling prices, each affected parameter before and after the sale, and any warnings.
 * StartInternal fills the fixed labels and button texts, and OnStart pushes the model's data into
 * the child views now and on every later data context change. Sell asks the model to sell and
 * closes with true once that succeeds; Cancel just closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof (EquipmentSellingConfirmationDialogModel))]
    public class EquipmentSellingConfirmationDialog : ResultDialogBase<bool>,
        IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _priceLabelText;
        [SerializeField]
        private ListView _priceListView;

        [SerializeField]
        private Text _preSalesLabelText;
        [SerializeField]
        private Text _postSalesLabelText;
        [SerializeField]
        private ListView _salesListView;

        [SerializeField]
        private GameObject _warningGroup;
        [SerializeField]
        private Text _warningText;
        
        /// <summary>
        /// Order matters: the first entry is used as Cancel and the second as Sell, so the list
        /// needs at least two buttons.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        Type IDataContextType.DataContextType
        {
            get { return typeof (EquipmentSellingConfirmationDialogModel); }
        }

        public EquipmentSellingConfirmationDialogModel ViewModel
        {
            get { return (EquipmentSellingConfirmationDialogModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A null model leaves the previous bindings and views untouched.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetThumbnail(ViewModel == null ? null : ViewModel.Thumbnail);
                SetPriceContentModels(ViewModel == null ? null : ViewModel.PriceContentModels);
                SetSalesContentModels(ViewModel == null ? null : ViewModel.SalesContentModels);
                SetWarnings(ViewModel == null ? null : ViewModel.Warnings);
            });
            // Applies a data context that is already present when OnStart runs.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetThumbnail(ViewModel == null ? null :ViewModel.Thumbnail);
                SetPriceContentModels(ViewModel == null ? null :ViewModel.PriceContentModels);
                SetSalesContentModels(ViewModel == null ? null :ViewModel.SalesContentModels);
                SetWarnings(ViewModel == null ? null :ViewModel.Warnings);
            }
        }

        CommonButton CancelButton { get { return _footerButtons[0];} }
        CommonButton SellButton { get { return _footerButtons[1];} }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10);
            _descriptionText.text = ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.AreYouReallyOkToSell;
            _priceLabelText.text = ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.SellPrice;
            _preSalesLabelText.text = ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.BeforeSell;
            _postSalesLabelText.text = ScriptLocalization.TermDefinition_EquipmentSellingConfirmationDialog.AfterSell;

            // Cancel gets the cancel sound here. Sell's sound is played by its click handler, and
            // only after a successful sale.
            CancelButton.Sound = SoundEffectNames.Cancel;
            CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            SellButton.Label = ScriptLocalization.TermDefinition_Common.Sell;
        }

        void SetBindingThis(EquipmentSellingConfirmationDialogModel value)
        {
            // The subscriptions are added to DataContextDisposables rather than held by the
            // dialog. They capture the model passed in, so the Sell handler sells that model's
            // item.
            DataContextDisposables.Add(SellButton.Click.Subscribe(() =>
            {
                // The sale runs without being awaited. The sound and Close(true) happen only on
                // success, so a failed sale leaves the dialog open.
                value.SellEquipmentAsync().OnSuccess(() =>
                {
                    this.Play(SoundEffectNames.SellItem);
                    Close(true);
                }).FireAndForget();
            }));
            // Cancel closes without a result argument, unlike the true passed after a sale.
            DataContextDisposables.Add(CancelButton.Click.Subscribe(_ => Close()));
        }

        private void SetThumbnail(EquipmentThumbnailContentModel value)
        {
            _thumbnailContent.DataContext = value;
            // The name comes from the equipment inside the thumbnail model.
            _nameText.text = value.Equipment.Name;
        }

        private void SetPriceContentModels(ParameterContentModel[] value)
        {
            _priceListView.DataContext = value;
        }

        private void SetSalesContentModels(ParameterVariationValueContentModel[] value)
        {
            _salesListView.DataContext = value;
        }

        private void SetWarnings(string[] value)
        {
            // The warning group is shown only when there is at least one warning, and several
            // warnings appear one per line.
            _warningGroup.SetActive(value.EmptyIfNull().Any());
            _warningText.text = string.Join("\n", value);
        }
    }
}
