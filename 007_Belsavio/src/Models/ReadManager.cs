/*
 * Keeps a set of read ids for one storage key, each stamped with the server time it was last
 * confirmed, stored as comma-separated id:ticks pairs. Convert migrates an older comma-only id
 * list to this format once, stamping every id with the current time. UpdateReadIds loads the set
 * from storage, refreshes the stamps of ids the server still lists, drops entries older than seven
 * days and saves. It must run before IsRead or Add, because both use the loaded dictionary. Add
 * and Clear write to storage immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Storage;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    /// <summary>
    /// お知らせ類の指定IDの表示状態と、バージョンアップ前向けのコンバート処理を担当する。
    /// </summary>
    public class ReadManager
    {
        // 7日以上更新されていないレコードは削除する
        private static readonly long _removeThresholdTicks = TimeSpan.FromDays(7).Ticks;

        private IKeyValueStorage _storage;
        private readonly string _storageKey;
        private readonly SyncTime _syncTime;
        /// <summary>
        /// Null until the first UpdateReadIds; keys are ids and values are the server-time ticks of
        /// their last confirmation.
        /// </summary>
        private Dictionary<int, long> _readIdAndTicksPairs;

        /// <summary>
        /// 指定ストレージにストレージキーでカンマ区切り形式で保存されている文字列のIDリストを
        /// 記録日時情報付きのCSV形式で新しいストレージキーで保存する
        /// </summary>
        /// <param name="convertStorage"></param>
        /// <param name="oldStorageKey"></param>
        /// <param name="newStorageKey"></param>
        /// <param name="syncTime"></param>
        public static void Convert(IKeyValueStorage convertStorage, string oldStorageKey, string newStorageKey, SyncTime syncTime)
        {
            try
            {
                var beforeAnnouncement = convertStorage.Read(oldStorageKey);
                if (beforeAnnouncement == null) return;

                // The old key is deleted before parsing, so a malformed old value is reported and
                // dropped rather than tried again on a later run.
                convertStorage.Delete(oldStorageKey);
                var ids = beforeAnnouncement.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => int.Parse(x));
                // An old value holding only commas yields no ids and writes nothing under the new
                // key.
                if (ids.Any())
                {
                    //ストレージに保存されたお知らせIDには日時情報が紐付けられていないため、
                    //お知らせIDは既読にして日付はコンバートを行う今この時刻で設定するものとする。
                    var nowTimeTicks = syncTime.CurrentServerTime.Ticks;
                    SaveReadAnnouncementIds(convertStorage, newStorageKey, ids.ToDictionary(x => x, x => nowTimeTicks));
                }
            }
            catch (Exception e)
            {
                GeneratedCommon.ApplicationModel.Application.Current.ReportUnhandledException(e);
            }
        }

        public ReadManager(IKeyValueStorage storage, string storageKey, SyncTime syncTime)
        {
            _storage = storage;
            _storageKey = storageKey;
            _syncTime = syncTime;
        }


        public bool IsRead(int id)
        {
            return _readIdAndTicksPairs.ContainsKey(id);
        }


        public void Add(int id)
        {
            // A duplicate is ignored and keeps its original stamp; each new id rewrites the whole
            // set to storage.
            if (_readIdAndTicksPairs.ContainsKey(id)) return;
            _readIdAndTicksPairs.Add(id, _syncTime.CurrentServerTime.Ticks);
            SaveReadAnnouncementIds(_storage, _storageKey, _readIdAndTicksPairs);
        }


        public void UpdateReadIds(IEnumerable<int> newIds)
        {
            //ここで取得する時刻はストレージから復元処理をする前ならばフォアグラウンド突入時の時刻、
            //まだストレージに未保存のID+時刻ペアを既読に更新する場合もあるので、
            //復元処理の後に取得したら直近まで通信で受け取ったsync_result中のお知らせIDが漏れることになる。
            var nowTime = _syncTime.CurrentServerTime.Ticks;

            //他アプリがストレージに保存した情報同期とすり合わせて
            //今回の通信中に操作したものだけ処理に期間を追加する
            _readIdAndTicksPairs = LoadReadAnnouncementIds(_storage, _storageKey);

            // Only ids that are already read get a fresh stamp; listing an unread id here never
            // marks it read.
            foreach (var id in newIds.EmptyIfNull())
            {
                if (_readIdAndTicksPairs.ContainsKey(id)) _readIdAndTicksPairs[id] = nowTime;
            }

            //ここで削除対象を決定する時刻も復元処理より前に取得する場合と後に取得する場合で
            //どっちが正しいかは断定できない
            var thresholdTicks = nowTime - _removeThresholdTicks;
            var elementsCanBeRemoved = _readIdAndTicksPairs.Where(x => x.Value < thresholdTicks).ToArray();
            foreach (var elementCanBeRemoved in elementsCanBeRemoved) _readIdAndTicksPairs.Remove(elementCanBeRemoved.Key);

            SaveReadAnnouncementIds(_storage, _storageKey, _readIdAndTicksPairs);
        }


        /// <summary>
        /// ストレージキーで保存されている次の書式の文字列に保存されているお知らせIDの辞書を返す。
        /// 辞書のKeyにお知らせID、Valueに記録日時のTicks値が格納される
        /// "123:98765432,234:345678,345:21768354"
        /// </summary>
        private static Dictionary<int, long> LoadReadAnnouncementIds(IKeyValueStorage storage, string storageKey)
        {
            string read;
            Dictionary<int, long> result;
            try
            {
                read = storage.Read(storageKey);
                if (string.IsNullOrEmpty(read))
                {
                    result = new Dictionary<int, long>();
                }
                else
                {
                    // Each pair splits on the colon into id and ticks; any malformed pair or
                    // repeated id throws, and the catch below falls back to an empty set.
                    result = read.Split(',').Select(x => x.Split(':')).ToDictionary(splitWords => int.Parse(splitWords[0]), splitWords => long.Parse(splitWords[1]));
                }
            }
            catch (Exception e)
            {
                GeneratedCommon.ApplicationModel.Application.Current.ReportUnhandledException(e);
                result = new Dictionary<int, long>();
            }
            return result;
        }


        /// <summary>
        /// お知らせIDの辞書を次の書式の文字列にしてストレージキーで保存する。
        /// "123:98765432,234:345678,345:21768354"
        /// </summary>
        private static void SaveReadAnnouncementIds(IKeyValueStorage storage, string storageKey, Dictionary<int, long> readAnnouncementIds)
        {
            // An empty dictionary writes an empty string, which LoadReadAnnouncementIds reads back
            // as an empty set.
            storage.Write(storageKey, string.Join(",", readAnnouncementIds.Select(x => string.Format("{0}:{1}", x.Key, x.Value)).ToArray()));
        }


        /// <summary>
        /// お知らせIDリストの保存内容を削除する。
        /// </summary>
        public void Clear()
        {
            // Only storage is cleared; the loaded dictionary keeps its ids until the next
            // UpdateReadIds reloads it.
            _storage.Delete(_storageKey);
        }
    }
}
