/*
 * View model for one grid cell. A null MemorialTitle stands for the "no title" entry, and Name
 * must not be read for that entry.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.MemorialTitle
{
    public class MemorialTitleSelectionContentModel : BindableBase
    {
        bool _isSelected;

        public MemorialTitleSelectionContentModel(MemorialTitleDetail memorialTitle, bool isSelected)
        {
            MemorialTitle = memorialTitle;
            IsSelected = isSelected;
            // Fixed at construction. The removal entry is never marked as equipped, even when it
            // starts selected.
            IsCurrent = isSelected && memorialTitle != null;
        }

        public MemorialTitleDetail MemorialTitle { get; }

        public bool IsSelected
        {
            get => _isSelected;
            private set => SetProperty(ref _isSelected, value);
        }

        /// <summary>
        /// IsSelected is the only property here that raises a change notification, which lets the
        /// cell redraw its badge.
        /// </summary>
        public bool SetSelected(bool isSelected) => IsSelected = isSelected;

        public int? NullableId => MemorialTitle?.Id;
        public bool IsCurrent { get; }

        public string Name => MemorialTitle.Name;
        public MemorialTitleOutline Outline => MemorialTitle?.Outline;

        public bool IsNew => MemorialTitle?.IsNew ?? false;
    }
}
