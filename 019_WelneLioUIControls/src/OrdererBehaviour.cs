using System.Collections.Generic;
using System.Linq;
using Belsavio.Pages.City;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Keeps the draw order of the orderable objects under it: Reset sorts them by their Order
    /// (a larger order is drawn later, on top); Clear lets go of the objects it holds.
    /// </summary>
    public class OrdererBehaviour : MonoBehaviour
    {
        readonly List<IOrderableObject> _objects = new List<IOrderableObject>();

        public void Reset()
        {
            _objects.Clear();
            _objects.AddRange(GetComponentsInChildren<IOrderableObject>(true));
            foreach (var o in _objects.OrderBy(x => x.Order))
                ((Component)o).transform.SetAsLastSibling();
        }

        public void Clear()
        {
            _objects.Clear();
        }
    }
}
