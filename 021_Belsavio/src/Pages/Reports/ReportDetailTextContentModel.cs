/*
 * Carries the body text and optional page button for a text-style report detail. The string-only
 * constructor leaves PageButton null, which hides the button in the view.
 */
using System.Reactive;

using WelneLio.ComponentModel;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailTextContentModel : IReportDetailContentModel
    {
        public ReportDetailTextContentModel(string text)
        {
            Text = text;
        }

        public ReportDetailTextContentModel(Belsavio.DataModels.ReportGeneral report)
        {
            Text = report.Body;
            PageButton = report.PageButton;
        }

        public string Text { get; private set; }

        public Belsavio.DataModels.DocumentItemPageButton PageButton { get; private set; }

    }
}
