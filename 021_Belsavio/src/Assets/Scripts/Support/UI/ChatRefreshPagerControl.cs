/*
 * Subclass of SwipeRefreshRangeControl that adds no members of its own.
 */
using WelneLio.UI.Controls;

namespace Assets.Scripts.Support.UI
{
	public class ChatRefreshPagerControl : SwipeRefreshRangeControl{}
}
