/*
 * Runs two background loops once the user is logged in. The first polls the server with the latest
 * id of every chat group and adjusts or ends its own interval from the reply. The second
 * synchronizes time at an interval that is jittered by up to 10% around a value from master data,
 * and it is skipped when that value is zero. Both loops make no call while any Suspend handle is
 * alive, and both report only ApplicationException and ForceLogoutException. OnLoggedIn starts the
 * loops, OnLoggingOut disposes them, and ReportMalware separately AES-encrypts a name before
 * sending it.
 */
using WelneLio.Timer;
using SystemAsync;
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Belsavio.DataModels;
using GeneratedCommon.ApplicationModel;
using System.Security.Cryptography;
using System.Text;

namespace Belsavio.Models
{
    public class PollingModel
    {
        private IUpdateApi _api;
        readonly GameModel _parent;

        IDisposable _updateLoop;
        int _intervalSec;
        const int DefaultIntervalSeconds = 10;
        TimeSpan _timeSynchronizationIntervalBase;
        /// <summary>
        /// This is a fraction of the base interval, so 0.1 lets each sync interval vary by up to
        /// plus or minus 10%.
        /// </summary>
        const float _timeSynchronizationIntervalRandomizeRate = 0.1f;

        ChatModel Chat { get => _parent.Chat; }

        public IObservable<Null> Polled { get { return _polled; } }
        Subject<Null> _polled = new Subject<Null>();

        Random _random = new Random();

        TimeSpan Randomize(TimeSpan baseSpan, float rate)
        {
            var baseTick = baseSpan.Ticks;
            // NextDouble is in [0,1), so random lies in [-rate, rate). For example, a base of 10s,
            // a rate of 0.1 and a draw of 0.75 give 0.1 * 0.5 = 0.05, which yields 10.5s.
            var random = rate * (_random.NextDouble() * 2 - 1); // -1f ~ 1f

            return TimeSpan.FromTicks(baseTick + (long)(baseTick * random));
        }

        TimeSpan TimeSynchronizationInterval
        {
            // Each read draws a new random offset, so two reads return different intervals.
            get
            {
                // 1秒という最小単位が5秒を下回った時に1･2秒へと切り替わるが、
                // サーバの残りの残り秒数と誤差が出た場合の補正がかかった際に
                // タイミング次第で無駄な再描画が走るのを抑えるため、ランダムで散らす
                return Randomize(_timeSynchronizationIntervalBase, _timeSynchronizationIntervalRandomizeRate);
            }
        }

        /// <summary>
        /// This single instance is reused and mutated by every SynchronizeTime call instead of
        /// allocating new options each time.
        /// </summary>
        IntervalUpdateOptions _intervalUpdateOptionsForSynchronizeTime = new IntervalUpdateOptions();

        internal PollingModel(IUpdateApi api, GameModel parent)
        {
            _api = api;
            _parent = parent;

            InitializeEncryption();
        }

        internal void OnLoggedIn()
        {
            // Resetting the interval here means each login starts polling at 10 seconds, whatever
            // the server set during an earlier session.
            _intervalSec = DefaultIntervalSeconds;
            // The master setting is in seconds, and a value of 0 leaves the time synchronization
            // loop unstarted.
            _timeSynchronizationIntervalBase = TimeSpan.FromSeconds(_parent.Masters.SmallMasterStaticGameSettings.TimeSynchronizationInterval);

            var d = new CompositeDisposable();
            d.Add(
                IntervalUpdater.Start(
                    new IntervalUpdateOptions(
                                interval: TimeSpan.FromSeconds(DefaultIntervalSeconds),
                                errorHandling: ErrorHandlingMethod.Ignore),
                    Update));

            if (_timeSynchronizationIntervalBase != TimeSpan.Zero)
            {
                // 即時更新しない（ゲーム開始時に行うため）
                d.Add(
                    IntervalUpdater.Start(
                        new IntervalUpdateOptions(TimeSynchronizationInterval, ErrorHandlingMethod.Ignore),
                        SynchronizeTime,
                        true));
            }

            // Both loops go into one CompositeDisposable so that a single Dispose in OnLoggingOut
            // stops them together.
            _updateLoop = d;
        }

        internal void OnLoggingOut()
        {
            // The null check and reset make a second logout, or a logout without a login, do
            // nothing.
            if (_updateLoop != null)
            {
                _updateLoop.Dispose();
                _updateLoop = null;
            }
        }
        async Task<IntervalUpdateOptions> Update(CancellationToken ct)
        {
            if (IsSuspended)
            {
                // While suspended, no request is sent and the loop keeps running at its current
                // interval.
                return new IntervalUpdateOptions(TimeSpan.FromSeconds(_intervalSec));
            }

            // Each group's LatestId is sent so the server can answer relative to what the client
            // already has.
            var poll = Chat.Groups.Select(x => x.LatestId).ToArray();

            var result = default(PollResponse);

            try
            {
                result = await _api.PollAsync(poll, ct);
                _polled.OnNext(null);
            }
            catch (Exception ex)
            {
                // Only these two exception types are reported; any other failure is swallowed, and
                // polling retries after the current interval.
                if (ex is Belsavio.DataModels.ApplicationException || ex is LoginModel.ForceLogoutException)
                {
                    Application.Current.ReportUnhandledException(ex);
                }

                return new IntervalUpdateOptions(TimeSpan.FromSeconds(_intervalSec));
            }

            // A missing IntervalSeconds counts as 0 and takes the Finished branch.
            var toNext = result.IntervalSeconds ?? 0;

            // For example, if _intervalSec is 10 and the server sends 10, null is returned; if it
            // sends 30, 30 is stored and 30-second options are returned.
            if (toNext == 0)
            {
                // もう来るな
                return IntervalUpdateOptions.Finished;
            }
            else if (_intervalSec == toNext)
            {
                // まだ現役だが変更はない
                return null;
            }

            // まだ現役だが変更あり
            _intervalSec = toNext;
            return new IntervalUpdateOptions(TimeSpan.FromSeconds(_intervalSec));
        } 

        async Task<IntervalUpdateOptions> SynchronizeTime(CancellationToken ct)
        {
            // The interval is redrawn before the suspension check, so even skipped cycles get a
            // fresh random delay.
            _intervalUpdateOptionsForSynchronizeTime.Interval = TimeSynchronizationInterval;

            if (IsSuspended) { return _intervalUpdateOptionsForSynchronizeTime; }

            try
            {
                await _api.SynchronizeTimeAsync(ct);
            }
            catch (Exception ex)
            {
                if (ex is Belsavio.DataModels.ApplicationException || ex is LoginModel.ForceLogoutException)
                {
                    Application.Current.ReportUnhandledException(ex);
                }
            }

            // The same shared options object is returned on success, on failure and when
            // suspended.
            return _intervalUpdateOptionsForSynchronizeTime;
        }

        /// <summary>
        /// This is a counter rather than a flag, so nested Suspend calls stack and the loops resume
        /// only when every handle has been disposed.
        /// </summary>
        bool IsSuspended { get { return _suspendCounter > 0; } }

        int _suspendCounter = 0;

        public IDisposable Suspend()
        {
            // Interlocked keeps the count correct when handles are taken and disposed on different
            // threads.
            Interlocked.Increment(ref _suspendCounter);
            return Disposable.Create(() =>
            {
                Interlocked.Decrement(ref _suspendCounter);
            });
        }

        const string EncryptKey = "YOUR_AES_KEY_16B";
        const string EncryptIV = "YOUR_AES_IV_16B_";

        /// <summary>
        /// The encryptor is static and is replaced by each PollingModel constructor, so every
        /// instance uses the most recently created one.
        /// </summary>
        static ICryptoTransform Encryptor = null;

        private void InitializeEncryption()
        {
            // The key and IV are the UTF-8 bytes of the constants above; a 128-bit key and block
            // need exactly 16 bytes each.
            AesManaged aes = new AesManaged();
            aes.KeySize = 128; // キーサイズ
            aes.BlockSize = 128; // ブロックサイズ
            aes.Mode = CipherMode.CBC; // 暗号利用モード
            aes.IV = Encoding.UTF8.GetBytes(EncryptIV); // CBC用の初期ベクタ
            aes.Key = Encoding.UTF8.GetBytes(EncryptKey);　// AESキー
            aes.Padding = PaddingMode.PKCS7; // パディング

            Encryptor = aes.CreateEncryptor();
        }

        public Task ReportMalware(CancellationToken ct, string malwareName = null)
        {
            // A null name is sent as null without encryption.
            string encryptedMalwareName = malwareName == null ? null : Encrypt(malwareName);

            return _api.SynchronizeStatusAsync(encryptedMalwareName, default(CancellationToken));
        }

        /// <summary>
        /// The name is converted to UTF-8, encrypted with AES-CBC with PKCS7 padding, and returned
        /// as Base64 text.
        /// </summary>
        private string Encrypt(string source)
        {
            // 文字列をバイト型配列に変換
            byte[] bufSrc = Encoding.UTF8.GetBytes(source);
            // バイト型配列を暗号化
            return Convert.ToBase64String(Encryptor.TransformFinalBlock(bufSrc, 0, bufSrc.Length));
        }
    }
}
