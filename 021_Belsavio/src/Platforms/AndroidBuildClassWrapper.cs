/*
 * Wraps the Java android.os.Build class so callers can read the device manufacturer. The class
 * handle is held until Dispose releases it.
 */
using System;
using UnityEngine;

namespace Belsavio.Platforms
{
    public class AndroidBuildClassWrapper : IDisposable
    {
        private AndroidJavaClass _buildClass;

        public AndroidBuildClassWrapper()
        {
            _buildClass = new AndroidJavaClass("android.os.Build");
        }

        /// <summary>
        /// Read from the Java static field on every access.
        /// </summary>
        public string Manufacturer => _buildClass.GetStatic<string>("MANUFACTURER");

        public void Dispose()
        {
            _buildClass.Dispose();
        }
    }
}
