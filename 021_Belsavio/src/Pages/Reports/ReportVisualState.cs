#pragma warning disable 414

namespace Belsavio.Pages.Reports
{
    /// <summary>
    /// View-state ids for the report screens: Close is 0, and the screens take 1 to 6.
    /// </summary>
    internal class ReportVisualState
    {
        public const int Close = 0;
        public const int Report = 1;
        public const int ReportBattleDetail = 2;
        public const int ReportDetail = 3;
        public const int ReportMailAddressSelection = 4;
        public const int ReportMailCreation = 5;
        public const int ReportMailDetail = 6;
    }
}
