using System;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class ComponentHelper
    {
        /// <summary>
        /// Searches the scene only while the field is unset or destroyed and caches the hit in the field.
        /// </summary>
        public static T FindIfNull<T>(ref T field)
            where T : Component
        {
            // Unity's overloaded != treats a destroyed component as null, so a destroyed cached
            // component is searched for again.
            return field != null ? field : (field = UnityEngine.Object.FindObjectOfType<T>());
        }
    }
}
