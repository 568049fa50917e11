/*
 * Holds an account identifier and a password as two strings, exposed to the record layer at
 * indexes 0 and 1. Neither is numeric, so GetNumber always returns default(Number) and SetNumber
 * never changes anything.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class PortableAccount :
        IRecordAccessor,
        IRecordNumberAccessor
    {
        /// <summary>アカウント識別ID</summary>
        public string AccountId { get; set; }

        /// <summary>パスワード</summary>
        public string Password { get; set; }

        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public PortableAccount() { }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="accountId">アカウント識別ID</param>
        /// <param name="password">パスワード</param>
        public PortableAccount(string accountId, string password)
        {
            AccountId = accountId;
            Password = password;
        }

        static PortableAccount()
        {
            // Registers both fields flagged false, matching the empty Number accessors. The
            // factory uses the parameterless constructor, so a fresh instance has both strings
            // null.
            TypeRepository.Register(typeof(PortableAccount),
                new ComplexTypeInfo(
                    typeof(PortableAccount),
                    new[] {
                        new RecordFieldInfo(typeof(string), "account_id", 0, false),
                        new RecordFieldInfo(typeof(string), "password", 1, false)
                    }, 1021248705, () => new PortableAccount()));
        }

        /// <summary>
        /// Index 1 returns the Password string itself, and any index other than 0 or 1 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return AccountId;
                case 1:
                    return Password;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Both properties accept null; a non-string value throws InvalidCastException, and unknown
        /// indexes are ignored.
        /// </summary>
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
                    return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                default:
                    return;
            }
        }

    }
}
