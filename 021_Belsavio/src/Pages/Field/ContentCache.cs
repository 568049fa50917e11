using System.Collections.Generic;
using WelneLio.Support.Unity;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Pool of inactive copies of one prefab, handed out last in, first out; a new copy is made
    /// when the pool is empty.
    /// </summary>
    public class ContentCache<T> where T : Component
    {
        readonly GameObject _prefab;
        readonly Stack<GameObject> _cache;

        public ContentCache(int initialCount, GameObject prefab, GameObject parentLayer)
        {
            _prefab = prefab;
            _cache = new Stack<GameObject>(initialCount);
            for (var i = 0; i < initialCount; ++i)
            {
                var content = _prefab.Create(parentLayer);
                content.SetActive(false);
                _cache.Push(content);
            }
        }

        public T GetContent(GameObject parent)
        {
            var content = _cache.Count > 0 ? _cache.Pop() : _prefab.Create(parent);
            content.SetActive(true);
            return content.GetComponent<T>();
        }

        /// <summary>
        /// The object keeps its current parent and is only deactivated.
        /// </summary>
        public void ReleaseContent(T content)
        {
            content.gameObject.SetActive(false);
            _cache.Push(content.gameObject);
        }
    }
}
