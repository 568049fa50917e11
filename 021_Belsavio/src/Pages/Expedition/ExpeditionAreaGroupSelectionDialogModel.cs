/*
 * Builds one content entry per area group master of the expedition model and reports which area
 * group the user picks. On first attach, each entry is paired with a count of completed expedition
 * abilities among the collection statuses whose destination lies in that group's areas. The model
 * also observes the dialog's closing value and is observable in turn. A non-null value is stored
 * as AreaGroupMaster with Result set to Select, and the model itself is pushed to subscribers
 * through a subject. Errors and completion pass straight through to that subject.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio.Pages.Expedition
{
    public partial class ExpeditionAreaGroupSelectionDialogModel : DisposeOnDetachingBindableBase, System.IObservable<ExpeditionAreaGroupSelectionDialogModel>, System.IObserver<object>
    {
        public ExpeditionAreaGroupSelectionDialogModel(ExpeditionModel expeditionModel)
        {
            this._expeditionModel = expeditionModel;
        }

        public ExpeditionAreaGroupSelectionDialogContentModel[] ContentModels
        {
            get { return this._value.ContentModels; }
            set
            {
                // SetProperty writes through a ref into the NotifyRecord struct field, so the
                // value lives in _value and change notification reuses the one static args
                // instance.
                this.SetProperty(ref this._value.ContentModels, value, ContentModelsProperty);
            }
        }
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // ToArray runs the lazy iterator once at attach time, so the counts are not recomputed
            // each time a binding reads ContentModels.
            this.ContentModels = this.CreateContentModels().ToArray();
        }

        private IEnumerable<ExpeditionAreaGroupSelectionDialogContentModel> CreateContentModels()
        {
            foreach (var areaGroupMaster in this._expeditionModel.AreaGroupMasters)
            {
                // The destination query is deferred and is re-enumerated by Any for every status
                // tested on the next line.
                var destinations = areaGroupMaster.Areas.SelectMany(x => x.Nodes.Select(y => y.ExpeditionDestinationMaster));
                // This counts statuses, not abilities. For example, a group whose two areas have 3
                // and 2 nodes gives 5 destinations. A status counts once if its destination Id
                // matches any of them and its ability is completed, even if that destination
                // appears twice.
                var collectionStatus = this._expeditionModel.ExpeditionCollectionStatuses.Items.Where(x => destinations.Any(d => d.Id == x.ExpeditionDestinationMaster.Id)).Count(x => x.IsExpeditionAbilityCompleted());
                yield return new ExpeditionAreaGroupSelectionDialogContentModel(areaGroupMaster, collectionStatus);
            }
        }

        private struct NotifyRecord
        {
            public ExpeditionAreaGroupSelectionDialogContentModel[] ContentModels;
        }
        private NotifyRecord _value;

        private ExpeditionModel _expeditionModel;

        /// <summary>
        /// How the dialog ended: it sends the model only when an area group is selected.
        /// </summary>
        public enum ReturnMode
        {
            Select,
        }

        public ReturnMode Result { get; private set; }

        /// <summary>
        /// The area group selected in the dialog.
        /// </summary>
        public Belsavio.DataModels.ExpeditionAreaGroupMaster AreaGroupMaster { get; private set; }

        private readonly System.Reactive.Subjects.Subject<ExpeditionAreaGroupSelectionDialogModel> _selected = new System.Reactive.Subjects.Subject<ExpeditionAreaGroupSelectionDialogModel>();

        public System.IDisposable Subscribe(System.IObserver<ExpeditionAreaGroupSelectionDialogModel> observer)
        {
            return this._selected.Subscribe(observer);
        }

        /// <summary>
        /// The dialog closes with the selected master, or with null from its close button.
        /// </summary>
        void System.IObserver<object>.OnNext(object value)
        {
            // A null value comes from the close button, so nothing is stored or sent to
            // subscribers.
            if (value == null) { return; }

            this.AreaGroupMaster = (Belsavio.DataModels.ExpeditionAreaGroupMaster)value;
            this.Result = ReturnMode.Select;
            // AreaGroupMaster and Result are set before this call, so subscribers can read them
            // from the model they receive.
            this._selected.OnNext(this);
        }

        void System.IObserver<object>.OnError(System.Exception error)
        {
            this._selected.OnError(error);
        }

        void System.IObserver<object>.OnCompleted()
        {
            this._selected.OnCompleted();
        }
    }
}
