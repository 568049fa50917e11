/*
 * Wraps a list of login history entries and describes both the list and each entry to
 * TypeRepository, using the same indexed-accessor pattern as the other records. ClientLoginHistory
 * has one array field, so its numeric accessors do nothing, while ClientLoginHistoryData exposes
 * its integer world id both ways and its two strings only through Get and Set.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Only index 0 exists; for any other index, Get returns null and Set ignores the value.
    /// </summary>
    public class ClientLoginHistory : IRecordAccessor, IRecordNumberAccessor
    {
        public ClientLoginHistoryData[] History { get; set; }

        public ClientLoginHistory()
        {
        }

        public ClientLoginHistory(ClientLoginHistoryData[] history)
        {
            History = history;
        }

        static ClientLoginHistory()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(ClientLoginHistoryData[]), "history", 0, false),
            };
            TypeRepository.Register(typeof(ClientLoginHistory),
                new ComplexTypeInfo(typeof(ClientLoginHistory), fields, 163249206, () => new ClientLoginHistory(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            return index == 0 ? History : null;
        }

        /// <summary>
        /// No field is numeric, so every index yields default(Number), and SetNumber below discards
        /// its input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                History = (ClientLoginHistoryData[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
    /// <summary>
    /// Index 0 is the only field reachable through GetNumber and SetNumber; the strings at 1 and 2
    /// are registered with the false flag and handled only by Get and Set.
    /// </summary>
    public class ClientLoginHistoryData : IRecordAccessor, IRecordNumberAccessor
    {
        public int HomeWorldId { get; set; }
        public string PortableAccountId { get; set; }
        public string LoginToken { get; set; }

        public ClientLoginHistoryData()
        {
        }

        public ClientLoginHistoryData(int homeWorldId, string portableAccountId, string loginToken)
        {
            HomeWorldId = homeWorldId;
            PortableAccountId = portableAccountId;
            LoginToken = loginToken;
        }

        static ClientLoginHistoryData()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "home_world_id", 0, true),
                new RecordFieldInfo(typeof(string), "portable_account_id", 1, false),
                new RecordFieldInfo(typeof(string), "login_token", 2, false),
            };
            TypeRepository.Register(typeof(ClientLoginHistoryData),
                new ComplexTypeInfo(typeof(ClientLoginHistoryData), fields, 1160768109, () => new ClientLoginHistoryData(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return HomeWorldId;
                case 1: return PortableAccountId;
                case 2: return LoginToken;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return index == 0 ? (Number)HomeWorldId : default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: HomeWorldId = (int)value; break;
                // A null value is accepted for the string fields, while a null at index 0 throws
                // when it is unboxed to int.
                case 1: PortableAccountId = (string)value; break;
                case 2: LoginToken = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
                HomeWorldId = (int)value;
        }
    }
}
