/*
 * Mock server handlers for payment, worlds, serial codes, announcements, options, profile and
 * treasure-box endpoints. Each Initialize*Mock method registers handlers on Api, and each handler
 * builds its response in memory and returns it after the simulated latency of Delay or WithDelay.
 * Handlers that change player state usually take a buffer from GetSyncDifferenceBuffer, write
 * updated repository items into it and confirm it, so the response carries the resulting
 * SyncDifferences. State shared across calls lives in fields such as _paymentManager,
 * _forceNotification, _pushNotificationSettings, _socialOption, _allianceManager and _random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;
using Belsavio.Mock.Item;
using UnityEngine;
using Random = System.Random;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        #region スキップ


        /// <summary>
        /// Ignores the request and always buys the fixed sku 10008 under group 3, adapting the
        /// shared purchase path to ForceBuySkuItemResponse through the creator delegate.
        /// </summary>
        async Task<ForceBuySkuItemResponse> ForceBuySkuItemMock(ForceBuySkuItemRequest arg)
        {
            // Raises the shared _forceNotification flag, which GetWorlds also sets.
            _forceNotification = true;
            int skuId = 10008;
            // Because both ids are non-zero, the lookup branch below runs rather than the fixed
            // error message.
            return await BuySkuItemAsyncInternal(skuId, 3, delegate (SkuItemMaster sku, string dispTitle, SyncDifferences _)
            {
                return new ForceBuySkuItemResponse(sku, dispTitle, _);
            });
        }
        /// <summary>Skuの取得</summary>
        async Task<T> BuySkuItemAsyncInternal<T>(int skuId, int groupId, Func<SkuItemMaster, string, SyncDifferences, T> responseCreator)
        {
            // The purchase is registered with _paymentManager first, even when skuId or groupId is
            // zero.
            _paymentManager.Buy(skuId);
            var syncDiff = GetSyncDifferenceBuffer();
            var message = "";
            SkuItemMaster skuItem = null;
            // If either id is zero, skuItem stays null and the fixed error text is passed as
            // dispTitle. Otherwise message stays empty.
            if (skuId == 0 || groupId == 0)
            {
                message = "何を購入したのかわかりません。\nCSにお問い合わせ下さい。";
            }
            else
            {
                // Flattens the Items of every sku group. First throws InvalidOperationException if
                // no group contains skuId.
                skuItem = _paymentManager.SkuGroups.SelectMany(x => x.Items).First(x => x.Id == skuId);
            }

            // The buffer is confirmed only after the simulated delay has elapsed.
            await Delay();

            // The confirmed differences become the third argument of responseCreator.
            var diff = syncDiff.Confirm();
            return responseCreator(skuItem, message, diff);
        }
        #endregion


        /// <summary>
        /// Builds one SkuLineupItem per sku group, with a null second argument. The response is
        /// built before the delay and returned through Then.
        /// </summary>
        Task<GetSkuLineupResponse> GetSkuLineupMock(Null arg)
        {
            var res = new GetSkuLineupResponse
                {
                    Items = _paymentManager.SkuGroups.Select(g => new SkuLineupItem(g, null)).ToArray()
                };
            return Delay().Then((_) => res);
        }

        /// <summary>
        /// Paid and Free are fixed values. LimitValue is read from _paymentManager when the call
        /// starts, not after the delay.
        /// </summary>
        Task<GetChargeCoinDetailResponse> GetChargeCoinDetailMock(Null arg)
        {
            var res = new GetChargeCoinDetailResponse()
            {
                Paid = 123,
                Free = 456789,
                LimitValue = _paymentManager.LimitValue,
            };
            return Delay().Then((_) => res);
        }

        Task<SetBirthDateResponse> SetBirthDateMock(SetBirthDateRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // The DateTime constructor throws ArgumentOutOfRangeException for an impossible date,
            // for example month 13 or February 30.
            _paymentManager.SetBirthDate(new DateTime(arg.Year, arg.Month, arg.Day));
            // Writes a fresh PaymentInfo snapshot into the buffer, so the confirmed differences
            // can expose it as sync.PaymentInfo.
            syncDiff.Update(SyncRepositoryProperties.PaymentInfo, _paymentManager.ToPaymentInfo());

            SyncDifferences sync = syncDiff.ConfirmOnce(SyncRepositoryProperties.PaymentInfo);
            var res = new SetBirthDateResponse(sync.PaymentInfo);
            return WithDelay(res);
        }
        void InitializeWarEventMock()
        {
            Api.RegisterUpdateWarEventMock(UpdateWarEvent);
        }
        /// <summary>
        /// Changes no state and returns an empty response after the delay.
        /// </summary>
        async Task<UpdateWarEventResponse> UpdateWarEvent(Null arg)
        {
            return await WithDelay(new UpdateWarEventResponse());
        }
        void InitializeWorldMock()
        {
            Api.RegisterGetWorldsMock(GetWorlds);
        }

        Task<GetWorldsResponse> GetWorlds(Null arg)
        {
            // The world list is rebuilt on every call.
            var worlds = CreateWorlds();
            // ワールド移住して初めてプッシュ通知を送れるようにする
            _forceNotification = true;
            // The factory overload builds the array when WithDelay invokes the lambda.
            return WithDelay(()=> new GetWorldsResponse(worlds.ToArray()));
        }

        /// <summary>
        /// Produces nine worlds with ids 1 to 9. The fifth constructor argument is true for ids 3,
        /// 6 and 9, and the sixth is true for ids 4 and 8.
        /// </summary>
        static List<World> CreateWorlds()
        {
            var worlds = new List<World>();
            for (int i = 1; i < 10; i++)
            {
                worlds.Add(new World(i, "ワールド"+i, "ワールドですよー", null, i % 3 == 0, i % 4 == 0, new WorldAgeInfo(new DateTime(2015, 1, 1), null), 1, null, null, null, null));
            }
            return worlds;
        }

        void InitializeSerialCodeMock()
        {
            Api.RegisterGetSerialCodeCampaignDetailMock(GetSerialCodeCampaignDetail);
            Api.RegisterSendSerialCodeMock(SendSerialCode);
        }
        Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetail(GetSerialCodeCampaignDetailRequest arg)
        {
            // An unknown id gives a null detail, which is still wrapped in a response rather than
            // rejected.
            SerialCodeCampaignDetail res = _campaignDetails.FirstOrDefault(_ => _.Id == arg.Id);
            return WithDelay(new GetSerialCodeCampaignDetailResponse(res));
        }
        Task<SendSerialCodeResponse> SendSerialCode(SendSerialCodeRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // First throws if the repository has no SystemGift badge. The badge object found there
            // is changed in place to the current gift count.
            Badge badge = syncDiff.Repository.Badges.Items.First(_ => _.Type == BadgeType.SystemGift);
            badge.Count = _systemGiftManager.GiftCount;
            syncDiff.Update(SyncRepositoryProperties.Badges, badge);
            // The response carries SyncDifference.Add(badge) built directly, not a confirmed
            // buffer.
            var res = new SendSerialCodeResponse(SyncDifference.Add(badge));
            return Delay().Then((_) => res);
        }

        void InitializeNoticeMock()
        {
            Api.RegisterGetAnnouncementOutlinesMock(GetAnnouncementOutlines);
            Api.RegisterGetAnnouncementDetailMock(GetAnnouncementDetail);
        }

        /// <summary>
        /// Pairs the ids of the given rotation banners with the outline ids of every static
        /// announcement.
        /// </summary>
        AnnouncementInfo CreateAnnouncementInfo(IEnumerable<RotationBanner> rotationBanners) => new AnnouncementInfo(rotationBanners.Select(_ => _.Id).ToArray(), Announcements.Select(_ => _.Outline.Id).ToArray());

        async Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlines(Null arg)
        {
            // Returns at once with no simulated delay, and passes null as the third response
            // argument.
            var res = new GetAnnouncementOutlinesResponse(RotationBanners, Announcements.Select(_ => _.Outline).ToArray(), null);
            var syncDiff = GetSyncDifferenceBuffer();
            return res;
        }

        Task<GetAnnouncementDetailResponse> GetAnnouncementDetail(GetAnnouncementDetailRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // First throws InvalidOperationException when arg.Id matches no announcement.
            var announcement = Announcements.First(_ => _.Id == arg.Id);
            return WithDelay(() => new GetAnnouncementDetailResponse(announcement.Outline, announcement.Detail));
        }
        private static IEnumerable<Announcement> CreateAnnouncement()
        {
            // Yields seven announcements, with ids 1 to 6 and 9. Only the last one passes an
            // explicit time, which overrides its packed date.
            yield return NewAnnouncement(1, 20200606, "７ステージ目解放記念キャンペーン！",
                "<color=#D0FD3Eff>きょぜん<color=#D0FD3Eff>（略称：きょぜん）</color>，<color=#D0FD3Eff>じしゅ<color=#D0FD3Eff>（略称：じしゅ）</color>，<color=#D0FD3Eff>しんやん<color=#D0FD3Eff>（略称：しんやん）</color>が非常に強いです！"
                + "さらに兵種適性を使うと<color=#3DCAFFff>しんやん<color=#3DCAFFff>（略称：しんやん）</color>が<color=#D0FD3Eff>きょぜん<color=#D0FD3Eff>（略称：きょぜん）</color>を超えるほど強くなります！</color>"
                + "\n\n７ステージ目をクリアした記念キャンペーンを開催します！\n");

            yield return NewAnnouncement(2, 20200311, "<color=#3DCAFFff>英雄強化⇒兵種・種別性能強化⇒傷病率低下の法則</color>をご存じでしたか？",
                   "兵種適性と傭兵からうかがえるように、兵種の特性と英雄の個性の組み合わせを賢くするほど兵種・種別が非常に強くなります。"
                   + "\n兵種特性や英雄の個性を含めた兵種・種別性能を強化すれば強化するほど、傷病率が低下し、兵情が下がりにくくなります。"
                   + "\n効率のいい強化を行って<color=#D0FD3Eff>「最終戦争-セカンド-」の上位プレイヤーたちに追い付きましょう。</color>");



            yield return NewAnnouncement(3, 20200117, "古国参加記念キャンペーン！",
                "ゲームリリースからワールド「古国」に参加して100か月目（2020年1月18日0時まで）の皆さんを応援します。"
                + "\n素材が手に入るチャンスが増えているかもしれません。まずは、「ザコ狩り」のクエストをご覧ください。"
                + "\nまた、ミカンさんが10万ダイヤ残すのが目標ですが、皆さんも <color=#D0FD3Eff>ミカン</color> さんにデータキャップを積みましょう。"
                );



            yield return NewAnnouncement(4, 20160822, "データキャップ機能追加",
                "データキャップ機能を追加しました。毎朝、金貨やメモリーキーなどの一定の資源が手に入ります。また、<color=#D0FD3Eff>運営への寄付としてダイヤから資源へ変換されます</color>。（消化不良のダイヤは失効してしまいます）");
             
            yield return NewAnnouncement(5, 20160819, "データキャップ機能追加予告",
                "<color=#D0FD3Eff>運営への寄付の形としてダイヤを資源に変換するシステム「データキャップ」</color>を8/22に追加予定です。是非、ミカンのデータキャップの積み方を学んでください。");

            yield return NewAnnouncement(6, 20160818, "対乙キャンペーン再度開催予定！",
                "参加者にサプライズ報酬！　再度開催される可能性が高いです。が、<color=#D0FD3Eff>sampleplayer</color>が職務放棄とかで逃げ出してしまうかもしれないので100万突入！みたいな肝心の時には応援できないかも。今のうち存分に応援しましょう。ラーは再度開催されるかに限っては週末は忙しくなる仕様です。");

            yield return NewAnnouncement(9, 20160817, "【2周年記念】2章を落とすだけの簡単なクエスト開催決定！",
                " 2章３、４エリアを攻略するだけの簡単なクエスト开催决定！<color=#D0FD3Eff>統率や兵装を変えずに適当に周回しても勝てる！</color>漢字の宿題に出た時にすでにやっておいて、達成した時点で「漢字廃止」！してやりましょう。どうぞよろしく！"
            , new DateTime(2017, 11, 1, 10, 16, 12));
        }
        /// <summary>
        /// The packed int is read as yyyymmdd: year = date / 10000, month = date / 100 % 100, day =
        /// date % 100. The text serves both as the body and as the single DocumentItemText.
        /// </summary>
        static Announcement NewAnnouncement(int id, int date, string title, string text, DateTime? targetTime = null)
            => Announcement.Create(AnnouncementType.Normal, title, text, new DocumentItem[] { new DocumentItemText(text) }, dateTime: targetTime ?? new DateTime(date / 10000, date / 100 % 100, date % 100));

        /// <summary>
        /// Materialised once into a static array, so the iterator runs a single time and every
        /// instance shares the same objects and ids.
        /// </summary>
        static Announcement[] Announcements { get; } = CreateAnnouncement().ToArray();

        void InitializeOptionMock()
        {
            Api.RegisterGetPushNotificationSettingMock(GetPushNotificationSetting);
            Api.RegisterSetPushNotificationSettingMock(SetPushNotificationSetting);
            Api.RegisterSetGameOptionMock(SetGameOption);
            Api.RegisterSetDailyBarrierEnabledMock(SetDailyBarrierEnabled);
            Api.RegisterUpdateDailyBarrierStartTimeMock(UpdateDailyBarrierStartTime);
        }
        /// <summary>
        /// Returns whatever the shared setting fields hold when the lambda runs after the delay.
        /// </summary>
        Task<GetPushNotificationSettingResponse> GetPushNotificationSetting(Null dummy) => WithDelay(() =>
        {
            return new GetPushNotificationSettingResponse(_pushNotificationSettings, _sleepModeOption, _thresholdToSendPushNotificationOption);
        });
        /// <summary>
        /// Writes r, g and b as two uppercase hex digits each and drops alpha. For example, (255,
        /// 0, 128) gives "&lt;color=#FF0080&gt;text&lt;/color&gt;".
        /// </summary>
        static string GetStringWithColorTag(string text, Color32 color)
        {
            var hex = "#"
                + color.r.ToString("X2")
                + color.g.ToString("X2")
                + color.b.ToString("X2");
            return string.Format("<color={0}>{1}</color>", hex, text);
        }
        Task<Null> SetPushNotificationSetting(SetPushNotificationSettingRequest arg)
        {
            // Each incoming Type must already exist in _pushNotificationSettings, or First throws.
            // Matching entries are changed in place, and types absent from the request keep their
            // mode.
            foreach (var s in arg.Settings)
            {
                _pushNotificationSettings.First(_ => _.Type == s.Type).EnableMode = s.EnableMode;
            }
            // Sleep mode is replaced as a whole. The send threshold is left unchanged here.
            _sleepModeOption = arg.SleepModeOption;

            return WithDelay((Null)null);
        }
        async Task<SetGameOptionResponse> SetGameOption(SetGameOptionRequest arg)
        {
            SyncDifferenceBuffer syncDiff = GetSyncDifferenceBuffer();

            // The repository holds no option; the mock keeps it in _socialOption.
            SocialOption go = _socialOption = new SocialOption(arg.Option.IsEnable);

            // The response difference comes from SyncDifference.Update on the new option rather
            // than from the buffer.
            var sync = SyncDifference.Update(go);
            SetGameOptionResponse res = new(sync);
            return await WithDelay(res);
        }
        async Task<SetDailyBarrierEnabledResponse> SetDailyBarrierEnabled(SetDailyBarrierEnabledRequest arg)
        {
            SyncDifferenceBuffer syncDiff = GetSyncDifferenceBuffer();

            // Edits the DeepClone result and hands it to Update, whose return value becomes the
            // response sync. The repository's Item object is not assigned to directly.
            DailyBarrierInfo dailyBarrier = syncDiff.Repository.DailyBarrierInfo.Item.DeepClone();
            dailyBarrier.IsEnabled = arg.Enabled;

            var sync = syncDiff.Update(SyncRepositoryProperties.DailyBarrierInfo, dailyBarrier);

            SetDailyBarrierEnabledResponse res = new(sync);
            return await WithDelay(res);
        }
        async Task<UpdateDailyBarrierStartTimeResponse> UpdateDailyBarrierStartTime(UpdateDailyBarrierStartTimeRequest arg)
        {
            SyncDifferenceBuffer syncDiff = GetSyncDifferenceBuffer();

            DailyBarrierInfo dailyBarrier = syncDiff.Repository.DailyBarrierInfo.Item.DeepClone();
            // Follows the same clone, edit and Update order as SetDailyBarrierEnabled, changing
            // only StartTime.
            dailyBarrier.StartTime = arg.StartTime;

            var sync = syncDiff.Update(SyncRepositoryProperties.DailyBarrierInfo, dailyBarrier);

            UpdateDailyBarrierStartTimeResponse res = new(sync);
            return await WithDelay(res);
        }

        void InitializeProfileMock()
        {
            Api.RegisterGetUserForProfileMock(GetUserForProfile);
            Api.RegisterUpdateProfileCommentMock(UpdateProfileComment);
            Api.RegisterGetAvailableUserIconsMock(GetAvailableUserIcons);
            Api.RegisterUpdateUserIconMock(UpdateUserIcon);
            Api.RegisterGetUserMemorialTitlesMock(GetUserMemorialTitles);
            Api.RegisterUpdateUserMemorialTitleMock(UpdateUserMemorialTitle);
            Api.RegisterGetUserOutlineFromUniverseMock(GetUserOutlineFromUniverse);
            Api.RegisterGetUserOutlineFromWorldMock(GetUserOutlineFromWorld);
            Api.RegisterGetCapturedValiantsMock(RegisterGetCapturedValiants);
        }
        Task<UpdateProfileCommentResponse> UpdateProfileComment(UpdateProfileCommentRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // Unlike the daily-barrier handlers, this changes the repository's User item itself
            // before registering it with the buffer.
            var user = syncDiff.Repository.User.Item;
            user.Comment = arg.Comment;
            syncDiff.Update(SyncRepositoryProperties.User, user);

            SyncDifferences resSync = syncDiff.ConfirmOnce(null);
            var res = new UpdateProfileCommentResponse(resSync.User);
            return WithDelay(res);
        }
        Task<GetUserForProfileResponse> GetUserForProfile(GetUserForProfileRequest request)
        {
            // Seeding with UserId makes the random values repeat for the same user on every call.
            // Reordering the random.Next calls below would change which value each field receives.
            var random = new Random(request.UserId);
            var powerRanking = new RankingUser { UserOutline = UserMock.CreateUser(request.UserId, request.UserId, 1, "おらおら" + request.UserId).ToOutline() };
            powerRanking.Rank = random.Next(3000);
            powerRanking.Point = random.Next(1_000_000).ToSeparateString();
            // ToArray forces the achievement draws here, before the object initializer draws the
            // kill, loss and win numbers. Index 0 is Power and index 1 is FieldBossKills.
            var achievements = CreateUserProfileAchievements(random).ToArray();
            var res = new GetUserForProfileResponse()
            {
                User = FindUser(request.UserId),
                PowerAchievement = achievements[0],
                FieldBossKillsAchievement = achievements[1],
                SoldierKillsAchievementByAttack = random.Next(100_000),
                SoldierKillsAchievementByDefense = random.Next(100_000),
                LossesPoint = random.Next(100_000),
                WinsPoint = random.Next(100_000),
            };
            // Hero and MemorialTitle are copied from the user built by FindUser.
            res.PlayableCharacter = res.User.Hero;
            res.Title = res.User.MemorialTitle;
            return WithDelay(res);
        }

        /// <summary>
        /// Scans every alliance's members. The first match reuses that member's ImageId and Name,
        /// and otherwise a user with image 1 and a generated name is returned.
        /// </summary>
        User FindUser(int userId)
        {
            foreach (Alliance.Alliance a in _allianceManager.List)
            {
                foreach (UserForAlliance m in a.Members)
                {
                    if (m.Id == userId)
                        return UserMock.CreateUser(userId, userId, m.User.ImageId, m.User.Name);
                }
            }
            return UserMock.CreateUser(userId, userId, 1, "おらおら" + userId);
        }

        Task<GetAvailableUserIconsResponse> GetAvailableUserIcons(Null arg)
        {
            var res = new GetAvailableUserIconsResponse(_icons);
            return WithDelay(res);
        }
        Task<UpdateUserIconResponse> UpdateUserIcon(UpdateUserIconRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            var user = syncDiff.Repository.User.Item;
            // First throws for an unknown icon id. Only the icon's ImageId is copied onto the
            // user.
            var icon = _icons.First(_ => _.Id == arg.Id);
            user.ImageId = icon.ImageId;
            syncDiff.Update(SyncRepositoryProperties.User, user);

            SyncDifferences res = syncDiff.ConfirmOnce();
            return WithDelay(new UpdateUserIconResponse(res.User));
        }
        /// <summary>
        /// Lazily yields two rankings, Power and FieldBossKills, with WeeklyRank 1 and 2 and
        /// TotalRank drawn from 0 to 2999.
        /// </summary>
        IEnumerable<AchievementRanking> CreateUserProfileAchievements(Random random)
        {
            var ranking = 1;
            foreach (var kind in new[] { "Power", "FieldBossKills" })
            {
                var achievement = new AchievementRanking(kind, null, 0, 0, 0);
                achievement.TotalRank = random.Next(3000);
                achievement.WeeklyRank = ranking++;
                yield return achievement;
            }
        }

        Task<GetUserMemorialTitlesResponse> GetUserMemorialTitles(GetUserMemorialTitlesRequest req)
        {
            GetUserMemorialTitlesResponse res = new GetUserMemorialTitlesResponse(MemorialTitleMock.UserMemorialTitles.ToArray());
            return WithDelay(res);
        }

        Task<UpdateUserMemorialTitleResponse> UpdateUserMemorialTitle(UpdateUserMemorialTitleRequest req)
        {
            SyncDifferenceBuffer syncDiff = GetSyncDifferenceBuffer();
            User user = syncDiff.Repository.User.Item;
            // A null MemorialTitleId clears the title. Otherwise the user gets the Outline
            // returned by GetMemorialTitle for that id.
            user.MemorialTitle = req.MemorialTitleId.HasValue ? MemorialTitleMock.GetMemorialTitle(req.MemorialTitleId.Value, true).Outline : null;
            syncDiff.Update(SyncRepositoryProperties.User, user);
            SyncDifferences resSync = syncDiff.ConfirmOnce();
            UpdateUserMemorialTitleResponse res = new UpdateUserMemorialTitleResponse(resSync.User);
            return WithDelay(res);
        }

        Task<GetUserOutlineFromUniverseResponse> GetUserOutlineFromUniverse(GetUserOutlineFromUniverseRequest request)
        {
            var res = new GetUserOutlineFromUniverseResponse();
            // Next(0, 30) yields 0 to 29, so the list can be empty. Each entry is the leader of an
            // alliance picked with Choose.
            var count = _random.Next(0, 30);
            res.Users = Enumerable.Range(1, count).Select(_ =>
            {
                var alliance = _allianceManager.List.Choose(_random);
                var leader = alliance.Detail.Leader;
                var outline = leader.User;
                return outline;
            }).ToArray();

            return WithDelay(res);
        }

        Task<GetUserOutlineFromWorldResponse> GetUserOutlineFromWorld(GetUserOutlineFromWorldRequest request)
        {
            var res = new GetUserOutlineFromWorldResponse();

            var count = _random.Next(0, 30);
            res.Users = Enumerable.Range(1, count).Select(id =>
            {
                var alliance = _allianceManager.List.Choose(_random);
                var leader = alliance.Detail.Leader;
                var outline = leader.User;
                // Each leader is paired with a random number from 1 to 999.
                return new UserOutlineForWorldSearch(outline, _random.Next(1, 1000));
            }).ToArray();

            return WithDelay(res);
        }

        Task<GetCapturedValiantsResponse> RegisterGetCapturedValiants(GetCapturedValiantsRequest request)
        {
            var res = new GetCapturedValiantsResponse();
            // Yields 0 to 9 valiants. The cast makes Select produce an array typed as the base
            // CapturedValiant.
            var count = _random.Next(0, 10);
            res.Valiants = Enumerable.Range(1, count).Select(_=>
            {
                var alliance = _allianceManager.List.Choose(_random);
                var leader = alliance.Detail.Leader;
                var user = leader.User;
                var outline = user;
                return (CapturedValiant)new CapturedValiantActual(outline, UserMock.CreateHeroOutline(user.Id).Info);
                
            }).ToArray();
            return WithDelay(res);
        }

        void InitializeTreasureBoxMock()
        {
            Api.RegisterOpenTreasureBoxMock(OpenTreasureBox);
        }

        Task<OpenTreasureBoxResponse> OpenTreasureBox(OpenTreasureBoxRequest arg)
        {
            // Caps how many boxes one request opens. For example, a quantity of 35 opens 20 and
            // leaves 15, and a quantity of 7 opens 7.
            const int OpenNameLength = 20;
            var syncDiff = GetSyncDifferenceBuffer();
            TreasureBox treasureBox = syncDiff.Repository.TreasureBoxes.GetItem(arg.TreasureId);
            var openNum = Math.Min(OpenNameLength, treasureBox.Quantity);
            // The negative quantity subtracts the opened boxes through UpdateTreasureBoxes.
            syncDiff.UpdateTreasureBoxes(new TreasureBox(arg.TreasureId, -openNum));
            var rewards = GetTreasureBoxRewardPlans(arg.TreasureId, openNum).ToArray();
            syncDiff.Receive(rewards);
            // ConfirmOnce runs inside Then, so the buffer is confirmed after the delay, including
            // the received rewards.
            return Delay().Then((_) => new OpenTreasureBoxResponse(rewards, syncDiff.ConfirmOnce()));
        }

        IEnumerable<RewardPlan> GetTreasureBoxRewardPlans(int treasureId, long openNum)
        {
            // Reward plans come from the masters and the shared _random, scaled by openNum.
            return SyncResultExtensions.CreateRewards(_masters, openNum, _random, true);
        }       
    }
}
