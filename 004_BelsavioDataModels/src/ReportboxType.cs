/*
 * Report box folders: Report is 0, ReceivedMail 1, SentMail 2 and Notice 3.
 */
namespace Belsavio.DataModels
{
    public enum ReportboxType
    {
        Report = 0x0,
        ReceivedMail = 0x1,
        SentMail = 2,
        Notice = 3,
    }
}
