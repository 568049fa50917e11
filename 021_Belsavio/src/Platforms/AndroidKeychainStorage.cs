/*
 * Key-value storage backed by a Java plugin controller created once per application name. Read,
 * Write and Delete forward to it, and Dispose releases the Java object.
 */
using UnityEngine;

namespace Belsavio.Platforms
{
    public class AndroidKeychainStorage : IKeychainStorage
    {
        private AndroidJavaObject _controller;

        public AndroidKeychainStorage(string applicationName)
        {
            _controller = new AndroidJavaObject("jp.bratevo.storageutils.StorageController", applicationName);
        }
        
        public string Read(string key)
        {
            return _controller.Call<string>("Read", key);
        }

        public void Write(string key, string value)
        {
            // The bool returned by the Java call is not passed back to the caller; Delete does the
            // same.
            _controller.Call<bool>("Write", key, value);
        }

        public void Delete(string key)
        {
            _controller.Call<bool>("Delete", key);
        }

        public void Dispose()
        {
            _controller.Dispose();
        }
    }
}
