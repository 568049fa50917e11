using UnityEngine.EventSystems;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages
{
    /// <summary>
    /// An entry of the side menu over its content model; a tap on it is its Click.
    /// </summary>
    public abstract class SideMenuContentBase : CommonView, IPointerClickHandler
    {
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            _Click.OnNext(this);
        }
    }

    [DataContextType(typeof(SideMenuSkuItemContentModel))]
    public class SideMenuSkuItemContent : SideMenuContentBase
    {
    }
}
