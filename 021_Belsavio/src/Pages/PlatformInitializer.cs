/*
 * Extension methods that create platform controllers and store each one in the main scene's data
 * bag. The clipboard and push-notification controllers are always the Android versions, whatever
 * the runtime. The payment controller is built from the given storage, game model, account,
 * exception handler and dialog group, with the scene as both scene and loading indicator.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Storage;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Platforms;
using Belsavio.Platforms.Payment;
using Belsavio.Views.Notifications;
using System.Threading;

namespace Belsavio.Pages
{
    internal static class PlatformInitializer
    {
        public static void InitializeClipboard(this MainScene mainScene)
        {
            IClipboardController clipboardController;
            // Android's clipboard is used on every platform.
            clipboardController = new AndroidClipboardController();

            // Stored in the scene's data bag.
            mainScene.SetDataBagValue(clipboardController);
        }

        public static void InitializePayment(this MainScene mainScene, IKeyValueStorage storage, GameModel game, TorvatraAccount torvatraAccount, ExceptionHandler exceptionHandler, SemaphoreSlim semaphoreSlim, TaskNavigation.Navigatables.Dialogs.DialogGroup dialogGroup)
        {
            // The TORVATRA config and client lock are passed as null to the payment controller.
            TorvatraConfig torvatraConfig = null;
            // Passed as null, like the config above.
            LockedLoading clientLock = null;
            var paymentController = new PaymentController(torvatraConfig, torvatraAccount, storage, game, dialogGroup, clientLock, exceptionHandler, mainScene, mainScene.LoadingIndicator);

            mainScene.SetDataBagValue(paymentController);
        }

        public static IPushNotificationController InitializePushNotification(this MainScene mainScene, ExceptionHandler exceptionHandler)
        {
            IPushNotificationController controller;
            // The Android controller is used on every platform.
            controller = new AndroidPushNotificationController();

            mainScene.SetDataBagValue(controller);

            // The same instance that was just stored is returned, so the caller can use it
            // directly.
            return controller;
        }
    }
}
