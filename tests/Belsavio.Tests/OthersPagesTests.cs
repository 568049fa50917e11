using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Others;
using GeneratedCommon.Dependency;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Xunit;

namespace Belsavio.Tests
{
    // The option pages' models and views.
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

        // Start hours edited in the quiet hours dialog (its buttons turn its model's times in place) and taken with OK are
        // saved by the page: the dialog edits its own copy, so the page's loaded hours still differ from the result.
        [Fact]
        public Task QuietHoursEditedInTheDialogAreSaved() => GameModelTests.Run(async game =>
        {
            var page = new OthersPushNotificationSettingPageModel(new OthersGroupModel(game));
            await page.LoadSettings();
            var dialog = new OthersPushNotificationSettingSleepModeDialogModel(page.SleepModeOption);
            dialog.StartTime.Hour = (dialog.StartTime.Hour + 1) % 24;
            page.SleepModeOption = dialog.SleepModeOption;
            await page.SaveSettings();
            Assert.Equal(dialog.StartTime.Hour, (await game.Option.GetPushNotificationSetting()).SleepModeOption.StartTime.Hour);
        });

        // The push notification page shows its loaded quiet hours in local time, as its dialog does (the mock's 0:00 Japan
        // time is 15:00 UTC).
        [Fact]
        public Task ThePushNotificationPageShowsTheQuietHoursInLocalTime() => GameModelTests.Run(async game =>
        {
            var page = new OthersPushNotificationSettingPageModel(new OthersGroupModel(game));
            await page.LoadSettings();
            var view = Resources.Load<OthersPushNotificationSettingView>("OthersPushNotificationSettingView");
            view.DataContext = page;
            var texts = (List<Text>)typeof(OthersPushNotificationSettingView).GetField("_timeValueTexts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Assert.Equal(page.SleepModeOption.StartTime.ToLocalTimeOfDay().Hour.ToString(), texts[0].text);
            Assert.Equal(page.SleepModeOption.EndTime.ToLocalTimeOfDay().Hour.ToString(), texts[2].text);
        });

        // The quiet hours dialog opened from the push notification page and cancelled leaves the page's hours as they were
        // (and the dialog can be opened from them again).
        [Fact]
        public Task ACancelledQuietHoursDialogLeavesThePagesHours() => GameModelTests.Run(async game =>
        {
            var page = new OthersPushNotificationSettingPageModel(new OthersGroupModel(game));
            await page.LoadSettings();
            var view = Resources.Load<OthersPushNotificationSettingView>("OthersPushNotificationSettingView");
            var group = new DialogGroup();
            view.SetDataBagValue(group);
            OthersPushNotificationSettingSleepModeDialog dialog = null;
            group.DialogShowing.Subscribe(d => dialog = (OthersPushNotificationSettingSleepModeDialog)d);
            view.DataContext = page;
            view.gameObject.SetActive(true);
            using (new SynchronizationContextScope(null))
            {
                PlayerLoop.Frame();
                foreach (var handler in view.transform.Find("_setTimeButton").GetComponents<IPointerClickHandler>())
                    handler.OnPointerClick(new PointerEventData());
                for (var i = 0; i < 100 && dialog == null; i++) PlayerLoop.Frame();
                dialog.Close();
                for (var i = 0; i < 50; i++) { PlayerLoop.Frame(); Thread.Sleep(1); }
            }
            Assert.Same(page.SleepModeOption, view.SleepModeOption);
        });

        // A Facebook account registered from the account page answers the empty string that the page takes for the link
        // done (not the login token, which the page took for the account already in use).
        [Fact]
        public Task ASocialAccountRegisteredFromTheAccountPageAnswersSuccess() => GameModelTests.Run(async game =>
        {
            var page = new OthersAccountPageModel(new OthersGroupModel(game));
            Assert.Equal("", await page.RegisterSocialAccountAsync(new SocialAccount(SocialType.Facebook, "fb-1"), CancellationToken.None));
        });

        // The account page's Facebook link dialog, a message with a close button (the link done), shows its message in
        // place of the portable-account warning and confirmation.
        [Fact]
        public Task TheAccountPagesFacebookDialogShowsItsMessage() => GameModelTests.Run(game =>
        {
            var group = new DialogGroup();
            FacebookRegisterConfirmDialog dialog = null;
            group.DialogShowing.Subscribe(d => dialog = (FacebookRegisterConfirmDialog)d);
            _ = group.ShowModalResultDialogAsync<bool>(new FacebookRegisterConfirmDialogModel("Linked", FacebookRegisterConfirmMode.Back));
            using (new SynchronizationContextScope(null)) PlayerLoop.Frame();
            Text Field(string name) => (Text)typeof(FacebookRegisterConfirmDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Assert.Equal("Linked", Field("_confirmationText").text);
            Assert.False(Field("_warningText").gameObject.activeSelf);
            dialog.Close();
            return Task.CompletedTask;
        });

        // A normal world five days from its next age, as the world list shows it: its row keeps updating every second (its
        // day counts move, and under a day the countdown turns to hours).
        [Fact]
        public Task ANormalWorldDaysFromItsNextAgeKeepsUpdating() => GameModelTests.Run(async game =>
        {
            var ages = new[] { new WorldAgeMaster(1, 0, "1", null, null), new WorldAgeMaster(2, 5, "2", null, null) };
            var ctor = typeof(CacheMasterRepository).GetConstructors().Single(c => c.GetParameters().Length > 40);
            var masters = (MasterRepository)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(WorldAgeMaster[]) ? ages
                : p.ParameterType.IsArray ? Array.CreateInstance(p.ParameterType.GetElementType(), 0) : null).ToArray());
            var world = new World(9, "w", "", WorldType.Normal, false, false, new WorldAgeInfo(DateTimeOffset.Now, null), 1, null, null, null, null)
                .With(game.Repository).With(masters);
            var row = new OthersWorldSelectionContentModel(world, game.Repository.ColosseumInfo);
            ((IAttachable)row).OnAttaching();
            var elapsed = row.ElapsedTime;
            await Task.Delay(1500);
            Assert.NotEqual(elapsed, row.ElapsedTime);
            ((IAttachable)row).OnDetaching();
        });
    }
}
