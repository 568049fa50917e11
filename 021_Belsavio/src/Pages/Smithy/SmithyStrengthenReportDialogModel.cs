using System;
using Belsavio.Common;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The report of an upgraded or evolved equipment, opened from the history: the craft report, for viewing only.
	/// </summary>
	public class SmithyStrengthenReportDialogModel : SmithyCraftEquipmentReportDialogModel
	{
		public SmithyStrengthenReportDialogModel(DataModels.Equipment equipment, DateTimeOffset acquiredDate, AcquisitionMessageDialogModel acquisitionMessage)
			: base(equipment, acquiredDate, acquisitionMessage)
		{
		}
	}
}
