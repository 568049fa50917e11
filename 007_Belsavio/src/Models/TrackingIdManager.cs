/*
 * Keeps a single tracking ID in key-value storage. It creates and saves a new GUID the first time
 * the ID is requested, or after the ID has been deleted.
 */
using WelneLio;
using WelneLio.Storage;
using System;

namespace Belsavio.Models
{
    /// <summary>
    /// トラッキングID管理
    /// </summary>
    public class TrackingIdManager : ITrackingIdManager
    {
        const string TrackingKey = "TrackingId";

        /// <summary>
        /// データストレージ
        /// </summary>
        readonly IKeyValueStorage _storage;

        /// <summary>
        /// インスタンスを初期化する。
        /// </summary>
        /// <param name="storage">データストレージ。</param>
        public TrackingIdManager(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// トラッキングIDを取得する
        /// </summary>
        public string GetTrackingId()
        {
            var value = _storage.Read(TrackingKey);
            // An empty stored value is replaced the same way as a missing one, so a non-empty ID
            // is always returned.
            if (string.IsNullOrEmpty(value))
            {
                value = Guid.NewGuid().ToString();
                _storage.Write(TrackingKey, value);
            }
            return value;
        }

        /// <summary>
        /// トラッキングIDを削除する
        /// </summary>
        public void DeleteTrackingId()
        {
            // After deletion, the next GetTrackingId call generates and stores a new ID.
            _storage.Delete(TrackingKey);
        }
    }
}
