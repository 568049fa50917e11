/*
 * One share-menu row: a label and the result it stands for, both set once in the constructor.
 */
using GeneratedCommon.Data;
using LibMrs;

namespace Belsavio.Pages.Reports
{
	public class ReportShareMenuContentModel : BindableBase
	{

		public ReportShareMenuContentModel(string label, ReportShareMenuResult result) {
			this.Label = label;
			this.Result = result;
		}

		public string Label { get; private set; }
		public ReportShareMenuResult Result { get; private set; }
	}
}
