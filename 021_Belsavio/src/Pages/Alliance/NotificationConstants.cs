namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// How many alliance gifts one listing shows: the gifts still open to receive, and the expired
    /// ones shown before them (the page model's batch and the filter's own default).
    /// </summary>
    public static class NotificationConstants
    {
        public const int AllianceGiftExpirationNoticePeriod = 9;

        public const int AllianceGiftSoonExpirationNoticePeriod = 3;
    }
}
