using System.Collections.Generic;

namespace WelneLio.Audio
{
    /// <summary>
    /// 再生リスト
    /// </summary>
    public interface IPlayList
    {
        /// <summary>
        /// 再生リストの名前
        /// </summary>
        string Name { get; }

        /// <summary>
        /// カテゴリ
        /// </summary>
        AudioCategory Category { get; }

        /// <summary>
        /// Tracks in playback order, as enumerated by the implementation.
        /// </summary>
        IEnumerable<ITrack> Tracks { get; }
    }
}
