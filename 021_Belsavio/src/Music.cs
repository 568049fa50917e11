/*
 * Builds and caches one looping background-music play list per MusicNames value. Each list uses a
 * per-name volume override where one exists and Tracks.BgmVolume otherwise. CreatePlayList is also
 * called from AudioConsumerExtensions to build one-off BGM play lists for arbitrary names.
 */
namespace Belsavio {
    using System;
    using System.Collections.Generic;
    using WelneLio.Audio;

    public static class Music {
        static IEnumerable<IPlayList> _items;
        /// <summary>
        /// MainTheme plays at volume 1f; every other name falls back to Tracks.BgmVolume.
        /// </summary>
        static Dictionary<MusicNames, float> _musicParams = new Dictionary<MusicNames, float>() { { MusicNames.MainTheme, 1f } };

        public static IEnumerable<IPlayList> Items {
            get {
                // Built on first access and then reused; the cached array is never rebuilt.
                if (_items == null) {
                    var items = new List<IPlayList>();
                    foreach (var name in Enum.GetNames(typeof(MusicNames))) {
                        float volume = Tracks.BgmVolume;
                        // TryGetValue sets volume to 0 on a miss, so the default has to be
                        // assigned again.
                        if (!_musicParams.TryGetValue((MusicNames)Enum.Parse(typeof(MusicNames), name), out volume)) {
                            volume = Tracks.BgmVolume;
                        }
                        items.Add(CreatePlayList(name, volume, TimeSpan.Zero, LoopCount.Infinity));
                    }
                    _items = items.ToArray();
                }
                return _items;
            }
        }

        public static IPlayList CreatePlayList(string name, float volume, TimeSpan wait, LoopCount loopCount) {
            var playList = new PlayList(AudioCategories.Bgm);
            playList.Name = name;
            // The track path is "BGM/" plus the name, so MainTheme becomes "BGM/MainTheme".
            playList.Tracks.Add(new Track("BGM/" + name, volume, wait, loopCount));
            return playList;
        }
    }
}
