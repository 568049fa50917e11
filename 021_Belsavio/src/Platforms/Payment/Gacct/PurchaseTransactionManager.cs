/*
 * Keeps pending and receipt-bearing purchases as one JSON array under a single storage key, so
 * they survive until the game server redeems them. A record is identified by platform SKU id plus
 * user id, and the public methods fetch the user id through a delegate at call time. The methods
 * forward to the nested KeyData, which rereads the whole array for every query and rewrites it in
 * full for every change. Failed writes are retried, and unreadable JSON is reported through
 * OnPurchaseTransactionError and treated as an empty list.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Storage;
using UnityEngine;
using Belsavio.DataModels;

namespace Belsavio.Platforms.Payment.Gacct
{
    /// <summary>
    /// ゲームユーザで購入履歴の管理
    /// ネイティブの振る舞いによって購入完了が遅延するため、クラス分けてる
    /// </summary>
    public class PurchaseTransactionManager
    {
        private ClientPlatformType _platformType;
        private KeyData _keyData;
        /// <summary>
        /// Called on every access, so each operation uses whichever user is logged in at that
        /// moment.
        /// </summary>
        private Func<int> _getUserId;

        public PurchaseTransactionManager(IKeyValueStorage storage, ClientPlatformType platformType, Func<int> getUserId)
        {
            _keyData = new KeyData(storage);
            _getUserId = getUserId;
            _platformType = platformType;
        }

        /// <summary>
        /// 購入情報の読み込みでExceptionが起こった場合に通知される
        /// </summary>
        public IObservable<Exception> OnPurchaseTransactionError
        {
            // Fires whenever stored JSON fails to parse. Reads still continue, with an empty list.
            get { return _keyData.OnPurchaseTransactionError; }
        }

        private int UserId { get { return _getUserId(); } }

        /// <summary>
        /// ストアの商品情報とひもづけたPurchaseModelを保存
        /// 既にあれば置き換える
        /// </summary>
        public Task CreateAsync(string platformSkuId, int gameSkuId, int skuGroupId, string languageLocale, string currency, double price)
        {
            // Replaces any record with the same SKU and user, so a repeated purchase of a SKU
            // overwrites its earlier pending record.
            var p = CreatePurchase(platformSkuId, gameSkuId, skuGroupId, UserId, languageLocale, currency, price);
            return _keyData.SetPurchaseAsync(p);
        }

        public bool Exists(string platformSkuId)
        {
            return _keyData.Exists(platformSkuId, UserId);
        }

        public Task<Purchase> SetReceiptAsync(string platformSkuId, string orderId, bool deprecatedReceipt, string receipt,  string signature, string data, string languageLocale)
        {
            // Lookup order is the current user's record, then any receipt-less record for this SKU
            // (possibly another user's), then a new record with zero game ids and no price.
            Purchase p = _keyData.GetPurchase(platformSkuId, UserId);
            if (p == null)
            {
                // ユーザの購入情報が無い場合は、platformSkuIdが同じでレシート無しのものがあれば使う
                p = _keyData.GetPurchases(platformSkuId).FirstOrDefault(x => !x.ExistReceipt);
                if (p == null)
                {
                    p = CreatePurchase(platformSkuId, 0, 0, UserId, languageLocale, null, null);
                }
            }

            // The stored record's type, not the current platform, decides which receipt fields are
            // filled.
            if (p.Discriminator == PurchaseType.Ios)
            {
                var ios = (PurchaseIos) p;
                ios.OrderId = orderId;
                ios.DeprecatedReceipt = deprecatedReceipt;
                ios.Receipt = receipt;
            }
            else
            {
                var a = (PurchaseAndroid) p;
                a.OrderId = orderId;
                a.Signature = signature;
                a.Data = data;
            }

            // Returns the updated record only after it is written, so the caller can compare its
            // user id.
            return _keyData.SetPurchaseAsync(p)
                .OnSuccess(() => p);
        }

        public Task RemoveAsync(string platformSkuId)
        {
            return _keyData.RemoveAsync(platformSkuId, UserId);
        }

        public void RemoveAll()
        {
            // Deletes the whole storage key, which removes the records of every user.
            _keyData.RemoveAll();
        }

        public Purchase GetPurchase(string platformSkuId)
        {
            return _keyData.GetPurchase(platformSkuId, UserId);
        }

        public Purchase[] GetUserPurchase()
        {
            return _keyData.GetPurchases(UserId);
        }

        private Purchase CreatePurchase(string productId, int gameSkuId, int skuGroupId, int userId, string languageLocale, string currency, double? price)
        {
            // An iOS platform gets an iOS record; every other platform gets an Android record.
            Purchase p = Purchase.New(_platformType == ClientPlatformType.Ios ? PurchaseType.Ios : PurchaseType.Android);
            p.GameSkuId = gameSkuId;
            p.SkuGroupId = skuGroupId;
            p.PlatformSkuId = productId;
            p.UserId = userId;
            p.LanguageLocale = languageLocale;
            p.Currency = currency;
            p.Price = price;
            return p;
        }

        /// <summary>
        /// Every query parses the full array again from storage, and every change serializes it
        /// back in full.
        /// </summary>
        private class KeyData
        {
            private IKeyValueStorage _storage;
            public readonly Subject<Exception> OnPurchaseTransactionError = new Subject<Exception>();
            private Subject<Exception> _subject;
            private ISerializerFactory _serializer = new JsonSerializerFactory();

            public KeyData(IKeyValueStorage storage)
            {
                _storage = storage;
            }

            string Path
            {
                get { return "Purchase"; }
            }

            /// <summary>
            /// Records are keyed by SKU and user together. The same SKU bought under two users
            /// yields two separate records.
            /// </summary>
            private static bool IsMine(Purchase p, string platformSkuId, int userId)
            {
                return p.PlatformSkuId == platformSkuId && p.UserId == userId;
            }

            public Purchase GetPurchase(string platformSkuId, int userId)
            {
                return Read().FirstOrDefault(x => IsMine(x, platformSkuId, userId));
            }

            public Purchase[] GetPurchases(int userId)
            {
                return Read().Where(x => x.UserId == userId).ToArray();
            }

            public Purchase[] GetPurchases(string platformSkuId)
            {
                return Read().Where(x => x.PlatformSkuId == platformSkuId).ToArray();
            }

            public Task SetPurchaseAsync(Purchase p)
            {
                Purchase[] data = Read();
                // Removing any match first keeps at most one record per SKU and user. The new
                // record is appended at the end.
                data = RemoveInternal(data, p.PlatformSkuId, p.UserId);
                data = data.Concat(new[] { p }).ToArray();
                return WriteAsync(data);
            }

            public bool Exists(string platformSkuId, int userId)
            {
                return Read().Any(x => IsMine(x, platformSkuId, userId));
            }

            public Task RemoveAsync(string platformSkuId, int userId)
            {
                Purchase[] data = Read();
                data = RemoveInternal(data, platformSkuId, userId);
                return WriteAsync(data);
            }

            private static Purchase[] RemoveInternal(Purchase[] d, string platformSkuId, int userId)
            {
                return d.Where(x => !IsMine(x, platformSkuId, userId)).ToArray();
            }

            public void RemoveAll()
            {
                _storage.Delete(Path);
            }

            private Purchase[] Read()
            {
                var json = _storage.Read(Path);
                // A missing or empty key means there are no purchases.
                if (string.IsNullOrEmpty(json))
                {
                    return new Purchase[0];
                }

                var ps = DeserialziePurchase(json);
                // A parse failure makes DeserialziePurchase return null, which reads as an empty
                // list. The next write then overwrites the unreadable data.
                return ps ?? new Purchase[0];
            }

            private Task WriteAsync(Purchase[] d)
            {
                return TaskHelper.StartCoroutine(WriteIterator(d));
            }

            private IEnumerator WriteIterator(Purchase[] d)
            {
                // Allows six attempts in total, one frame apart: the counter runs 5, 4, 3, 2, 1,
                // 0, and after the sixth failure the last exception is thrown from the coroutine.
                int retryCount = 5;
                for (;;)
                {
                    Exception ex = null;
                    try
                    {
                        _storage.Write(Path, SerialziePurchase(d));
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }

                    if (ex == null)
                    {
                        yield break;
                    }

                    if (retryCount-- <= 0)
                    {
                        throw ex;
                    }

                    // べつスレッドが走ってたり、書き込みが激しいと何かしら起こることがあるため
                    yield return TaskHelper.DelayFrame(1);
                }
            }

            private Purchase[] DeserialziePurchase(string json)
            {
                try
                {
                    return _serializer.DeserializeFromString<Purchase[]>(json);
                }
                catch (Exception e)
                {
                    // 中途半端な書き込みが終わった瞬間に走ると、例外発生を投げてくる
                    OnPurchaseTransactionError.OnNext(e);
                    return null;
                }
            }

            private string SerialziePurchase(Purchase[] p)
            {
                return _serializer.SerializeToString(p);
            }
        }
    }
}
