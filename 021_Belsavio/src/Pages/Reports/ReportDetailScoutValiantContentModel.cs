/*
 * Pairs a defending hero with its owning user and builds a thumbnail model from both, with
 * clicking and level display enabled. The scout view model creates at most one per report.
 */
using Belsavio.DataModels;
using WelneLio;
using Belsavio.Views.Hero;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailScoutValiantContentModel : IReportDetailContentModel
    {
        public ReportDetailScoutValiantContentModel(ValiantInfo valiant, IUser user)
        {
            Hero = valiant;
            HeroThumbnail = new HeroThumbnailContentModel(Hero, user, clickable: true, isVisibleLevel: true);
        }

        public ValiantInfo Hero { get; private set; }
        public HeroThumbnailContentModel HeroThumbnail { get; private set; }
    }
}
