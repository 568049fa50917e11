/*
 * Wraps a sync difference payload and an optional next polling interval, exposed by index with
 * only IntervalSeconds numeric. Both repository setters forward to the payload. Items walks the
 * payload's difference items for ISyncDifferenceResponse.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct PollResponse :
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>,
        ISyncDifferenceResponse
    {
        /// <summary>差分（ペイロード）</summary>
        public SyncDifferences Sync { get; set; }

        /// <summary>次回のポーリング間隔（秒）。指定がなければクライアントが既定値を使用</summary>
        public System.Nullable<int> IntervalSeconds { get; set; }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="sync">差分（ペイロード）</param>
        /// <param name="intervalSeconds">次回のポーリング間隔（秒）。指定がなければクライアントが既定値を使用</param>
        public PollResponse(SyncDifferences sync, System.Nullable<int> intervalSeconds)
        {
            Sync = sync;
            IntervalSeconds = intervalSeconds;
        }

        static PollResponse()
        {
            // Registers the payload at index 0 and the interval at index 1, the latter flagged
            // true as the one numeric field. The factory default(PollResponse) leaves Sync null
            // and IntervalSeconds without a value.
            TypeRepository.Register(typeof(PollResponse),
                new ComplexTypeInfo(
                    typeof(PollResponse),
                    new[] {
                        new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
                        new RecordFieldInfo(typeof(System.Nullable<int>), "interval_seconds", 1, true)
                    }, -235096454, () => default(PollResponse)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
                case 1:
                    return IntervalSeconds;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only index 1 is numeric; index 0 and unknown indexes return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    return IntervalSeconds;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// A null value clears IntervalSeconds, since casting null to int? yields no value rather
        /// than throwing; Sync also accepts null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (SyncDifferences)value;
                    break;
                case 1:
                    IntervalSeconds = (System.Nullable<int>)value;
                    break;
                default:
                    return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1:
                    IntervalSeconds = (System.Nullable<int>)value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Neither setter changes a field of this struct, so calling them on a boxed copy through
        /// the interface still reaches the same Sync object. When Sync is null they do nothing.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            Sync?.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            Sync?.SetRepository(repository);
        }

        /// <summary>
        /// The loop runs only when the sequence is enumerated and yields nothing when Sync is null.
        /// As in any struct iterator, it works on a copy of the struct taken when the getter is
        /// called.
        /// </summary>
        System.Collections.Generic.IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
            if (Sync != null)
            {
                foreach(var n in Sync.GetSyncDifferenceItems())
                {
                    yield return n;
                }
            }
        } }
    }
}
