using System;

namespace WelneLio.Audio
{
    /// <summary>
    /// 再生可能なデータ
    /// </summary>
    public interface ITrack
    {
        /// <summary>
        /// リソースファイルIDを指定します。
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 音量を 0～1 の値で指定します。
        /// </summary>
        float Volume { get; }

        /// <summary>
        /// 次の再生までの間隔。
        /// </summary>
        TimeSpan Interval { get; }

        /// <summary>
        /// ループ回数。
        /// </summary>
        LoopCount LoopCount { get; }

        /// <summary>
        /// データのストレージタイプを指定します。
        /// </summary>
        StorageType StorageType { get; }

        /// <summary>
        /// 再生の優先度
        /// </summary>
        int Priority { get; }
    }
}
