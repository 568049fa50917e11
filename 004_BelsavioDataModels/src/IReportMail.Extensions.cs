/*
 * Defines the sender and recipients view of mail reports, a cast back to Report, and which report
 * types count as mail.
 */
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public interface IReportMail
	{
		UserOutline SendUserOutline { get; }
		UserOutline[] ReceiveUserOutlines { get; }
	}

    public static class ReportMailExtentions
    {
    	/// <summary>
    	/// The explicit cast throws InvalidCastException if the implementer is not a Report.
    	/// </summary>
    	public static Report GetReport(this IReportMail m) => (Report)m;

		public static bool IsMail(this ReportType type)
		{
			return type == ReportType.Mail || type == ReportType.InvitationMail;
		}
    }
}
