using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Others;
using Xunit;

namespace Belsavio.Tests
{
    // The option pages' models.
    [Collection("GameModel")]
    public class OthersPagesTests
    {
        // A push notification row edits the setting it wraps and counts as changed only while its mode differs from
        // the one the setting had when wrapped.
        [Fact]
        public void PushNotificationRowIsChangedWhileItsModeDiffers()
        {
            var setting = new PushNotificationSetting(PushNotificationCategoryType.Mail, PushNotificationEnabledMode.AnyTime);
            var row = new OthersPushNotificationSettingContentModel(setting);
            Assert.False(row.IsChanged);

            row.EnableMode = PushNotificationEnabledMode.Off;
            Assert.True(row.IsChanged);
            Assert.Same(setting, row.Setting);
            Assert.Equal(PushNotificationEnabledMode.Off, setting.EnableMode);

            row.EnableMode = PushNotificationEnabledMode.AnyTime;
            Assert.False(row.IsChanged);
        }

        // The push notification page is left before its settings have loaded: nothing has changed, so nothing is saved.
        [Fact]
        public Task PushNotificationPageLeftBeforeItsLoadSavesNothing() => GameModelTests.Run(game =>
        {
            var page = new OthersPushNotificationSettingPageModel(new OthersGroupModel(game));
            Assert.True(page.SaveSettings().IsCompletedSuccessfully);
            return Task.CompletedTask;
        });
    }
}
