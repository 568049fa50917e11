namespace Belsavio.Pages.City
{
    using UnityEngine;

    /// <summary>
    /// Names the key under which the layer that moved items are shown on is kept in the main
    /// scene's data bag.
    /// </summary>
    public class SimpleMoveLayerParentBehaviour : MonoBehaviour
    {
        [SerializeField]
        private string _key = default;

        public string Key
        {
            get { return _key; }
        }
    }
}
