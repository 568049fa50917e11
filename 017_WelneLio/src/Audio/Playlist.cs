/*
 * A mutable play list with a settable name, a category fixed at construction
 * (AudioCategories.Default when none is given) and a track list that callers edit in place through
 * Tracks.
 */
using System.Collections.Generic;

namespace WelneLio.Audio
{
    /// <summary>
    /// 再生リスト
    /// </summary>
    public class PlayList : IPlayList
    {
        private List<ITrack> _tracks = new List<ITrack>();

        /// <summary>
        /// 再生リストの名前
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// カテゴリ
        /// </summary>
        public AudioCategory Category { get; }

        public IList<ITrack> Tracks { get { return _tracks; } }

        public PlayList() : this(AudioCategories.Default) { }

        public PlayList(AudioCategory category)
        {
            this.Category = category;
        }

        IEnumerable<ITrack> IPlayList.Tracks
        {
            get { return Tracks; }
        }

        /// <summary>
        /// Two lists match on name and category alone; their tracks are not compared.
        /// </summary>
        public bool Equals(IPlayList value)
        {
            return this.Name == value.Name && this.Category == value.Category;
        }
    }
}
