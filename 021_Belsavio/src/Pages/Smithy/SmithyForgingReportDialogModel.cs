using System;
using Belsavio.Common;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The report of a crafted equipment from its date and a message alone: the craft report, for viewing only.
	/// </summary>
	public class SmithyForgingReportDialogModel : SmithyCraftEquipmentReportDialogModel
	{
		public SmithyForgingReportDialogModel(DataModels.Equipment equipment, DateTimeOffset acquiredDate, AcquisitionMessageDialogModel acquisitionMessage)
			: base(equipment, acquiredDate, acquisitionMessage)
		{
		}
	}
}
