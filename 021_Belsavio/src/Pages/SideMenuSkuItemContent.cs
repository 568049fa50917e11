using UnityEngine.EventSystems;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages
{
    /// <summary>
    /// An entry of the side menu over a SideMenuSkuItemContentModel; a tap on it is its Click.
    /// </summary>
    [DataContextType(typeof(SideMenuSkuItemContentModel))]
    public class SideMenuSkuItemContent : CommonView, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            _Click.OnNext(this);
        }
    }
}
