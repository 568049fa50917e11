using WelneLio.ComponentModel;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page model for a sealed hero; the page only offers the hero change and the story list.
    /// </summary>
    public class ValiantSealedPageModel : DisposeOnDetachingBindableBase
    {
        public ValiantSealedPageModel(ValiantGroupModel groupModel)
        {
        }
    }
}
