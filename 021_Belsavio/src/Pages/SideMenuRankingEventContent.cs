using UnityEngine.EventSystems;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages
{
    /// <summary>
    /// An entry of the side menu over a SideMenuRankingEventContentModel; a tap on it is its Click.
    /// </summary>
    [DataContextType(typeof(SideMenuRankingEventContentModel))]
    public class SideMenuRankingEventContent : CommonView, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            _Click.OnNext(this);
        }
    }
}
