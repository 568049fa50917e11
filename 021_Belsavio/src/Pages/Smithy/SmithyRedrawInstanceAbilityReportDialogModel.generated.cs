/*
 * Builds the view model for the report dialog shown after an instance-ability redraw at the
 * smithy, along with its shared base class, the value that says how such a dialog ended, and a
 * table of smithy view-state numbers. The constructor turns the redraw info into display data
 * once: the equipment, a formatted acquired date, the candidates that can be picked, and whether
 * one more redraw is on offer. AcquireSmithyInfoInstanceAbilityRedrawAsync then passes the chosen
 * candidate back to the smithy model. The base class exposes a task that completes when the last
 * view detaches, so callers can wait until the report has been seen.
 */
using Belsavio.Models;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Belsavio.Pages.Smithy
{
    public class SmithyRedrawInstanceAbilityReportDialogModel : SmithyReportDialogModelBase
    {
        public bool CanAdditionalRedraw
        {
            get { return _value.CanAdditionalRedraw; }
            // The setter passes the struct field by ref so that SetProperty can compare the old
            // and new values, store the new one and raise the change with the cached event args.
            set { SetProperty(ref _value.CanAdditionalRedraw, value, CanAdditionalRedrawProperty); }
        }

        /// <summary>
        /// This is kept as a struct field, not a property, because C# can only take a ref to a
        /// field.
        /// </summary>
        private NotifyRecord _value;

        private readonly SmithyModel _model;

        public SmithyRedrawInstanceAbilityReportDialogModel(SmithyModel model, Belsavio.DataModels.SmithyInfoInstanceAbilityRedraw info)
        {
            _model = model;
            SmithyInfo = info;
            Equipment = info.Equipment;
            // A null acquired date becomes an empty string, so AcquiredDate is never null. A set
            // date is formatted with the localized long date format.
            AcquiredDate = info.AcquiredDate != null ? info.AcquiredDate.Value.ToString(I2.Loc.ScriptLocalization.TermDefinition_TermExtensions.DateLongFormat) : String.Empty;
            // Receivable is false when no model is given.
            // AcquireSmithyInfoInstanceAbilityRedrawAsync calls through _model, so it needs a
            // model to have been given.
            Receivable = model != null;
            // The additional-redraw entry is no ability to pick; it only tells that one more redraw is on offer.
            InstanceAbilityCandidates = new WelneLio.UI.SelectableCollection<Belsavio.Pages.Smithy.SmithyRedrawInstanceAbilityCandidateContentModel>(
                System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(info.InstanceAbilityCandidates, x => !_isAdditionalRedrawCandidate(x)),
                    x => new Belsavio.Pages.Smithy.SmithyRedrawInstanceAbilityCandidateContentModel(x.Id, info.GetCandidateAbilityDisplay(x.Id))), true);
            // A null display leaves SelectedInstanceAbilityCandidate null.
            SelectedInstanceAbilityCandidate = info.SelectedInstanceAbilityDisplay == null ? null : new Belsavio.AbilityContentModel(info.SelectedInstanceAbilityDisplay);
            // This check runs on the unfiltered list. For example, candidates A and B plus one
            // additional-redraw entry give two pickable items and CanAdditionalRedraw true.
            CanAdditionalRedraw = System.Linq.Enumerable.Any(info.InstanceAbilityCandidates, _isAdditionalRedrawCandidate);
        }

        public System.Threading.Tasks.Task AcquireSmithyInfoInstanceAbilityRedrawAsync()
        {
            // Both _model and a selected item must be present. The equipment id and the candidate
            // id together tell the model which redraw result to keep.
            return _model.AcquireSmithyInfoInstanceAbilityRedrawAsync(this.Equipment.Id, this.InstanceAbilityCandidates.SelectedItem.CandidateId);
        }

        /// <summary>
        /// All instances share this one args object. As a static field it is set before any
        /// constructor runs, so it is ready when the constructor assigns CanAdditionalRedraw.
        /// </summary>
        private static readonly PropertyChangedEventArgs CanAdditionalRedrawProperty = new PropertyChangedEventArgs("CanAdditionalRedraw");

        public Belsavio.DataModels.Equipment Equipment
        {
            get;
            private set;
        }

        public string AcquiredDate
        {
            get;
            private set;
        }

        public bool Receivable
        {
            get;
            private set;
        }

        public WelneLio.UI.SelectableCollection<Belsavio.Pages.Smithy.SmithyRedrawInstanceAbilityCandidateContentModel> InstanceAbilityCandidates
        {
            get;
            private set;
        }

        public Belsavio.AbilityContentModel SelectedInstanceAbilityCandidate
        {
            get;
            private set;
        }

        private static readonly System.Func<Belsavio.DataModels.AbilityDisplay, Belsavio.Pages.Smithy.SmithyRedrawInstanceAbilityCandidateContentModel> _createCandidateFromDisplay = (x) => new Belsavio.Pages.Smithy.SmithyRedrawInstanceAbilityCandidateContentModel(null, x);
        /// <summary>
        /// The same test both removes extra-redraw entries from the pickable list and detects
        /// whether one is present.
        /// </summary>
        private static readonly System.Func<Belsavio.DataModels.InstanceAbilityCandidate, bool> _isAdditionalRedrawCandidate = (x) => x is Belsavio.DataModels.InstanceAbilityAdditionalRedrawCandidate;

        private struct NotifyRecord
        {
            public bool CanAdditionalRedraw;
        }
    }
}
namespace Belsavio.Pages.Smithy
{
    public class SmithyReportDialogModelBase : WelneLio.ComponentModel.DisposeOnDetachingBindableBase
    {
        public SmithyReportDialogModelBase()
            : base()
        { }

        public Belsavio.DataModels.SmithyInfo SmithyInfo { get; set; }

        /// <summary>
        /// The steps of the smithy scene played with this report; none unless the report is given some.
        /// </summary>
        public Belsavio.Pages.Smithy.SmithyDrama[] Dramas { get; set; } = new Belsavio.Pages.Smithy.SmithyDrama[0];

        /// <summary>
        /// This is completed at most once, and only with true. TrySetResult ignores any later
        /// detach instead of throwing.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<bool> _seen = new System.Threading.Tasks.TaskCompletionSource<bool>();

        /// <summary>
        /// Ends once the report has been seen: when the last view showing it lets it go.
        /// </summary>
        public System.Threading.Tasks.Task AwaitQueueAsync()
        {
            return _seen.Task;
        }

        protected override void OnLastDetaching()
        {
            base.OnLastDetaching();
            // The base handling runs first, and only then is the report marked as seen.
            _seen.TrySetResult(true);
        }
    }
}
namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// A value is built in one of two ways: by the factory methods, which set Mode, Type and Info,
    /// or by the ToNextPage constructor.
    /// </summary>
    public struct SmithyReportDialogResult
    {
        public enum ResultType
        {
            Close,
            Retry,
            GoToCity,
            GetSmithyInfo
        }

        public enum SmithyMode
        {
            Craft,
            InstanceAbilityRedraw
        }

        /// <summary>
        /// The call to this() zeroes every auto-property backing field before the three are
        /// assigned, which a struct constructor needs before it can use its properties.
        /// </summary>
        private SmithyReportDialogResult(Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode mode, Belsavio.Pages.Smithy.SmithyReportDialogResult.ResultType type, Belsavio.DataModels.SmithyInfo info)
            : this()
        {
            Mode = mode;
            Type = type;
            Info = info;
        }

        public Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode Mode
        {
            get;
            private set;
        }

        public Belsavio.Pages.Smithy.SmithyReportDialogResult.ResultType Type
        {
            get;
            private set;
        }

        public Belsavio.DataModels.SmithyInfo Info
        {
            get;
            private set;
        }

        public static Belsavio.Pages.Smithy.SmithyReportDialogResult Close(Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode mode)
        {
            // Close and GoToCity carry no info, while Retry and GetSmithyInfo carry the info they
            // are given.
            return new Belsavio.Pages.Smithy.SmithyReportDialogResult(mode, ResultType.Close, null);
        }

        public static Belsavio.Pages.Smithy.SmithyReportDialogResult Retry(Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode mode, Belsavio.DataModels.SmithyInfo info)
        {
            return new Belsavio.Pages.Smithy.SmithyReportDialogResult(mode, ResultType.Retry, info);
        }

        public static Belsavio.Pages.Smithy.SmithyReportDialogResult GoToCity(Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode mode)
        {
            return new Belsavio.Pages.Smithy.SmithyReportDialogResult(mode, ResultType.GoToCity, null);
        }

        public static Belsavio.Pages.Smithy.SmithyReportDialogResult GetSmithyInfo(Belsavio.Pages.Smithy.SmithyReportDialogResult.SmithyMode mode, Belsavio.DataModels.SmithyInfo info)
        {
            return new Belsavio.Pages.Smithy.SmithyReportDialogResult(mode, ResultType.GetSmithyInfo, info);
        }

        /// <summary>
        /// The result a finished smithy scene reports; ToNextPage tells whether another equipment can still be crafted.
        /// </summary>
        public SmithyReportDialogResult(bool ToNextPage)
            : this()
        {
            // Through this(), the other members keep their defaults: Mode is Craft, Type is Close
            // and Info is null, because both enums start at zero.
            this.ToNextPage = ToNextPage;
        }

        /// <summary>
        /// This is false for every result built by a factory method.
        /// </summary>
        public bool ToNextPage
        {
            get;
            private set;
        }
    }
}
namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// These are plain int constants, not an enum, so any int is accepted where one of them is
    /// expected.
    /// </summary>
    internal class SmithyVisualState
    {
        public const int Close = 0;

        public const int Smithy = 1;

        public const int SmithyCraftEquipmentSelection = 2;

        public const int SmithyCraftEquipment = 3;

        public const int SmithyCraftEquipmentHistory = 4;

        public const int SmithyEquipmentSeriesSelection = 5;

        public const int SmithyCraftEquipmentSeriesItemSelection = 6;

        public const int SmithyUpgradeEquipmentRecipeSelection = 7;

        public const int SmithyUpgradeEquipmentComparison = 8;

        public const int SmithyInventoryEquipmentSelection = 9;

        public const int SmithyRedrawInstanceAbility = 10;

        public const int SmithyInventoryEquipmentFilteredSelection = 11;

        public const int SmithyCraftEquipmentFilteredSelection = 12;

        public const int SmithyEquipmentEvolutionSelection = 13;

        public const int SmithyEquipmentEvolutionFilteredSelection = 14;

        public const int SmithyEquipmentEvolution = 15;

        public const int SmithyEquipmentEvolutionMaterialSelection = 16;

        /// <summary>
        /// This value lies outside the contiguous run from 0 to 16, so a range check over 0 to 16
        /// does not include it.
        /// </summary>
        public const int SmithyCraftEquipmentFromUpgrade = 101;
    }
}
