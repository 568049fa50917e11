/*
 * Shows one past smithy result as a clickable row: the equipment thumbnail and name, the date it
 * was acquired and a message, all read from a SmithyCraftEquipmentHistoryContentModel. The view
 * fills these fields and subscribes a click handler on start, and again each time the data context
 * changes to a non-null model. The subscription goes into DataContextDisposables, so it belongs to
 * that model. A click runs ShowDialogIterator as a fire-and-forget coroutine, which picks a report
 * dialog by the model's smithy info type and waits while it is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using Belsavio.Common;
using System.Collections;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Thumbnail;
using System;
using GeneratedCommon.Tasks;
namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftEquipmentHistoryContentModel))]
    public partial class SmithyCraftEquipmentHistoryContent : CommonTangibleView, IComposite, IDialogUser, IDataContextType
    {
        [SerializeField]
        private ContentControl _thumbnailContent;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private Text _dateText;
        [SerializeField]
        private Text _messageText;
    }

    public partial class SmithyCraftEquipmentHistoryContent
    {
        System.Type IDataContextType.DataContextType { get { return typeof(SmithyCraftEquipmentHistoryContentModel); } }
        public SmithyCraftEquipmentHistoryContentModel ViewModel { get { return (SmithyCraftEquipmentHistoryContentModel)DataContext; } }

        /// <summary>
        /// The DataContextChanged subscription handles models set after this point, and the block
        /// after it fills the view from a context already set when Start runs. A null context
        /// leaves every field as it was.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) { return; }
                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetAcquiredDate(ViewModel?.AcquiredDate ?? default(DateTimeOffset));
                SetMessage(ViewModel?.Message);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEquipment(ViewModel?.Equipment);
                SetAcquiredDate(ViewModel?.AcquiredDate ?? default(DateTimeOffset));
                SetMessage(ViewModel?.Message);
            }
        }
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }
        private void SetBindingThis(SmithyCraftEquipmentHistoryContentModel value)
        {
            // The handler captures this model, so a click opens the report for the model bound
            // when the subscription was made. FireAndForget means the click handler does not wait
            // for the dialog coroutine.
            DataContextDisposables.Add(this.Click.Subscribe(_ => TaskHelper.StartCoroutine(ShowDialogIterator(value)).FireAndForget()));
        }

        private void SetEquipment(DataModels.Equipment value)
        {
            // A new thumbnail model is made on each call. The value must be non-null, because its
            // Name is read on the next line.
            _thumbnailContent.DataContext = new EquipmentThumbnailContentModel(value, QuantityDisplayMode.Hidden)
            {
                ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
            };
            _nameText.text = value.Name;
        }
        private void SetAcquiredDate(DateTimeOffset value)
        {
            _dateText.text = value.Format();
        }

        private void SetMessage(string value)
        {
            _messageText.text = value;
        }

        IEnumerator ShowDialogIterator(SmithyCraftEquipmentHistoryContentModel value)
        {
            SmithyReportDialogModelBase dialog;
            // A craft opens its own report (the craft report, for viewing only, with the card the craft found). The
            // reroll report that CreateDialogModel builds has no dialog here, so a reroll gets the strengthen report,
            // which lists the equipment as a single item.
            if (value.SmithyInfo.Discriminator == SmithyInfoType.Craft)
            {
                dialog = value.CreateDialogModel();
            }
            else
            {
                // The strengthen report is built from the history entry's equipment and
                // acquisition date, plus an acquisition message made from the equipment's item
                // code.
                dialog = new SmithyStrengthenReportDialogModel(
                    value.Equipment,
                    value.AcquiredDate,
                    new AcquisitionMessageDialogModel(value.Equipment.ToItemCodeNumber(1).ToItemCodeNumbers()));
            }
            // Yielding the task keeps this coroutine running until ShowDialogAsync completes.
            yield return this.ShowDialogAsync(dialog);
        }
    }
}
