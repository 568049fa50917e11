using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [Serializable]
    [GeneratedCode("ClientTypeGen", "1.0.0.0", GenSourceID = "cb9cbfa3f697466ba0c7195d62b1f4c3")]
    public class PortableAccount : IRecordAccessor
    {
        public string AccountId
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }

        public PortableAccount() { }

        public PortableAccount(string accountId, string password)
        {
            this.AccountId = accountId;
            this.Password = password;
        }

        public PortableAccount(PortableAccount x) : this(x.AccountId, x.Password) { }

        static PortableAccount()
        {
            TypeRepository.Register(typeof(PortableAccount),
                new ComplexTypeInfo(typeof(PortableAccount), new RecordFieldInfo[] {
                    new RecordFieldInfo(typeof(string), "account_id", 0),
                    new RecordFieldInfo(typeof(string), "password", 1),
                }, -1285055091, New, null));
        }

        static PortableAccount New()
        {
            return new PortableAccount();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return AccountId;
            case 1:
                return Password;
            default:
                break;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                AccountId = (string)value;
                break;
            case 1:
                Password = (string)value;
                break;
            default:
                break;
            }
        }

    }

}
