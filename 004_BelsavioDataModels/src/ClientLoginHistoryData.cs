/*
 * Records one login history entry, a home world number and two strings, as a three-field record
 * registered with TypeRepository. The static constructor lists the wire names with indexes 0 to 2,
 * and Get and Set switch on those same indexes.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ClientLoginHistoryData : IRecordAccessor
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

        /// <summary>
        /// Copies the int and the two string references. Strings are immutable, so the copy shares
        /// nothing that can change.
        /// </summary>
        public ClientLoginHistoryData(ClientLoginHistoryData x) : this(x.HomeWorldId, x.PortableAccountId, x.LoginToken)
        {
        }

        static ClientLoginHistoryData()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "home_world_id", 0),
                new RecordFieldInfo(typeof(string), "portable_account_id", 1),
                new RecordFieldInfo(typeof(string), "login_token", 2),
            };
            TypeRepository.Register(typeof(ClientLoginHistoryData), new ComplexTypeInfo(typeof(ClientLoginHistoryData), fields, -1568154321, new Func<object>(New), null));
        }

        private static ClientLoginHistoryData New()
        {
            return new ClientLoginHistoryData();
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

        /// <summary>
        /// Index 0 unboxes to int, so a null or non-int value throws. Indexes 1 and 2 take null or
        /// a string, and any other index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: HomeWorldId = (int)value; break;
                case 1: PortableAccountId = (string)value; break;
                case 2: LoginToken = (string)value; break;
            }
        }
    }
}
