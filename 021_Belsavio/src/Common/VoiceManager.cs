/*
 * Plays hero voice clips through a lazily created audio player, choosing each clip from the
 * current hero's template voice master by trigger: voice type, clock hour, friendship level,
 * battle result, boss effect or consumable. Most entry points find a master and take from it an
 * array of friendship level ranges. They then call the level-range overload, which picks one asset
 * name and passes it to the string overload that actually plays it. That last overload checks the
 * voice option and attaches a voice resource provider to the sound provider group for as long as
 * the clip plays. It returns the sequencer, so callers can track the clip or ignore it. The only
 * mutable state is the player itself and the hour of the last greeting.
 */
using System;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Resource;
using TaskNavigation;
using GeneratedCommon.Tasks;
using Belsavio.Pages.Valiant;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Common
{
    /// <summary>
    /// ボイス管理クラス
    /// </summary>
    public class VoiceManager
    {
        private readonly MainScene _mainScene;
        private readonly GameModel _game;

        private readonly GameObject _soundManager;
        /// <summary>
        /// Built on the first read of VoicePlayer and reused after that.
        /// </summary>
        private AudioPlayer _audioPlayer;

        /// <summary>
        /// Hour of day (0–23) of the last greeting that PlayGreetingVoice accepted; -1 matches no
        /// hour, so the first call always passes the check.
        /// </summary>
        private int _greetingLastHour = -1;

        public VoiceManager(MainScene mainScene, GameModel game, GameObject soundManager)
        {
            _mainScene = mainScene;
            _game = game;
            _soundManager = soundManager;
        }

        /// <summary>
        /// ボイス再生用プレイヤー
        /// </summary>
        private AudioPlayer VoicePlayer
        {
            get
            {
                // The engine reads clips from the asset manager's Voice provider. Because the
                // player is built on first use, Stop and FadeOut also create it if nothing has
                // played yet.
                if (null == _audioPlayer)
                {
                    var manager = _mainScene.GetAssetManager();
                    var engine = new AudioEngineCri(_soundManager) { ResourceProvider = manager.Voice };
                    _audioPlayer = new AudioPlayer(engine);
                }
                return _audioPlayer;
            }
        }

        /// <summary>
        /// ボイスを再生する
        /// </summary>
        /// <param name="type">ボイスタイプ</param>
        /// <param name="wait">再生までの待ち時間</param>
        /// <returns>再生したボイスの参照</returns>
        public AudioSequencer PlayVoice(VoiceType type, TimeSpan wait)
        {
            // ヒーロー
            var hero = _game.Valiant.Repository.Hero.Item as ValiantHero;
            // Returns null both when the repository has no hero item and when the item is not a
            // ValiantHero.
            if (null == hero)
                return null;

            // テンプレートマスタ
            var masterData = hero.Template.VoiceMaster;
            if (null == masterData)
                return null;

            // フレンドシップストーリーでは、ボイスを再生しない
            string currentPage = null;
            // Pages are compared by type name, so only a current page named
            // ValiantFriendshipPointStoryPage blocks the voice; with no current page the name
            // stays null and playback goes on.
            if (null != _mainScene.GroupNavigator.CurrentPage)
                currentPage = _mainScene.GroupNavigator.CurrentPage.GetType().Name;

            var friendshipPointStoryPage = typeof(ValiantFriendshipPointStoryPage).Name;
            if (currentPage == friendshipPointStoryPage)
                return null;

            // Captured, Sealed and Summoned play even while the hero is missing; every other type
            // is refused when hero.IsMissing is true.
            switch (type)
            {
                case VoiceType.Captured:
                    return PlayVoice(masterData.Captured, wait);
                case VoiceType.Sealed:
                    return PlayVoice(masterData.Sealed, wait);
                case VoiceType.Summoned:
                    return PlayVoice(masterData.Summoned, wait);
                default:
                    if (hero.IsMissing)
                        return null;

                    switch (type)
                    {
                        case VoiceType.Greeting:
                        case VoiceType.Reaction:
                        case VoiceType.Persistent:
                            // Hourly types ignore wait and play at once, using the entry for the
                            // current clock hour.
                            return PlayHourlyVoice(masterData, type);
                        case VoiceType.LeveledUp:
                            return PlayVoice(masterData.LeveledUp, wait);
                        case VoiceType.Dead:
                            return PlayVoice(masterData.Dead, wait);
                        case VoiceType.Built:
                            return PlayVoice(masterData.Built, wait);
                        case VoiceType.Researched:
                            return PlayVoice(masterData.Researched, wait);
                        case VoiceType.Detail:
                            return PlayVoice(masterData.Detail, wait);
                        case VoiceType.AcquiredReward:
                            return PlayVoice(masterData.AcquiredReward, wait);
                        case VoiceType.RecommendedSkuItem:
                            return PlayVoice(masterData.RecommendedSkuItem, wait);
                        case VoiceType.DailyBonus:
                            return PlayVoice(masterData.DailyBonus, wait);
                        case VoiceType.RankingEventGoodRecord:
                            return PlayVoice(masterData.RankingEventGoodRecord, wait);
                        case VoiceType.RankingEventExcellentRecord:
                            return PlayVoice(masterData.RankingEventExcellentRecord, wait);
                    }
                    // Types with no case here, such as AttackCity and DefenseCity, fall through to
                    // null; PlayAttackCityVoice handles those two.
                    break;
            }

            return null;
        }

        /// <summary>
        /// ボイスマスタ
        /// </summary>
        private ValiantTemplateVoiceMaster GetVoiceMaster()
        {
            // ヒーロー
            var hero = (ValiantHero)_game.Valiant.Repository.Hero.Item;
            // Unlike PlayVoice(VoiceType, TimeSpan), this path does not check the current page, so
            // the public helpers that use it play on any page. It also yields null when the hero
            // is missing or the template has no voice master.
            if (null == hero)
                return null;

            if (hero.IsMissing)
                return null;
            
            // テンプレートマスタ
            var masterData = hero.Template.VoiceMaster;
            return masterData;
        }

        /// <summary>
        /// Takes the template directly, so no current hero is needed to pick the clip; the
        /// level-range overload then counts the friendship level as 0 if there is no hero.
        /// </summary>
        public void PlayIntroductionVoice(IValiantTemplate template)
        {
            // テンプレートマスタ
            var masterData = template.VoiceMaster;
            if (null == masterData)
                return;

            PlayVoice(masterData.Introduction, TimeSpan.Zero);
        }

        public void PlaySummonedVoice(IValiantTemplate template)
        {
            // テンプレートマスタ
            var masterData = template.VoiceMaster;
            if (null == masterData)
                return;

            PlayVoice(masterData.Summoned, TimeSpan.Zero);
        }

        public void PlayGreetingVoice()
        {
            // Only the hour number is compared. A greeting at 10:15 therefore blocks one at 10:05
            // the next day, unless a greeting from another hour was accepted in between.
            var currentHour = DateTime.Now.Hour;
            if (_greetingLastHour == currentHour)
                return;

            var masterData = GetVoiceMaster();
            if (null == masterData)
                return;

            // The hour is recorded only after a master is found, so calls made while there is no
            // usable hero retry within the same hour. An hour with no hourly entry still counts as
            // used.
            _greetingLastHour = currentHour;

            PlayHourlyVoice(masterData, VoiceType.Greeting);
        }

        public void PlayAttackCityVoice(VoiceType type, bool isVictory)
        {
            var masterData = GetVoiceMaster();
            if (null == masterData)
                return;

            switch (type)
            {
                case VoiceType.AttackCity:
                    // Uses the first entry whose IsVictory matches the result; types other than
                    // these two are ignored.
                    var attackCityVoice = masterData.AttackCity.FirstOrDefault(x => x.IsVictory == isVictory);
                    if (null != attackCityVoice)
                        PlayVoice(attackCityVoice.Voices);
                    break;
                case VoiceType.DefenseCity:
                    var defenseCityVoice = masterData.DefenseCity.FirstOrDefault(x => x.IsVictory == isVictory);
                    if (null != defenseCityVoice)
                        PlayVoice(defenseCityVoice.Voices);
                    break;
            }
        }

        public void PlayAttackFieldBossVoice(FieldBossAttackEffect effectType)
        {
            var masterData = GetVoiceMaster();
            if (null == masterData)
                return;

            // Takes the first entry for the given effect type; if none matches, nothing plays.
            var attackFieldBossVoice = masterData.AttackFieldBoss.FirstOrDefault(x => x.EffectType == effectType);
            if (null != attackFieldBossVoice)
            {
                PlayVoice(attackFieldBossVoice.Voices);
            }
        }

        public void PlayItemUseVoice(int consumableMasterId)
        {
            var masterData = GetVoiceMaster();
            if (null == masterData)
                return;

            var attackFieldBossVoice = masterData.ItemUse.FirstOrDefault(x =>x.ConsumableMasterId == consumableMasterId);
            if (null != attackFieldBossVoice)
            {
                PlayVoice(attackFieldBossVoice.Voices);
            }
        }

        /// <summary>
        /// TitleListの掛け声を再生
        /// </summary>
        public void PlayTitleCall()
        {
            string[] callVoice = new string[]{ "B", "C", "J", "K", "T", "H" };
            // Picks one of six calls from the current millisecond. At 487 ms, 487 % 6 = 1 selects
            // "C", which gives "TitleCall/C", played after a two-second wait.
            var index =  DateTime.Now.Millisecond % callVoice.Length;

            var voice = "TitleCall/" + callVoice[index];
            PlayVoice(voice, new TimeSpan(0, 0, 2));
        }

        private AudioSequencer PlayHourlyVoice(ValiantTemplateVoiceMaster voiceMaster, VoiceType type)
        {
            var nowHour = DateTime.Now.Hour;
            // Matches the entry whose Hour equals the local clock hour (0–23); if there is no
            // entry for that hour, no voice plays.
            var hourlyVoice = voiceMaster.Hourly.FirstOrDefault(x => x.Hour == nowHour);
            if (null == hourlyVoice)
                return null;

            switch (type)
            {
                case VoiceType.Greeting:
                    return PlayVoice(hourlyVoice.Greeting);
                case VoiceType.Reaction:
                    return PlayVoice(hourlyVoice.Reaction);
                case VoiceType.Persistent:
                    return PlayVoice(hourlyVoice.Persistent);
            }
            return null;
        }

        private AudioSequencer PlayVoice(FriendshipVoiceLevelRangeMaster[] levelRangeMaster)
        {
            // Convenience form with no start delay, used for the hourly, city, boss and item
            // voices.
            return PlayVoice(levelRangeMaster, TimeSpan.Zero);
        }

        private AudioSequencer PlayVoice(FriendshipVoiceLevelRangeMaster[] levelRangeMaster, TimeSpan wait)
        {
            if (null == levelRangeMaster)
                return null;

            var hero = _game.Valiant.Repository.Hero.Item;
            // The current hero's friendship level decides which range applies; with no hero the
            // level is 0.
            var friendshipLevel = null == hero ? 0 : hero.CreateFriendshipPointLevelParameter().Level;
            // Sorts by Level and takes the first range whose Level is at or above the friendship
            // level, so each entry works as an upper bound. With ranges 3, 6 and 10, level 5 and
            // level 6 both pick 6, and level 11 finds none and returns null.
            var matchedVoice = levelRangeMaster.OrderBy(x=>x.Level).FirstOrDefault(
                x => friendshipLevel <= x.Level);
            if (null == matchedVoice)
                return null;
            if (!matchedVoice.Voices.Any())
                return null;
            // ProbabilityTable.Choose picks one asset name from the range's Voices, using a new
            // System.Random on each call.
            return PlayVoice(ProbabilityTable.Choose(matchedVoice.Voices, new System.Random()), wait);
        }

        public AudioSequencer PlayVoice(string assetName, TimeSpan wait)
        {
            // An empty name and a disabled voice option both return null before any provider is
            // attached, so callers must accept a null sequencer.
            if (string.IsNullOrEmpty(assetName))
                return null;

            if (!_game.Option.IsVoicePlayable)
                return null;

            var manager = _mainScene.GetAssetManager();

            // 音声追加
            IResourceProvider rp = manager.GetVoiceProvider("Voice");
            var soundProvider = manager.Sounds as ResourceProviderGroup;
            soundProvider.Children.Add(rp);

            var track = new Track(assetName, 1, wait);
            var playList = new PlayList(AudioCategories.Voice) { Name = assetName };
            playList.Tracks.Add(track);
            // The wait travels inside the track, so the sequencer is returned at once even when
            // the clip starts later.
            var sequencer = VoicePlayer.Play(playList, EnsembleMode.Keep);

            // 再生終了後
            sequencer.Task.Then(_ => {
                // 音声影響を削除する
                soundProvider.Children.Remove(rp);
                rp.Dispose();
            }).FireAndForget();

            return sequencer;
        }

        /// <summary>
        /// 再生を終了する
        /// </summary>
        internal void Stop()
        {
            VoicePlayer.StopAll();
        }

        /// <summary>
        /// フェードアウトしながら再生を終了する
        /// </summary>
        /// <param name="duration">フェードアウトにかける時間</param>
        internal void FadeOut(float duration)
        {
            // The duration is in seconds; 0.5 becomes a 500 ms fade applied to every voice
            // playing.
            VoicePlayer.FadeOutAll(TimeSpan.FromSeconds(duration));
        }
    }
}
