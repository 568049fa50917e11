/*
 * Request record carrying a single invitation code string. It is registered with TypeRepository so
 * the code can be read and written by index 0 under the wire name "code".
 */
using Reflection = GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 紹介コード使用リクエスト
    /// </summary>
    public struct ActivateInvitationCodeRequest : Reflection.IRecordAccessor, Reflection.IRecordNumberAccessor
    {
        public string Code { get; set; }
        /// <summary>
        /// 紹介コード使用リクエスト
        /// </summary>
        public ActivateInvitationCodeRequest(string code)
        {
            this.Code = code;
        }
        /// <summary>
        /// Registers the struct. The factory returns default, so Code is null until Set assigns a
        /// string.
        /// </summary>
        static ActivateInvitationCodeRequest()
        {
            Reflection.TypeRepository.Register(typeof(ActivateInvitationCodeRequest), new Reflection.ComplexTypeInfo(typeof(ActivateInvitationCodeRequest), new Reflection.RecordFieldInfo[]
            {
             new Reflection.RecordFieldInfo(typeof(string), "code", 0, false)
            }, 1144971710, delegate ()
            {
                return default(ActivateInvitationCodeRequest);
            }, null));
        }

        /// <summary>
        /// Index 0 returns Code, which may itself be null. Any other index also returns null, so a
        /// null result alone does not tell the two cases apart.
        /// </summary>
        object Reflection.IRecordAccessor.Get(int index)
        {
            if (index != 0)
            {
            }
            else
            {
                return this.Code;
            }
            return null;
        }

        /// <summary>
        /// There are no numeric fields, so GetNumber returns the default Number and SetNumber
        /// ignores its input.
        /// </summary>
        Serialization.Number Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Serialization.Number);
        }

        /// <summary>
        /// Index 0 casts the value to string, so null is accepted and a non-string throws
        /// InvalidCastException. Other indices are ignored.
        /// </summary>
        void Reflection.IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
            {
                this.Code = ((string)value);
            }
        }

        void Reflection.IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
        }
    }
}
