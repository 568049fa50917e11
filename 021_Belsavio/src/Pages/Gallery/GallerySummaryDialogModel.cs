/*
 * Builds the data for the gallery summary dialog. The constructor that takes both models loads
 * registered counts for three groups of grades and splits each group into pages of up to five
 * rows. The parameterless constructor carries only Count, Total, Title and Text. OnFirstAttaching
 * sets CompletedExpeditionAbilityCount: from the expedition model when one is given, and from
 * Count otherwise. Each page is a GallerySummaryContentModel, and each row on it is a
 * GallerySummaryListContentModel that holds a grade name, a count, and its position on the page.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using UniRx;

namespace Belsavio.Pages.Gallery
{
    public class GallerySummaryDialogModel : DisposeOnDetachingBindableBase
    {
        public GallerySummaryDialogModel(GalleryModel galleryModel, ExpeditionModel expeditionModel)
        {
            _galleryModel = galleryModel;
            _expeditionModel = expeditionModel;
        }

        /// <summary>
        /// A registration count summary: Count of Total, under Title and Text, with no per-grade lists.
        /// </summary>
        public GallerySummaryDialogModel()
        {
        }

        public int Count { get; set; }
        public int Total { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }

        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        NotifyRecord _value;
        GalleryModel _galleryModel;
        ExpeditionModel _expeditionModel;

        public GallerySummaryContentModel[][] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public int CompletedExpeditionAbilityCount
        {
            get;
            private set;
        }

        /// <summary>
        /// The number of rows on one summary page. Grades beyond this number go onto the next page.
        /// </summary>
        const int MaxListItemsCount = 5;

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Without an expedition model, as with the parameterless constructor, the completed
            // count falls back to Count.
            if (_expeditionModel == null)
            {
                CompletedExpeditionAbilityCount = Count;
                return;
            }

            // Counts the expedition collection statuses whose expedition ability is completed.
            CompletedExpeditionAbilityCount = _expeditionModel.ExpeditionCollectionStatuses.Items
                .Count(x => x.IsExpeditionAbilityCompleted());
        }

        public Task LoadAsync()
        {
            // With no gallery model, LoadAsync finishes at once and ContentModels stays null.
            if (_galleryModel == null)
            {
                return Task.CompletedTask;
            }
            // The results are read by position: result[0] and MaxGrades[0] pair with the first
            // group, which uses the Level label and plain numbers. The other two groups use the
            // Grade label and FormatGrade.
            return _galleryModel.GetEachGradeGalleryItemsCountsAsync(new[] { 1, 2, 3 })
                .OnSuccess(result =>
                {
                    ContentModels = new[]
                    {
                        CreateContentModels(
                            result[0],
                            ScriptLocalization.TermDefinition_Common.Level,
                            _galleryModel.MaxGrades[0],
                            grade => grade.ToString()),

                        CreateContentModels(
                            result[1],
                            ScriptLocalization.TermDefinition_Common.Grade,
                            _galleryModel.MaxGrades[1],
                            grade => grade.FormatGrade()),

                        CreateContentModels(
                            result[2],
                            ScriptLocalization.TermDefinition_Common.Grade,
                            _galleryModel.MaxGrades[2],
                            grade => grade.FormatGrade())
                    };
                });
        }

        /// <summary>
        /// Pads Counts with zeros up to maxGrade, splits the padded list into pages of five by the
        /// item's index divided by 5, and names each row by its grade (index plus one). For
        /// example, Counts [4,2,0,1] with maxGrade 7 becomes [4,2,0,1,0,0,0]. Page 0 holds grades 1
        /// to 5, and page 1 holds grades 6 and 7 with row indexes 0 and 1. If Counts is longer than
        /// maxGrade, Enumerable.Range gets a negative count and throws ArgumentOutOfRangeException.
        /// </summary>
        GallerySummaryContentModel[] CreateContentModels(GalleryGradeSummaryCount summary, string gradeLabel, int maxGrade, System.Func<int, string> getGradeName)
        {
            return summary.Counts.Concat(Enumerable.Range(0, maxGrade - summary.Counts.Length).Select(_ => 0)).Select((number, index) => new { Number = number, Index = index })
                .ToArray()
                .GroupBy(x => x.Index / MaxListItemsCount)
                .Select(g => new GallerySummaryContentModel(
                    gradeLabel,
                    g.Select((item, index) => new GallerySummaryListContentModel(getGradeName(item.Index + 1), item.Number, index)).ToArray()))
                .ToArray();
        }

        struct NotifyRecord
        {
            public GallerySummaryContentModel[][] ContentModels;
        }
    }

    /// <summary>
    /// One page of the summary: a grade label, a localized registered-count label, and up to five
    /// rows.
    /// </summary>
    public class GallerySummaryContentModel : DisposeOnDetachingBindableBase
    {
        public GallerySummaryContentModel(string gradeLabel, GallerySummaryListContentModel[] contents)
        {
            GradeLabel = gradeLabel;
            NumberLabel = ScriptLocalization.TermDefinition_GallerySummaryDialog.RegisteredCount;
            ContentModels = contents;
        }

        static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        NotifyRecord _value;

        public GallerySummaryListContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        public string GradeLabel { get; private set; }
        public string NumberLabel { get; private set; }

        struct NotifyRecord
        {
            public GallerySummaryListContentModel[] ContentModels;
        }
    }

    /// <summary>
    /// One summary row: a grade name, the registered count for that grade, and the row's position
    /// on its page, counted from 0.
    /// </summary>
    public class GallerySummaryListContentModel : DisposeOnDetachingBindableBase
    {
        public GallerySummaryListContentModel(string grade, int number, int index)
        {
            Grade = grade;
            Number = number;
            Index = index;
        }

        public string Grade { get; private set; }
        public int Number { get; private set; }
        public int Index { get; private set; }
    }
}
