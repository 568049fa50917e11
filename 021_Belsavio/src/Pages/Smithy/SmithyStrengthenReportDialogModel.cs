using System;
using Belsavio.Common;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The report of an equipment from its date and a message alone, opened from the history for a reroll: the craft report,
	/// for viewing only.
	/// </summary>
	public class SmithyStrengthenReportDialogModel : SmithyCraftEquipmentReportDialogModel
	{
		public SmithyStrengthenReportDialogModel(DataModels.Equipment equipment, DateTimeOffset acquiredDate, AcquisitionMessageDialogModel acquisitionMessage)
			: base(equipment, acquiredDate, acquisitionMessage)
		{
		}
	}
}
