/*
 * Holds the view state of one drama selection choice. Name and DestinationLabel are copied from a
 * DramaSelectionItem, NonSelected raises change notifications, and SelectedAsync is an async event
 * that DramaSelectionContent subscribes to.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Belsavio.DataModels;
using SystemAsync;
using UnityEngine;

namespace Belsavio.Common.Drama
{
    public class DramaSelectionContentModel : GeneratedCommon.Data.BindableBase
    {
        /// <summary>
        /// SetProperty takes NonSelected by ref and updates it in place, because _value is a field
        /// and not a copy.
        /// </summary>
        private NotifyRecord _value;

        private AsyncHandlerList<Null> _selectedAsync = new AsyncHandlerList<Null>();

        public DramaSelectionContentModel(DramaSelectionItem item)
        {
            Name = item.Name;
            DestinationLabel = item.DestinationLabel;
        }

        #region NonSelected変更通知プロパティ

        /// <summary>
        /// Created once, so every NonSelected change reuses the same event args.
        /// </summary>
        private static readonly PropertyChangedEventArgs NonSelectedProperty = new PropertyChangedEventArgs("NonSelected");

        public bool NonSelected
        {
            get
            {
                return _value.NonSelected;
            }

            set
            {
                SetProperty(ref _value.NonSelected, value, NonSelectedProperty);
            }
        }

        #endregion // NonSelected変更通知プロパティ

        /// <summary>
        /// Set only in the constructor and never announced through PropertyChanged.
        /// </summary>
        public string Name { get; private set; }

        public string DestinationLabel { get; private set; }

        public IAsyncEvent<Null> SelectedAsync
        {
            get { return _selectedAsync; }
        }

        public async Task SetSelectedItemAsync()
        {
            // Passes this model as sender and null as args to every handler subscribed to
            // SelectedAsync.
            await _selectedAsync.InvokeAsync(this, null);
        }

        public void SetNonSelectedItem(bool value)
        {
            NonSelected = value;
        }

        #region Type Declarations

        private struct NotifyRecord
        {
            public bool NonSelected;
        }

        #endregion
    }
}
