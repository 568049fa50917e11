using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// The element behaviour that views are: a data context that can be set through the element.
    /// </summary>
    public abstract class AsyncFrameworkElement : MonoBehaviour
    {
        public abstract object DataContext { get; set; }
    }
}
