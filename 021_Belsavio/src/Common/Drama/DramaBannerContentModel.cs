/*
 * Describes a banner: for example, "Banner~Event~Top" gets the id "Banner_Banner~Event~Top", while
 * BannerName becomes "Event/Top".
 */
using Belsavio.DataModels;
using WelneLio;
using SystemAsync;

namespace Belsavio.Common.Drama
{
    public class DramaBannerContentModel : DramaImageContentModelBase
    {
        public string BannerName { get; private set; }

        public DramaBannerContentModel(DramaActionShowBanner banner, float duration) :
            base(AsId(banner.BannerName), banner.Position, banner.Scale, duration)
        {
            BannerName = banner.BannerName.Replace("Banner~", string.Empty).Replace("~", "/");
        }

        public static string AsId(string bannerName)
        {
            return "Banner_" + bannerName;
        }
    }
}
