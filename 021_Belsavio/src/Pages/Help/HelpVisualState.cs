/*
 * Integer state keys used by HelpNavigator; only Help and HelpDetail are registered with pages.
 */
namespace Belsavio.Pages.Help
{
    class HelpVisualState
    {
        public const int Close = 0;
        public const int Help = 1;
        public const int HelpDetail = 2;
    }
}
