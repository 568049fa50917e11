/*
 * Builds and caches one sound-effect play list per SoundEffectNames value, each playing once with
 * no wait. Each list uses a per-name volume override or Tracks.SeVolume as the default.
 * CreatePlayList also builds one-off effect play lists for AudioConsumerExtensions.
 */
namespace Belsavio {
    using WelneLio.Audio;
    using System;
    using System.Collections.Generic;

    public static class SoundEffects {
        static IEnumerable<IPlayList> _items;
        /// <summary>
        /// LevelUp2 plays at 0.5f; every other name uses Tracks.SeVolume.
        /// </summary>
        static Dictionary<SoundEffectNames, float> _seParams = new Dictionary<SoundEffectNames, float>() { { SoundEffectNames.LevelUp2, 0.5f } };

        public static IEnumerable<IPlayList> Items {
            get {
                // Built on first access and then reused; every enum name, Nil included, gets a
                // play list.
                if (_items == null) {
                    var items = new List<IPlayList>();
                    foreach(var name in Enum.GetNames(typeof(SoundEffectNames))) {
                        float volume = Tracks.SeVolume;
                        // TryGetValue leaves volume at 0 on a miss, so the default is assigned
                        // again.
                        if (!_seParams.TryGetValue((SoundEffectNames)Enum.Parse(typeof(SoundEffectNames), name), out volume)) {
                            volume = Tracks.SeVolume;
                        }
                        items.Add(CreatePlayList(name, volume, TimeSpan.Zero, LoopCount.Once));
                    }
                    _items = items.ToArray();
                }
                return _items;
            }
        }

        public static IPlayList CreatePlayList(string seName, float volume, TimeSpan wait, LoopCount loopCount) {
            var playList = new PlayList(AudioCategories.SoundEffect);
            playList.Name = seName;
            // The track path is "SE/" plus the name, so Coin becomes "SE/Coin".
            playList.Tracks.Add(new Track("SE/" + seName, volume, wait, loopCount));
            return playList;
        }
    }
}
