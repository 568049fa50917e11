/*
 * Instantiates prefabs under a parent and gives the copy the parent's layer throughout its
 * hierarchy. The generic overloads return a component from the new root object.
 */
using System;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class GameObjectExtensions
    {
        public static TComponent Create<TComponent>(this GameObject prefab, GameObject parent)
            where TComponent : Component
            => Create<TComponent>(prefab, parent, false);

        public static TComponent Create<TComponent>(this GameObject prefab, GameObject parent, bool worldPositionStays)
            where TComponent : Component
        {
            var go = Create(prefab, parent, worldPositionStays);
            return go.GetComponent<TComponent>();
        }

        public static GameObject Create(this GameObject prefab, GameObject parent) => Create(prefab, parent, false);

        public static GameObject Create(this GameObject prefab, GameObject parent, bool worldPositionStays)
        {
            var go = UnityEngine.Object.Instantiate(prefab);
            // With no parent, the copy stays at the scene root and keeps the prefab's own layers.
            if (go != null && parent != null)
            {
                // worldPositionStays defaults to false, so the prefab's local transform is kept
                // relative to the new parent.
                go.transform.SetParent(parent.transform, worldPositionStays);
                go.SetLayerRecursively(parent.layer);
            }
            return go;
        }

        public static void SetLayerRecursively(this GameObject target, int layer)
        {
            target.layer = layer;
            // Recurses through every descendant, not just the direct children.
            foreach (Transform tr in target.transform) tr.gameObject.SetLayerRecursively(layer);
        }
    }
}
