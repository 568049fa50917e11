// Stand-in for the ad banner service over the pages: it shows nothing and keeps only whether the banner is shown.
namespace Belsavio
{
    /// <summary>
    /// The ad banner over the pages: hidden while a movie plays. The ad service is not part of this client, so
    /// only whether it is shown is kept.
    /// </summary>
    public static class AreaNavigationServiceProvider
    {
        public static bool IsBannerShown { get; private set; } = true;

        public static void HideBanner()
        {
            IsBannerShown = false;
        }

        public static void ShowBanner()
        {
            IsBannerShown = true;
        }
    }
}
