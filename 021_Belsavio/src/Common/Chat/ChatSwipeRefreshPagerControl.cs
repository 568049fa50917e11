/*
 * Declares a chat-specific SwipeRefreshRangeControl subclass that adds no members of its own.
 */
namespace Belsavio.Common.Chat
{
    public class ChatSwipeRefreshPagerControl : WelneLio.UI.Controls.SwipeRefreshRangeControl
    {
    }
}
