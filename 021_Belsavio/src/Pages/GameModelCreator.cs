/*
 * Builds the GameModel. It gathers the language, device, push token, platform, OS and manufacturer
 * into an ApplicationInfo, and pairs it with a MessagePack serializer factory. The platform comes
 * from mapping the Unity runtime to a client platform type.
 */
using System;
using GeneratedCommon.Serialization.Binary;
using WelneLio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using UnityEngine;
using GeneratedCommon.Serialization;
using WelneLio.Storage;
using Belsavio.Platforms;
using I2.Loc;

namespace Belsavio.Pages
{
    internal static class GameModelCreator
    {
        internal static GameModel CreateGameModel(
            IApiFactory factory,
            GameConfig config, string deviceModel,
            IStorage storage, IKeyValueStorage loginTokenStorage,
            IPushNotificationController pushNotification,
            INetworkReachabilityObserver networkReachabilityObserver,
            string manufacturer)
        {
            // A function rather than a string, so each read sees the localization language in
            // effect at that moment, not the one at startup.
            Func<string> languageCodeFunc = () => LocalizationManager.CurrentLanguageCode;
            // The device-token task is handed over as returned, without being awaited here.
            var applicationInfo = new ApplicationInfo(
                languageCodeFunc,
                deviceModel,
                pushNotification.GetDeviceTokenAsync(),
                GetPlatformType(),
                SystemInfo.operatingSystem,
                manufacturer
            );
            var serializerFactory = new MessagePackSerializerFactory();

            // The storage, login-token storage, API factory and reachability observer go straight
            // through to the GameModel unchanged.
            return new GameModel(
                config,
                applicationInfo,
                storage,
                loginTokenStorage,
                factory,
                networkReachabilityObserver,
                serializerFactory);
        }

        /// <summary>
        /// Maps the Unity runtime to the client platform type; the editor and desktop players map
        /// to Editor.
        /// </summary>
        private static ClientPlatformType GetPlatformType()
        {
            // Only Android, iPhone and WebGL get their own types. Every other runtime, not only
            // the editor and desktop players, falls to the default.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return ClientPlatformType.Android;

                case RuntimePlatform.IPhonePlayer:
                    return ClientPlatformType.Ios;

                case RuntimePlatform.WebGLPlayer:
                    return ClientPlatformType.WebPlayer;

                default:
                    return ClientPlatformType.Editor;
            }
        }
    }
}
