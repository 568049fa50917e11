namespace Belsavio.Pages.Reports
{
    /// <summary>
    /// The pages of the report group; each value is the navigator's state id.
    /// </summary>
    public enum State
    {
        Report = 1,
        ReportBattleDetail = 2,
        ReportDetail = 3,
        ReportMailAddressSelection = 4,
        ReportMailCreation = 5,
        ReportMailDetail = 6,
    }
}
