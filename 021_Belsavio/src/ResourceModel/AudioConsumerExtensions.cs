/*
 * Provides extension methods on IAudioConsumer that play, stop and fade music, sound effects and
 * voices through services taken from the consumer's data bag. AudioPlayer handles music and
 * effects, VoiceManager handles voices, and the asset manager supplies play lists. Every public
 * Play overload ends in a private path that loads an IPlayList by name from a resource provider.
 * That path then hands the list to AudioPlayer.Play with an ensemble mode derived from its
 * category. Enum-named music and effects come from the asset manager's prebuilt play lists, while
 * other names get a one-off play list built by Music or SoundEffects.
 */
namespace Belsavio.ResourceModel {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using WelneLio.Audio;
    using WelneLio.Resource;
    using WelneLio.UI.Controls;
    using WelneLio;
    using Belsavio.Common;

    public static class AudioConsumerExtensions {

        /// <summary>
        /// The enum value's name is the key into the asset manager's music play lists. A null
        /// consumer or asset manager gives a completed task with null.
        /// </summary>
        public static Task<AudioSequencer> Play(this IAudioConsumer audioConsumer, MusicNames name) {
            if (audioConsumer == null) {
                return Task.FromResult<AudioSequencer>(null);
            }
            var assetManager = audioConsumer.GetAssetManager();
            return assetManager == null
                    ? Task.FromResult<AudioSequencer>(null)
                    : Play(audioConsumer, assetManager.MusicPlayLists, name.ToString());
        }

        public static Task<AudioSequencer> Play(this IAudioConsumer audioConsumer, SoundEffectNames name, EnsembleMode mode = EnsembleMode.Additional) {
            // Nil means no sound, so it resolves to null without touching the asset manager.
            if (name == SoundEffectNames.Nil || audioConsumer == null) {
                return Task.FromResult<AudioSequencer>(null);
            }
            var assetManager = audioConsumer.GetAssetManager();
            return assetManager == null
                    ? Task.FromResult<AudioSequencer>(null)
                    : Play(audioConsumer, assetManager.SoundEffectPlayLists, name.ToString(), mode);
        }

        /// <summary>
        /// A name matching a MusicNames member uses the prebuilt music list. Any other name gets a
        /// one-off BGM play list at volume 0.4 with no wait that loops forever.
        /// </summary>
        public static Task<AudioSequencer> Play(this IAudioConsumer audioConsumer, string bgmName) {
            if (audioConsumer == null) {
                return Task.FromResult<AudioSequencer>(null);
            }
            var musicName = GetMusicNames(bgmName);
            if (musicName.HasValue) {
                return Play(audioConsumer, musicName.Value);
            }
            return Play(audioConsumer, AudioCategories.Bgm, bgmName, 0.4f, null, null);
        }

        /// <summary>
        /// True only when the name exactly matches a MusicNames member.
        /// </summary>
        static bool IsEmbeddedBgm(string bgmName) {
            return GetMusicNames(bgmName).HasValue;
        }

        static MusicNames? GetMusicNames(string bgmName)
        {
            // Compares case-sensitively against each member name, so "MainTheme" maps to
            // MusicNames.MainTheme while "maintheme" returns null.
            foreach (MusicNames item in Enum.GetValues(typeof(MusicNames)))
            {
                var name = Enum.GetName(typeof(MusicNames), item);
                if (name == bgmName)
                {
                    return item;
                }
            }
            return null;
        }

        public static Task<AudioSequencer> Play(this IAudioConsumer audioConsumer, AudioCategory audioCategory, string name, float volume, float? waitSeconds = null, int? loopConut = null) {
            if (audioConsumer == null) {
                return Task.FromResult<AudioSequencer>(null);
            }
            // Seconds become whole milliseconds, truncated: 1.5 gives 1500 ms, and null gives
            // zero.
            var wait = new TimeSpan(0, 0, 0, 0, (int)((waitSeconds ?? 0) * 1000));
            // A null or 0 loop count means loop forever, 1 means once, and any other value is
            // passed to LoopCount; for example, 3 gives new LoopCount(3).
            var loopCount = (loopConut ?? 0) == 0
                ? LoopCount.Infinity
                : loopConut == 1
                    ? LoopCount.Once
                    : new LoopCount(loopConut.Value);
            // Any category other than Bgm builds a sound-effect play list with an "SE/" track
            // path, so the category check in the private Play always passes here.
            var playList = (audioCategory == AudioCategories.Bgm)
                ? Music.CreatePlayList(name, volume, wait, loopCount)
                : SoundEffects.CreatePlayList(name, volume, wait, loopCount);
            var assetManager = audioConsumer.GetAssetManager();
            if (assetManager == null) {
                return Task.FromResult<AudioSequencer>(null);
            }
            // The single play list is wrapped in a resource provider so it loads by name through
            // the same path as the prebuilt lists.
            var resourceProvider = assetManager.GetAssetPlayLists(new[] { playList });
            return Play(audioConsumer, resourceProvider, name);
        }

        public static void Stop(this IAudioConsumer audioConsumer, string name) {
            // Stops every sequencer whose play list has exactly this name, whatever its category.
            var audioPlayer = audioConsumer.GetDataBagValue<AudioPlayer>();
            foreach (var sequencer in audioPlayer.AudioSequencers) {
                if (sequencer.PlayList.Name == name) {
                    sequencer.Stop();
                }
            }
        }

        public static void Stop(this IAudioConsumer audioConsumer, AudioCategory audioCategory) {
            // AudioPlayer stops every sequencer of the given category.
            var audioPlayer = audioConsumer.GetDataBagValue<AudioPlayer>();
            audioPlayer.Stop(audioCategory);
        }

        public static void FadeOut(this IAudioConsumer audioConsumer, float duration) {
            // Passing a null category makes the overload below fade out all categories.
            audioConsumer.FadeOut(null, duration);
        }

        public static void FadeOut(this IAudioConsumer audioConsumer, AudioCategory audioCategory, float duration) {
            if (audioConsumer == null) {
                return;
            }
            var audioPlayer = audioConsumer.GetDataBagValue<AudioPlayer>();
            if (audioCategory != null) {
                // The fade task goes to FireAndForget and is not awaited, so this method returns
                // before the fade ends.
                audioPlayer.FadeOut(audioCategory, TimeSpan.FromSeconds(duration)).FireAndForget();
            } else {
                audioPlayer.FadeOutAll(TimeSpan.FromSeconds(duration)).FireAndForget();
            }
        }

        public static void PlayRewardSound(this IAudioConsumer audioConsumer, DataModels.RewardPlan reward, EnsembleMode mode = EnsembleMode.None) {
            // Rewards that can play an effect get the Coin sound and all others get HasKey. The
            // default mode here is None, unlike the Additional default of the sound-effect Play.
            SoundEffectNames seName = reward.CanPlayEffect() ? SoundEffectNames.Coin : SoundEffectNames.HasKey;
            audioConsumer.Play(seName, mode);
        }

        public static string GetPlayingBgmName(this IAudioConsumer audioConsumer) {
            var audioPlayer = audioConsumer.GetDataBagValue<AudioPlayer>();
            // Takes the last BGM sequencer in AudioPlayer's enumeration order, or null when none
            // is playing.
            var sequencer = audioPlayer.AudioSequencers
                .Where(x => x.PlayList.Category == AudioCategories.Bgm)
                .LastOrDefault();
            return sequencer == null ? null : sequencer.PlayList.Name;
        }

        /// <summary>
        /// The voice helpers below share this lookup and return quietly when it yields null.
        /// </summary>
        static VoiceManager GetVoiceManager(this IAudioConsumer audioConsumer) {
            return audioConsumer.GetDataBagValue<VoiceManager>();
        }

        public static void PlayIntroductionVoice(this IAudioConsumer audioConsumer, DataModels.IValiantTemplate template) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.PlayIntroductionVoice(template);
        }

        public static void FadeOutVoice(this IAudioConsumer audioConsumer, float duration) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.FadeOut(duration);
        }

        public static void PlayTitleCall(this IAudioConsumer audioConsumer) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.PlayTitleCall();
        }

        public static void PlayGreetingVoice(this IAudioConsumer audioConsumer) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.PlayGreetingVoice();
        }

        public static void PlayItemUseVoice(this IAudioConsumer audioConsumer, int consumableMasterId) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.PlayItemUseVoice(consumableMasterId);
        }

        public static void StopVoice(this IAudioConsumer audioConsumer) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = GetVoiceManager(audioConsumer);
            if (voiceManager == null) {
                return;
            }
            voiceManager.Stop();
        }

        public static AudioSequencer PlayVoice(this IAudioConsumer audioConsumer, Belsavio.Common.VoiceType type) {
            return audioConsumer.PlayVoice(type, TimeSpan.Zero);
        }

        /// <summary>
        /// Returns the sequencer created by VoiceManager, or null for a null consumer.
        /// </summary>
        public static AudioSequencer PlayVoice(this IAudioConsumer audioConsumer, Belsavio.Common.VoiceType type, TimeSpan wait) {
            if (audioConsumer == null) {
                return null;
            }
            var voiceManager = audioConsumer.GetDataBagValue<VoiceManager>();
            return voiceManager.PlayVoice(type, wait);
        }

        public static void PlayVoice(this IAudioConsumer audioConsumer, string name) {
            audioConsumer.PlayVoice(name, TimeSpan.Zero);
        }

        /// <summary>
        /// Unlike the VoiceType overload, this one returns nothing, so the caller gets no
        /// sequencer.
        /// </summary>
        public static void PlayVoice(this IAudioConsumer audioConsumer, string name, TimeSpan wait) {
            if (audioConsumer == null) {
                return;
            }
            var voiceManager = audioConsumer.GetDataBagValue<VoiceManager>();
            voiceManager.PlayVoice(name, wait);
        }

        static AudioSequencer Play(this IAudioConsumer audioConsumer, IPlayList playList, EnsembleMode? mode = null) {
            if (audioConsumer == null) {
                return null;
            }
            // Only Bgm and SoundEffect play lists are accepted; any other category throws
            // ArgumentException.
            if (playList.Category != AudioCategories.Bgm && playList.Category != AudioCategories.SoundEffect) {
                throw new ArgumentException("Unknown category.", "playList");
            }
            var audioPlayer = audioConsumer.GetDataBagValue<AudioPlayer>();
            // An explicit mode wins; otherwise the mode comes from the play list's category.
            return audioPlayer.Play(playList, mode ?? CategoryToEnsembleMode(playList.Category));
        }

        static Task<AudioSequencer> Play(IAudioConsumer audioConsumer, IResourceProvider resourceProvider, string name, EnsembleMode? mode = null) {
            // OnSuccess runs the synchronous Play once loading completes, so the returned task
            // carries the new sequencer.
            return resourceProvider.LoadAsync<IPlayList>(name)
                .OnSuccess(r => Play(audioConsumer, r, mode));
        }

        static EnsembleMode CategoryToEnsembleMode(AudioCategory category) {
            // Bgm maps to Central and SoundEffect to Additional; any other category maps to None.
            return category == AudioCategories.Bgm
                        ? EnsembleMode.Central
                        : category == AudioCategories.SoundEffect
                            ? EnsembleMode.Additional
                            : EnsembleMode.None;
        }

        /// <summary>
        /// The audio player of the consumer's data bag.
        /// </summary>
        public static AudioPlayer GetAudio(this IAudioConsumer audioConsumer) {
            return audioConsumer.GetDataBagValue<AudioPlayer>();
        }

        /// <summary>
        /// Mutes the BGM for a movie; the movie player gives it back as it ends.
        /// </summary>
        public static void SetMoviePlayerBgmVolume(this AudioPlayer audioPlayer) {
            // Zero is written to AudioCategories.Bgm itself, so all BGM in that category stays
            // silent until its volume is set again.
            AudioCategories.Bgm.Volume = 0;
        }
    }
}
