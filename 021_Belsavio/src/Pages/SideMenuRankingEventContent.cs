/*
 * Declares a side menu content with no members of its own, typed by attribute to
 * SideMenuRankingEventContentModel.
 */
using WelneLio;

namespace Belsavio.Pages
{
    [DataContextType(typeof(SideMenuRankingEventContentModel))]
    public class SideMenuRankingEventContent : SideMenuContentBase
    {
    }
}
