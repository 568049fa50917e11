using System;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class ComponentHelper
    {
        /// <summary>
        /// Searches the scene only while the field is unset and caches the hit in the field.
        /// </summary>
        public static T FindIfNull<T>(ref T field)
            where T : Component
        {
            // The ?? operator skips Unity's destroyed-object equality, so a destroyed cached
            // component is returned as is.
            return field ?? (field = UnityEngine.Object.FindObjectOfType<T>());
        }
    }
}
