/*
 * Holds one rank row's data: a localized label, the rank number, a flag for the "all ranks" row,
 * and an IsSelected flag that raises a change notification when it is set.
 */
namespace Belsavio.Pages.Reports
{
    using System.ComponentModel;
    using GeneratedCommon.Data;
    using global::I2.Loc;

    public class ReportMailAddressSelectionAllianceRankContentModel : BindableBase
    {
        /// <summary>
        /// One cached event-args instance is reused for every IsSelected notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsSelectedProperty = new PropertyChangedEventArgs("IsSelected");
        private NotifyRecord _value;

        public ReportMailAddressSelectionAllianceRankContentModel(int rank, bool isSelected = false, bool isAllSelection = false)
        {
            // An all-ranks row gets a fixed localized label and does not use rank for its text;
            // otherwise the rank is formatted in, so rank 3 fills AllianceRankFormat with 3.
            DisplayName = isAllSelection ? ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceRankContentModel.AllRank : string.Format(ScriptLocalization.TermDefinition.AllianceRankFormat, rank);
            Rank = rank;
            IsSelected = isSelected;
            IsAllSelection = isAllSelection;
        }

        public bool IsSelected
        {
            get { return this._value.IsSelected; }
            // _value is a field, so the ref passed to SetProperty points at the stored struct's
            // field and updates it in place.
            set { SetProperty(ref this._value.IsSelected, value, IsSelectedProperty); }
        }

        /// <summary>
        /// This has a private setter and is set only in the constructor, so it stays fixed for the
        /// row's lifetime.
        /// </summary>
        public string DisplayName { get; private set; }

        public int Rank { get; private set; }

        public bool IsAllSelection { get; private set; }

        private struct NotifyRecord
        {
            public bool IsSelected;
        }
    }
}
