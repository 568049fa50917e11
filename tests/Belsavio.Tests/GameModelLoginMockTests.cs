/*
 * Tests of login paths, accounts, login bonuses, collaboration and invitation codes, link
 * handling, social sign-in, options, payment and chat, each over a GameModel from
 * GameModelTests.Run. LogInAgainAsync logs out and logs back in with a LoginOption, answering the
 * title page's prompts through a Listener, and several tests reuse it. Tests that change
 * process-wide state, such as an environment variable, UnityEngine.Social.Active or a scene
 * GameObject, put it back in a finally block. The chat test calls Run twice, once before its chat
 * server starts and once while it runs.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Belsavio.Chat.DataModels;
using ChatServerStub;
using GeneratedCommon.Serialization.Json;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Models.Login.Progress;
using TaskInteraction;
using Xunit;

namespace Belsavio.Tests
{
    // Login paths, options and translation, as the title page and the option page call them over the mock server.
    [Collection("GameModel")]
    public class GameModelLoginMockTests
    {
        // The link that opened the game, holding one query value.
        class UrlScheme : IUrlSchemeReceiver
        {
            readonly string _code;
            public UrlScheme(string code) { _code = code; }
            /// <summary>
            /// The invitation key alone gets the code; any other key gets null.
            /// </summary>
            public string GetUrlScheme(string key) => key == InvitationModel.InvitationCodeKey ? _code : null;
            /// <summary>
            /// Removal does nothing, so the same code can be read again.
            /// </summary>
            public void RemoveUrlScheme(string key) { }
        }

        // Logs out and logs in again the way the title page's Start answer names; a refused login throws.
        internal static Task LogInAgainAsync(GameModel game, LoginOption option)
        {
            // Logging out first makes AwaitLogin start from the logged-out state.
            game.Login.Logout();
            var listener = new Listener<StartupProgress>();
            // The Start prompt is answered with the given option, which may be null, as the daily
            // bonus test passes it.
            listener.SetHandler<Start>(x => x.Response = option);
            // The user policy prompt is accepted so the login can go on.
            listener.SetHandler<UserPolicyConfirm>(x => x.Response = true);
            // The task is returned unawaited, so a refused login surfaces as its exception to the
            // caller.
            return game.Login.AwaitLogin(CancellationToken.None, new SynchronizationContext(), listener, true);
        }

        // A transfer code registered on one device logs in where no login token is kept.
        [Fact]
        public Task LogsInWithATransferCode() => GameModelTests.Run(async game =>
        {
            var account = new PortableAccount("hero01", "secret");
            await game.PortableAccount.RegisterPortableAccountAsync(account);
            Assert.True(await game.PortableAccount.AuthenticatePortableAccountAsync(account));
            game.Login.DeleteLoginToken();
            await LogInAgainAsync(game, new LoginOption(account, null));
            Assert.True(game.Login.IsLoggedIn);
            Assert.NotNull(game.Login.LoginToken);
        });

        [Fact]
        public Task RefusesAWrongPassword() => GameModelTests.Run(async game =>
        {
            await game.PortableAccount.RegisterPortableAccountAsync(new PortableAccount("hero01", "secret"));
            var wrong = new PortableAccount("hero01", "wrong");
            Assert.False(await game.PortableAccount.AuthenticatePortableAccountAsync(wrong));
            // After the helper's logout, the refused login leaves the game logged out, which the
            // next line checks.
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => LogInAgainAsync(game, new LoginOption(wrong, null)));
            Assert.False(game.Login.IsLoggedIn);
        });

        [Fact]
        public Task AssociatesAndLogsInWithASocialAccount() => GameModelTests.Run(async game =>
        {
            var account = new SocialAccount(SocialType.Facebook, "fb-1");
            Assert.False(await game.Login.GetSocialAccountExistsAsync(SocialType.Facebook, CancellationToken.None));
            // A null user name means no user is associated with the account yet; after
            // registering, it names the current user.
            Assert.Null((await game.Login.GetSocialAccountOtherAssociationAsync(account, CancellationToken.None)).UserName);
            await game.Login.RegisterSocialAccountAsync(account, CancellationToken.None);
            Assert.True(await game.Login.GetSocialAccountExistsAsync(SocialType.Facebook, CancellationToken.None));
            Assert.Equal(game.Repository.User.Item.Name, (await game.Login.GetSocialAccountOtherAssociationAsync(account, CancellationToken.None)).UserName);
            await LogInAgainAsync(game, new LoginOption(account));
            // An account id that was never registered is refused.
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => LogInAgainAsync(game, new LoginOption(new SocialAccount(SocialType.Facebook, "fb-2"))));
        });

        [Fact]
        public Task ForceLogsInAsAFoundUser() => GameModelTests.Run(async game =>
        {
            // Searches by name alone and expects exactly one match.
            var user = (await game.Login.GetForceLoginUser(null, "他人３")).Single();
            await LogInAgainAsync(game, new LoginOption(user.Id));
            // The test expects no user with id 999, so forcing a login as it throws.
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => LogInAgainAsync(game, new LoginOption(999)));
        });

        // The first login of a day acquires the daily bonus's next day; reading it drops it, and a later login that day acquires none.
        [Fact]
        public Task AcquiresTheDailyLoginBonusOncePerDay() => GameModelTests.Run(async game =>
        {
            // Right after the first login, exactly one acquired bonus is expected: master 1 at
            // index 0.
            var bonus = game.LoginBonus.GetAcquiredDailyBonus().Single();
            Assert.Equal((1, 0), (bonus.MasterId, bonus.Index));
            await game.LoginBonus.ReadLoginBonusAsync(bonus.MasterId);
            Assert.Empty(game.LoginBonus.AcquiredLoginBonuses.Items);
            // A null answer to Start takes the default login path.
            await LogInAgainAsync(game, null);
            Assert.Empty(game.LoginBonus.AcquiredLoginBonuses.Items);
        });

        // A collaboration code names a collaboration login bonus: activating it acquires that bonus, once.
        [Fact]
        public Task ActivatesACollaborationCodeOnce() => GameModelTests.Run(async game =>
        {
            var code = new CollaborationCode(2, "COLLAB");
            var validation = (await game.Collaboration.ValidateCollaborationCodeAsync(code)).Value;
            Assert.Equal((true, "Collaboration bonus"), (validation.IsValid, validation.CollaborationTitle));
            Assert.Equal(2, (await game.Collaboration.ActivateCollaborationCodeAsync(code)).Value.AcquiredLoginBonus.MasterId);
            Assert.Contains(game.LoginBonus.AcquiredLoginBonuses.Items, x => x.MasterId == 2);
            // Once activated, the same code no longer validates, and activating it again throws.
            Assert.False((await game.Collaboration.ValidateCollaborationCodeAsync(code)).Value.IsValid);
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => game.Collaboration.ActivateCollaborationCodeAsync(code));
        });

        // Each user's code is its id; a player activates one other user's code, once.
        [Fact]
        public Task ActivatesAnotherUsersInvitationCodeOnce() => GameModelTests.Run(async game =>
        {
            var info = await game.Invitation.GetInvitationInfoAsync();
            // D8 pads the id to eight digits, so user 1 has the code "00000001".
            Assert.Equal(game.Repository.User.Item.Id.ToString("D8"), info.InvitationCode);
            // The code read from the link is user 12's id in that form.
            Assert.True(game.Invitation.Activate(new UrlScheme("00000012")));
            Assert.True((await game.Invitation.ActivateInvitationCodeAsync()).Value.IsSuccess);
            // The result of this Activate is not checked, because the failure shows on the second
            // activation.
            game.Invitation.Activate(new UrlScheme("00000013"));
            Assert.False((await game.Invitation.ActivateInvitationCodeAsync()).Value.IsSuccess);
        });

        // A link of a type that no model handles is dropped instead of failing every later login.
        [Fact]
        public Task DropsALinkOfATypeNoModelHandles() => GameModelTests.Run(game =>
        {
            var found = UnityEngine.GameObject.Find("UrlSchemeReceiver");
            // An existing receiver object in the scene is reused; otherwise one is made with the
            // receiver component.
            var holder = found ?? new UnityEngine.GameObject("UrlSchemeReceiver", typeof(Belsavio.Platforms.UrlSchemeReceiver));
            try
            {
                var receiver = holder.GetComponent<Belsavio.Platforms.UrlSchemeReceiver>();
                receiver.OnOpenUrlSucceeded("belsavio://type=2");
                new Belsavio.Platforms.ProtocolActivationManager(new Suspend(), game).SaveActivationCode();
                // After saving, the link's type value is no longer held, so later logins do not
                // meet it.
                Assert.Null(receiver.GetUrlScheme(Belsavio.Platforms.ProtocolActivationManager.ActivationTypeKey));
            }
            finally
            {
                // Only an object made here is destroyed, so a receiver that existed before is left
                // in the scene.
                if (found == null) UnityEngine.Object.DestroyImmediate(holder);
            }
            return Task.CompletedTask;
        });

        class Suspend : Belsavio.Pages.ISuspend
        {
            /// <summary>
            /// Never-ending observables mean no suspend or resume signal fires during a test.
            /// </summary>
            public IObservable<Null> ReturnFromSuspend => Observable.Never<Null>();
            public IObservable<Null> PausedOrQuitted => Observable.Never<Null>();
        }

        // A social platform that holds each sign-in's answer until the test gives it.
        class HeldSignIn : UnityEngine.SocialPlatforms.Local, UnityEngine.SocialPlatforms.ILocalUser
        {
            public readonly List<Action<bool>> Answers = new List<Action<bool>>();
            /// <summary>
            /// The callback is stored instead of answered, in call order, so the test decides when
            /// and how each sign-in ends.
            /// </summary>
            void UnityEngine.SocialPlatforms.ILocalUser.Authenticate(Action<bool> callback) => Answers.Add(callback);
        }

        // On the engine's thread, a sign-in that starts while another is pending waits for its own answer, not the older one's.
        [Fact]
        public Task ASecondSocialSignInWaitsForItsOwnAnswer() => GameModelTests.Run(game =>
        {
            var social = new Belsavio.Platforms.SocialController(new Suspend(), game);
            // The active platform is kept so the finally block can restore it.
            var active = UnityEngine.Social.Active;
            var platform = new HeldSignIn();
            UnityEngine.Social.Active = platform;
            try
            {
                Task second;
                // Within this scope, both sign-ins capture the engine's main-thread context, so
                // their continuations run only when the player loop runs a frame.
                using (new SynchronizationContextScope(UnityEngine.PlayerLoop.MainThread))
                {
                    social.AuthAsync(true);
                    second = social.AuthAsync(true);
                }
                UnityEngine.PlayerLoop.Frame();
                // Two frames let both sign-ins reach Authenticate, so both Answers entries exist.
                UnityEngine.PlayerLoop.Frame();
                platform.Answers[0](false);
                // After the first sign-in fails, the second must still wait.
                Assert.False(second.IsCompleted);
                platform.Answers[1](true);
                // One more frame runs the second sign-in's continuation after its answer.
                UnityEngine.PlayerLoop.Frame();
                Assert.True(second.IsCompletedSuccessfully);
            }
            finally { UnityEngine.Social.Active = active; }
            return Task.CompletedTask;
        });

        // Reviewing the application receives the review's first situation rewards (one item 1), once.
        [Fact]
        public Task ReviewsTheApplicationOnce() => GameModelTests.Run(async game =>
        {
            // A missing consumable counts as 0 held.
            var held = game.Repository.Consumables.GetItem(1)?.Quantity ?? 0;
            await game.Quest.ReviewApplicationAsync();
            Assert.Equal(held + 1, game.Repository.Consumables.GetItem(1).Quantity);
            // A second review throws.
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => game.Quest.ReviewApplicationAsync());
        });

        [Fact]
        public Task SavesAndLoadsThePlayerConfig() => GameModelTests.Run(async game =>
        {
            await game.Option.LoadServerSettingsAsync(true, CancellationToken.None);
            Assert.Equal(VipRankDisplayMode.Open, game.Option.PlayerConfig.VipRankDisplayMode);
            // The change is local until the save on the next line sends it, and the reload then
            // reads it back from the server.
            game.Option.PlayerConfig.VipRankDisplayMode = VipRankDisplayMode.Hide;
            await game.Option.SaveServerSettingsAsync(true, CancellationToken.None);
            await game.Option.LoadServerSettingsAsync(true, CancellationToken.None);
            Assert.Equal(VipRankDisplayMode.Hide, game.Option.PlayerConfig.VipRankDisplayMode);
        });

        // The store stand-in answers unpaid, so no payment has a fulfilled item.
        [Fact]
        public Task RefusesAnUnpaidFulfillment() => GameModelTests.Run(game =>
            Assert.ThrowsAsync<DataModels.ApplicationException>(() => game.Payment.GetSkuMasterAsync("payment-1")));

        [Fact]
        public Task ChangesTheUserIcon() => GameModelTests.Run(async game =>
        {
            var icon = (await game.Profile.GetAvailableUserIconsAsync()).Last();
            await game.Profile.UpdateUserIconAsync(icon.Id);
            // The user takes the icon's ImageId, not its Id.
            Assert.Equal(icon.ImageId, game.Repository.User.Item.ImageId);
        });

        [Fact]
        public Task ReadsASerialCodeCampaign() => GameModelTests.Run(async game =>
        {
            var serialCode = new SerialCodeModel();
            // The child model is tied to the game before its first call.
            ChildModelBase.Initialize(game, serialCode);
            Assert.Equal("ABCD1234", (await serialCode.GetSerialCodeCampaignDetailAsync(1, CancellationToken.None)).Missions.Single().SerialCode);
            // An unknown campaign gives null, not an exception.
            Assert.Null(await serialCode.GetSerialCodeCampaignDetailAsync(2, CancellationToken.None));
        });

        // The chat polls while nothing serves the setting's address, and goes realtime over the chat server there:
        // a message posted to the world group reaches the repository. The mock's user 1 holds the token "user1".
        [Fact]
        public async Task ChatsInRealtimeWhileTheChatServerRuns()
        {
            var port = ChatClientTests.FreePort();
            // The address is set before Run, because the first run must find nothing served there
            // and fall back to polling.
            Environment.SetEnvironmentVariable("BELSAVIO_CHAT_SERVER", $"{IPAddress.Loopback}:{port}");
            try
            {
                await GameModelTests.Run(game =>
                {
                    Assert.Equal(ChatSynchronizationMode.Polling, game.Repository.ChatSynchronizationMode.Item);
                    return Task.CompletedTask;
                });
                var world = new[] { "1_world" };
                // Each token maps to the groups it may join, so the game's user1 and the posting
                // user12 both reach the world group.
                using var server = await ChatServer.StartAsync(port, new Dictionary<string, string[]> { ["user1"] = world, ["user12"] = world });
                await GameModelTests.Run(async game =>
                {
                    Assert.Equal(ChatSynchronizationMode.Realtime, game.Repository.ChatSynchronizationMode.Item);
                    // The subscription comes before posting, so the first change is not missed.
                    var received = game.Repository.ChatContents.Changed.FirstAsync().ToTask();
                    var meta = new ChatContentMessage(new ChatId("1_world", 100), null, null, "hello", "en", DateTimeOffset.Now, null);
                    var message = new ReceivedChatMessage("1_world", "12", "other", "hello", meta, 0, 100).ToJson();
                    // Posted again until the game's client has joined.
                    while (!received.IsCompleted)
                    {
                        await ChatServer.PostAsync(port, "user12", "1_world", message);
                        // The message is posted again every 200 milliseconds until it arrives.
                        await Task.WhenAny(received, Task.Delay(200));
                    }
                    Assert.Equal("hello", (await received).Item.Message);
                });
            }
            finally { Environment.SetEnvironmentVariable("BELSAVIO_CHAT_SERVER", null); }
        }

        // The malware name goes encrypted with the status synchronization.
        [Fact]
        public Task ReportsMalware() => GameModelTests.Run(game => game.Polling.ReportMalware(CancellationToken.None, "cheat-tool"));

        [Fact]
        public Task RefusesTranslation() => GameModelTests.Run(async game =>
        {
            // Translating a chat message is refused with ApplicationException.
            await Assert.ThrowsAsync<DataModels.ApplicationException>(() => game.Chat.TranslateChatMessageAsync(new ChatId("#lobby", 1), null, "en", CancellationToken.None));
        });
    }
}
