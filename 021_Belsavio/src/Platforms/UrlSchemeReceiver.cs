/*
 * Stores the query parameters of the URL that launched the app as a key-value dictionary for
 * ProtocolActivationManager to read and remove. On iOS the URL is pushed in through
 * OnOpenUrlSucceeded; on Android each lookup pulls pending arguments from a Java helper. Each
 * newly received query replaces all stored parameters.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavio.Models;
using System;

namespace Belsavio.Platforms
{
    public class UrlSchemeReceiver : MonoBehaviour, IUrlSchemeReceiver
    {
        [SerializeField]
        string _query = "type=1&id=1&code=c1-k3ufsK6jU0FIKUq9";

        Dictionary<string, string> _scheme = new Dictionary<string, string>();

        /// <summary>
        /// On Android, every lookup first pulls and clears the arguments from Android, so newly arrived
        /// arguments replace the stored ones.
        /// </summary>
        public string GetUrlScheme(string key)
        {
            // クエリをAndroidから受け取る処理 
            if (Application.platform == RuntimePlatform.Android)
            {
                GetAndroidUrlScheme();
            }

            string value;
            return _scheme.TryGetValue(key, out value) ? value : null;
        }

        public void RemoveUrlScheme(string key)
        {
            _scheme.Remove(key);
        }

        void GetAndroidUrlScheme()
        {
            var query = string.Empty;
            using (var connector = new AndroidJavaObject("jp.orange_cube.oclib.SchemeArgs"))
            {
                query = connector.Call<string>("GetArgs");
                connector.Call("ClearArgs");
            }

            // An empty pull leaves the parameters already stored in place.
            if (!string.IsNullOrEmpty(query))
            {
                ParseUrlScheme(query);
            }
        }
        /// <summary>
        /// iOS用AppController.mmUnitySharedをオーバーライドして値が入ります。
        /// </summary>
        public void OnOpenUrlSucceeded(string query)
        {
            // The scheme must be non-empty, so a URL that starts with "://" or lacks it is
            // ignored.
            var schemeIndex = query.IndexOf("://");
            if(schemeIndex > 0) {
                var args = query.Substring(schemeIndex + 3);
                if (!string.IsNullOrEmpty(args))
                {
                    ParseUrlScheme(args);
                }
            }
        }

        /// <summary>
        /// 受け取ったURLを一度プロパティにしまう。
        /// </summary>
        void ParseUrlScheme(string value)
        {
            _scheme.Clear();
            // Example: "?type=1&id=2" becomes type → "1" and id → "2"; a bare "flag" is stored
            // with an empty value, and "a=b=c" keeps only "b".
            var args = value.TrimStart('?').Split('&');
            foreach (var arg in args)
            {
                var kv = arg.Split('=');

                if(kv.Length >= 2) {
                    // Dictionary.Add throws if a key appears twice in one query.
                    _scheme.Add(kv[0], kv[1]);
                } else if(kv.Length >= 1)
                {
                    _scheme.Add(kv[0], string.Empty);
                }
            }
        }
    }
}
