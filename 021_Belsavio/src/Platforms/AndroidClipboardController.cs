/*
 * Copies text to the Android clipboard through a Java plugin object built with the current
 * activity. The player and activity handles are disposed after each call.
 */
using UnityEngine;

namespace Belsavio.Platforms
{
    public class AndroidClipboardController : IAndroidPluginUser, IClipboardController
    {
        public void CopyToClipboard(string text)
        {
            using (var unityPlayer = this.GetUnityPlayer())
            using (var currentActivity = unityPlayer.GetCurrentActivity())
            {
                var adapter = new AndroidJavaObject("jp.bratevo.clipboardutils.ClipboardController", currentActivity);
                adapter.Call("CopyToClipboard", text);
            }
        }
    }
}
