/*
 * Estimates the server clock from the local clock. Synchronize stores a server time and a client
 * time and keeps their difference as TimeLag. CurrentServerTime adds that lag to the local time on
 * each read: with a server time of 12:00:10 and a client time of 12:00:00, a local 12:05:00 reads
 * as 12:05:10. ElapsedTimeSpan, GetProgress and AwaitFor all build on these values.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.DataModels
{
    public class SyncTime
    {
        /// <summary>
        /// Moves with the local clock, so a change to the local clock after the last sync shifts
        /// this value too.
        /// </summary>
        public DateTimeOffset CurrentServerTime => LocalDateTime + TimeLag;

        /// <summary>
        /// 最後に同期したサーバー時刻
        /// </summary>
        public DateTimeOffset LastSynchronizedServerTime { get; private set; }
        /// <summary>
        /// 最後に同期したアプリ(クライアント)時刻
        /// </summary>
        public DateTimeOffset LastSynchronizedClientTime { get; private set; }
        /// <summary>
        /// クライアントとサーバーの時刻のずれ
        /// </summary>
        public TimeSpan TimeLag { get; private set; }

        /// <summary>
        /// 最後に同期したローカル時刻からの経過時間
        /// </summary>
        public TimeSpan ElapsedTimeSpan => LocalDateTime - LastSynchronizedClientTime;

        /// <summary>
        /// システムタイム用コンストラクタ
        /// </summary>
        public SyncTime(DateTimeOffset lastSynchronizedServerTime) : this(lastSynchronizedServerTime, LocalDateTime) { }

        /// <summary>
        /// シード値設定用コンストラクタ
        /// </summary>
        public SyncTime(DateTimeOffset servetTime, DateTimeOffset clientTime)
        {
            Synchronize(servetTime, clientTime);
        }

        internal void Synchronize(DateTimeOffset servetTime, DateTimeOffset clientTime)
        {
            // All three values are replaced together, so TimeLag always matches the stored pair.
            LastSynchronizedClientTime = clientTime;
            LastSynchronizedServerTime = servetTime;
            TimeLag = LastSynchronizedServerTime - LastSynchronizedClientTime;
        }

        static DateTimeOffset LocalDateTime
        {
            get
            {
                var localDateTime = DateTime.Now;
                // サーバー時刻はすべてUTCなのでオフセットを用いてUTCに変換（DateTimeOffset.UtcNowを使用すると端末時刻設定依存のため注意）
                var offset = TimeZone.CurrentTimeZone.GetUtcOffset(localDateTime);
                var utc = DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified); // Offsetを使って変換する場合はSpecifyKind.Unspecifiedを使う
                var utcDateTimeOffset = new DateTimeOffset(utc, offset);
                return utcDateTimeOffset;
            }
        }

        /// <summary>
        /// 開始時刻から現在までに経過したイベント期間を0~1までの間で算出する
        /// </summary>
        public float GetProgress(DateTimeOffset beginServerDate, DateTimeOffset endServerDate) => CurrentServerTime.Normalize(beginServerDate, endServerDate);

        /// <summary>
        /// 指定時刻になったら実行される Task 。
        /// 常にサーバー時刻基準。CancellationTokenでキャンセル可能。
        /// 指定時刻になっていたらすぐに実行される。
        /// </summary>
        public Task AwaitFor(DateTimeOffset serverTime, CancellationToken ct)
        {
            // The wait is computed once from the current lag; a later Synchronize does not shorten
            // or lengthen it.
            var timespan = serverTime - CurrentServerTime;
            if (timespan.Ticks < 0) return Task.CompletedTask;
            // Task.Delay rejects delays above Int32.MaxValue milliseconds, about 24.8 days, so
            // longer waits go to ct.ToTaskWithCanceled instead.
            if (timespan.TotalMilliseconds > Int32.MaxValue) return ct.ToTaskWithCanceled();

            // A cancelled token ends the delay with a cancelled task.
            return Task.Delay(timespan, ct);
        }
    }
}
