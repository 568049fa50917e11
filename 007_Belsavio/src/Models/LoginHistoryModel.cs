/*
 * Keeps a short list of past logins (home world id, account id, token) as JSON in a key-value
 * store, loaded at construction and rewritten after each change. Entries are stored oldest first
 * and exposed newest first. UpdateAndWrite adds or refreshes an entry and DeleteLoginTokenAndWrite
 * removes entries by token. A do-nothing implementation of the same interface and integer startup
 * state constants sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Serialization.Json;
using Belsavio.DataModels;
using WelneLio.Storage;


namespace Belsavio.Models
{

    internal class LoginHistoryModel : ILoginHistoryModel
    {
        const int HistoryQuantity = 5;

        const string LoginHistoryKey = "LoginHistoryKey";

        /// <summary>
        /// Reversing storage order puts the most recently added entry first.
        /// </summary>
        public IEnumerable<ClientLoginHistoryData> Histories => _histories.AsEnumerable().Reverse();


        List<ClientLoginHistoryData> _histories = new List<ClientLoginHistoryData>(HistoryQuantity);

        IKeyValueStorage _storage = null;


        public LoginHistoryModel(IKeyValueStorage storage)
        {
            _storage = storage;

            Read();
        }


        internal void Read()
        {
            _histories.Clear();

            var str = _storage.Read(LoginHistoryKey);

            if (!string.IsNullOrEmpty(str))
            {
                var history = JsonSerializerFactory.Deserialize<ClientLoginHistory>(str);

                // Only the first five stored entries are kept, and Take simply returns fewer when
                // fewer exist.
                _histories.AddRange(history.History.Take(HistoryQuantity));
            }
        }


        void Write()
        {
            var json = new ClientLoginHistory(_histories.ToArray()).ToJson();

            _storage.Write(LoginHistoryKey, json);
        }


        public void UpdateAndWrite(int homeWorldId, string portableAccountId, string loginToken)
        {
            // Without an account id, the one stored under the same token is reused; an unknown
            // token leaves the history unchanged and writes nothing.
            if (string.IsNullOrEmpty(portableAccountId))
            {
                var findData = _histories.Find(x => x.LoginToken == loginToken);

                if (findData != null)
                {
                    portableAccountId = findData.PortableAccountId;
                }
                else
                {
                    return;
                }
            }

            // An exact match with the newest entry returns early, so nothing is rewritten.
            var latestData = _histories.Any() ? _histories.Last() : null;
            if (latestData != null &&
                latestData.HomeWorldId == homeWorldId &&
                latestData.PortableAccountId == portableAccountId &&
                latestData.LoginToken == loginToken)
            {
                return;
            }

            var data = new ClientLoginHistoryData(homeWorldId, portableAccountId, loginToken);

            // Any entry sharing the world, the account or the token is dropped, so none of them
            // appears twice.
            _histories.RemoveAll(x => x.HomeWorldId == data.HomeWorldId || x.PortableAccountId == data.PortableAccountId || x.LoginToken == data.LoginToken);

            // Trimming at four or more before the add caps the list at four: with four entries,
            // the oldest goes and the new one makes four again.
            if (_histories.Count >= HistoryQuantity - 1)
            {
                _histories.RemoveAt(0);
            }

            _histories.Add(data);

            Write();
        }


        public void DeleteLoginTokenAndWrite(string loginToken)
        {
            // Storage is rewritten only when at least one entry was removed.
            if (0 < _histories.RemoveAll(x => x.LoginToken == loginToken))
            {
                Write();
            }
        }
    }


    /// <summary>
    /// Shows no history and ignores updates.
    /// </summary>
    internal class DummyLoginHistoryModel : ILoginHistoryModel
    {
        public IEnumerable<ClientLoginHistoryData> Histories => Enumerable.Empty<ClientLoginHistoryData>();


        public void DeleteLoginTokenAndWrite(string loginToken) { }

        public void UpdateAndWrite(int homeWorldId, string portableAccountId, string loginToken) { }
    }

    internal class StartupVisualState
    {
        public const int Close = 0;
        public const int TapToStart = 1;
        public const int InitializeApi = 2;
        public const int CheckLoginState = 5;
        public const int Opening = 6;
        public const int Login = 7;
        public const int Preload = 8;
        public const int Transmigrate = 9;
    }
}
