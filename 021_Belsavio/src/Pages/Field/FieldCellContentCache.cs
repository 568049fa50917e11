/*
 * Pools instances of one cell content prefab in a stack so that cells can be handed out and
 * returned without creating and destroying objects each time. Pooled instances are kept inactive
 * and made active when handed out; a new instance is created only when the stack is empty.
 */
using System.Collections.Generic;
using WelneLio.Support.Unity;
using UnityEngine;
namespace Belsavio.Pages.Field
{
    public class FieldCellContentCache
    {
        private GameObject _contentPrefab;
        private Stack<GameObject> _cache;
        
        public FieldCellContentCache(int initialCellCount, GameObject cellContentPrefab, GameObject parentLayer)
        {
            _cache = new Stack<GameObject>(initialCellCount);
            _contentPrefab = cellContentPrefab;
            
            for (var i = 0; i < initialCellCount; ++i)
            {
                _cache.Push(CreateContent(parentLayer));
            }
        }

        /// <summary>
        /// Only shrinks the pool, destroying instances from the top until the count equals
        /// capacity; a capacity above the current count leaves the pool as it is.
        /// </summary>
        public void ChangeCapacity(int capacity)
        {
            if (_cache.Count == capacity)
            {
                return;
            }

            while (capacity < _cache.Count)
            {
                DestroyCache(_cache.Pop());
            }
        }
        
        public FieldCellContent GetContent(GameObject parent)
        {
            // New instances are created under the parent passed here, while instances taken from
            // the stack keep whatever parent they had when released.
            var content = _cache.Count > 0 ? _cache.Pop() : CreateContent(parent);

            content.SetActive(true);

            return content.GetComponent<FieldCellContent>();
        }
        
        /// <summary>
        /// The instance is deactivated and pushed back without being reparented or reset; callers
        /// such as StoreCellContent reset the cell first.
        /// </summary>
        public void ReleaseContent(FieldCellContent content)
        {
            var view = content.gameObject;
            view.SetActive(false);
            _cache.Push(view);
        }

        public void ClearCache()
        {
            // Destroys each pooled object while enumerating and empties the stack only after the
            // loop, since the stack cannot be changed during foreach.
            foreach (var cache in _cache)
            {
                DestroyCache(cache);
            }

            _cache.Clear();
        }
        
        internal static void DestroyCache(FieldCellContent x)
        {
            DestroyCache(x.gameObject);
        }

        private static void DestroyCache(GameObject x)
        {
            // Unity's overloaded equality treats destroyed objects as null, so objects already
            // destroyed elsewhere are skipped here.
            if (x == null)
            {
                return;
            }
            var child = x.gameObject;
            if (child == null)
            {
                return;
            }
            
            GameObject.Destroy(child);
        }

        GameObject CreateContent(GameObject parentLayer)
        {
            var content = _contentPrefab.gameObject.Create(parentLayer);
            // The parent's layer is applied to the new content through SetLayerRecursively, and
            // the content stays inactive until GetContent hands it out.
            content.SetLayerRecursively(parentLayer.layer);
            content.SetActive(false);
            return content;
        }
    }
}
