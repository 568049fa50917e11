using System.Collections.Generic;
using UnityEngine;
using WelneLio.Support.Unity;

namespace WelneLio.UI.Cache
{
    /// <summary>
    /// Inactive copies of one prefab, made ahead under a parent layer and handed out last in, first out;
    /// a copy is made anew when none is left.
    /// </summary>
    public class ContentCache<T> where T : Component
    {
        readonly GameObject _prefab;
        readonly Stack<T> _cache = new Stack<T>();

        public ContentCache(int initialCount, GameObject prefab, GameObject parentLayer)
        {
            _prefab = prefab;
            for (var i = 0; i < initialCount; ++i)
                _cache.Push(Create(parentLayer));
        }

        public T GetContent(GameObject parent)
        {
            var content = _cache.Count > 0 ? _cache.Pop() : Create(parent);
            content.gameObject.SetActive(true);
            return content;
        }

        /// <summary>The copy keeps its parent and is only deactivated.</summary>
        public void ReleaseContent(T content)
        {
            content.gameObject.SetActive(false);
            _cache.Push(content);
        }

        public void ClearCache()
        {
            foreach (var content in _cache)
                if (content != null) Object.Destroy(content.gameObject);
            _cache.Clear();
        }

        T Create(GameObject parentLayer)
        {
            var content = _prefab.Create(parentLayer);
            content.SetActive(false);
            return content.GetComponent<T>();
        }
    }
}
