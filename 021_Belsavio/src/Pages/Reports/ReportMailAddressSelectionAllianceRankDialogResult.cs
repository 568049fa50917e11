/*
 * Carries the alliance ranks picked in the address dialog, copied into an array when constructed.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Reports
{
	public class ReportMailAddressSelectionAllianceRankDialogResult
	{

		public ReportMailAddressSelectionAllianceRankDialogResult(IEnumerable<int> ranks) {
			this.DisplayRanks = ranks.EmptyIfNull().ToArray();
		}

		public int[] DisplayRanks { get; private set; }
	}
}
