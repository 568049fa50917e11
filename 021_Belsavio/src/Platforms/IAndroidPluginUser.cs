using UnityEngine;

namespace Belsavio.Platforms
{
    /// <summary>
    /// A user of Android plug-ins: reaches the Unity player's Java class and its current activity.
    /// </summary>
    public interface IAndroidPluginUser
    {
    }

    public static class AndroidPluginUserExtensions
    {
        public static AndroidJavaClass GetUnityPlayer(this IAndroidPluginUser user)
        {
            return new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }

        public static AndroidJavaObject GetCurrentActivity(this AndroidJavaClass unityPlayer)
        {
            return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
