/*
 * Shows the player's chests in a grid. Binding pushes the view model's ContentModels into a
 * virtualizing grid and an empty-state text. A tap or long press on a chest asks the view model
 * for that chest's result dialog and shows it. SetData checks and applies a new data context,
 * fills the list and then wires the item events. SourcePropertyChanged reapplies the list each
 * time the view model reports that ContentModels changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;

using UniRx;
using UnityEngine;
using UnityEngine.UI;

using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using Belsavio.Common.Thumbnail;


namespace Belsavio.Pages.TreasureBox
{
    [DataContextType(typeof(TreasureBoxInventoryViewModel))]
    public partial class TreasureBoxInventoryView : CommonView,
        IDataContextType,
        IAssetConsumer,
        IAudioConsumer,
        IDialogUser
    {
        /// <summary>
        /// Exposed only as an IObservable through TreasureBoxClicked, so outside code can subscribe
        /// but cannot push values.
        /// </summary>
        private readonly Subject<DataModels.TreasureBox> _treasureBoxClicked = new Subject<DataModels.TreasureBox>();

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private VirtualizingGridListView _contentListView;

        [SerializeField]
        private CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(TreasureBoxInventoryViewModel);
            }
        }

        protected override void StartInternal()
        {
            // The localized title and back label are set once, at start.
            _titleText.text      = ScriptLocalization.TermDefinition_Common.TreasureChest;
            _returnButton.Label  = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void OnDataInitialized(TreasureBoxInventoryViewModel data)
        {
            // Both subscriptions go into DataContextDisposables, not a field of the view, so their
            // lifetime follows that collection.
            DataContextDisposables.Add(
                _contentListView.ItemClicked.Subscribe(m => OnItemClicked(m)),
                _contentListView.ItemHeld.Subscribe(m => OnItemHeld(m))
            );
        }

        /// <summary>
        /// A chest tapped or held in the list opens its result dialog, from which it is opened.
        /// </summary>
        private void OnItemClicked(ItemEventPattern e)
        {
            // Null items and items of any other type are ignored.
            var content = e.EventArgs.Item as TreasureBoxThumbnailContentModel;
            if (content == null)
            {
                return;
            }
            // The dialog task is not awaited. FireAndForget lets the click handler return at once.
            this.GetDialogGroup().ShowDialogAsync(ViewModel.CreateTreasureBoxInventoryResultDialogModel(content.TreasureBox)).FireAndForget();
        }

        private void OnItemHeld(ItemEventPattern e)
        {
            // A long press behaves exactly like a tap.
            OnItemClicked(e);
        }

        public IObservable<DataModels.TreasureBox> TreasureBoxClicked
        {
            get
            {
                return _treasureBoxClicked;
            }
        }

        [BindingProperty("ContentModels")]
        public IEnumerable<TreasureBoxThumbnailContentModel> ContentModels
        {
            set
            {
                // Null and empty both count as having no chests, and the localized no-chest
                // message is shown. Any chest in the list clears the text.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_TreasureBoxInventoryView.NoChestFound;
                // Null becomes an empty array, so the grid always receives a non-null array.
                _contentListView.DataContext = value.EmptyIfNull().ToArray();
            }
        }

        public Task AwaitReturn(CancellationToken ct) {
            // The cancel sound is set on every call, before the wait starts.
            _returnButton.Sound = SoundEffectNames.Cancel;
            // Completes on the first click after this call. The ct token cancels the wait.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public TreasureBoxInventoryViewModel ViewModel
        {
            get
            {
                return (TreasureBoxInventoryViewModel)DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored. In Unity, this == null is true once the component has been
            // destroyed, so a destroyed view skips the update as well.
            if (source == null || this == null)
            {
                return;
            }
            var data = source as TreasureBoxInventoryViewModel;
            if (data == null)
            {
                // A non-null source of the wrong type throws instead of being ignored.
                throw new InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Pages.TreasureBox.TreasureBoxInventoryViewModel");
            }
            base.SetData(source);
            SetData(data);
        }

        private void SetData(TreasureBoxInventoryViewModel data)
        {
            // The list is filled before the item subscriptions are added. Each SetData call adds a
            // new pair of subscriptions.
            ContentModels = data.ContentModels;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as TreasureBoxInventoryViewModel;
            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as TreasureBoxInventoryViewModel;
            if (data == null)
            {
                return;
            }
            // Only a ContentModels change triggers a refresh. Other property names go only to the
            // base handler.
            if (e.PropertyName == "ContentModels")
            {
                ContentModels = data.ContentModels;
            }
        }
    }
}
