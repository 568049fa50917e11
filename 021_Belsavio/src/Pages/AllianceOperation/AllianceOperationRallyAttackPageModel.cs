/*
 * Base model for a rally attack list, either sent or received depending on the flag. The group
 * model binds rally items into an observable collection. Each collection change calls a virtual
 * hook that subclasses override to refresh their text. Both subscriptions are disposed with the
 * page.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationRallyAttackPageModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public string ContentText;
        }

        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs ContentTextProperty =
            new PropertyChangedEventArgs("ContentText");
        public string ContentText
        {
            get { return _value.ContentText; }
            set { this.SetProperty(ref _value.ContentText, value, ContentTextProperty); }
        }

        public AllianceOperationRallyAttackPageModel(AllianceOperationGroupModel groupModel, bool isSent)
        {
            GroupModel = groupModel;

            var rallyAttacks = new ObservableCollection<AllianceOperationRallyAttackContentModel>();
            // This subscribes before BindRallyAttacks, so changes made during binding also reach
            // the hook, even before a subclass constructor body has run.
            Disposables.Add(rallyAttacks
                .CollectionChangedAsObservable()
                .Subscribe(x => { OnRallyAttacksItemChanged(); }));
            Disposables.Add(groupModel.BindRallyAttacks(rallyAttacks, isSent));

            RallyAttacks = rallyAttacks;
        }

        private AllianceOperationGroupModel GroupModel
        { get; set; }

        public ObservableCollection<AllianceOperationRallyAttackContentModel> RallyAttacks
        { get; private set; }

        /// <summary>
        /// Does nothing by default; subclasses override it to react after each collection change.
        /// </summary>
        protected virtual void OnRallyAttacksItemChanged() { }
    }
}
