using UnityEngine;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Views made from their prefabs.
    /// </summary>
    public static class Prefab
    {
        /// <summary>
        /// An instance of the prefab named after T, with no data context set.
        /// </summary>
        public static T CreateComponentWithoutBinding<T>() where T : Component
        {
            return Object.Instantiate(Resources.Load<T>(typeof(T).Name));
        }
    }
}
