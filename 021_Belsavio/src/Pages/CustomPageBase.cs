/*
 * Abstract base for MainScene pages; each derived page must supply its CommonView.
 */
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;

namespace Belsavio.Pages
{
    public abstract class CustomPageBase : PageViewBase<MainScene>
    {
        protected abstract CommonView View { get; }
    }
}
