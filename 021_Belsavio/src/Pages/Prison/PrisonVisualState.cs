/*
 * Integer state keys for the prison navigator: Prison shows the page, and Close ends it.
 */
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Pages.Prison
{
    internal class PrisonVisualState
    {
        public const int Close = 0;
        public const int Prison = 1;
    }
}
