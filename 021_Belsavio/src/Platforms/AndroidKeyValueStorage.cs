/*
 * Stores key-value pairs in two places, an Android Java controller and a local storage. Writes and
 * deletes go to both. Reads prefer the controller and fall back to local storage when it returns
 * null or empty. Keys come only from local storage, and Dispose releases only the Java object.
 */
using WelneLio.Storage;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavio.Platforms
{
    public class AndroidKeyValueStorage : IKeyValueStorage, IDisposable, IAndroidPluginUser
    {
        private AndroidJavaObject _controller;

        private IKeyValueStorage _localStorage;

        public AndroidKeyValueStorage(IKeyValueStorage localStorage, string applicationName)
        {
            _localStorage = localStorage;
            _controller = new AndroidJavaObject("jp.orange_cube.storageutils.StorageController", applicationName);
        }

        public string Read(string key)
        {
            string v = _controller.Call<string>("Read", key);
            // An empty string from the controller counts as missing, so a value stored as empty is
            // read from local storage.
            return string.IsNullOrEmpty(v) ? _localStorage.Read(key) : v;
        }

        public void Write(string key, string value)
        {
            // The controller's boolean result is ignored, and the local write happens either way.
            _controller.Call<bool>("Write", key, value);
            _localStorage.Write(key, value);
        }

        public void Delete(string key)
        {
            _controller.Call<bool>("Delete", key);
            _localStorage.Delete(key);
        }

        public IEnumerable<string> Keys => _localStorage.Keys;

        public void Dispose()
        {
            _controller.Dispose();
        }
    }
}
