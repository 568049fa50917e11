/*
 * Holds the share menu's rows, fixed at construction; Create in ReportShareMenuDialog.cs builds
 * it.
 */
using GeneratedCommon.Data;

namespace Belsavio.Pages.Reports
{
    public partial class ReportShareMenuDialogModel : BindableBase
    {

		public ReportShareMenuDialogModel(ReportShareMenuContentModel[] contents) {
			this.ContentModels = contents;
		}
		public ReportShareMenuContentModel[] ContentModels { get; private set; }
    }
}
