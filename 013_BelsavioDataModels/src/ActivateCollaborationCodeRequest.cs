/*
 * Request record carrying one collaboration code. It is registered with TypeRepository so its
 * single field can be read and written by index 0 under the wire name "code".
 */
using Reflection = GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// コラボ解禁リクエスト
    /// </summary>
    public struct ActivateCollaborationCodeRequest : Reflection.IRecordAccessor, Reflection.IRecordNumberAccessor
    {
        public CollaborationCode Code { get; set; }

        /// <summary>
        /// コラボ解禁リクエスト
        /// </summary>
        public ActivateCollaborationCodeRequest(CollaborationCode code)
        {
            this.Code = code;
        }
        /// <summary>
        /// Registers the struct. The factory returns default, so Code holds its type's default
        /// value until Set assigns it.
        /// </summary>
        static ActivateCollaborationCodeRequest()
        {
            Reflection.TypeRepository.Register(typeof(ActivateCollaborationCodeRequest), new Reflection.ComplexTypeInfo(typeof(ActivateCollaborationCodeRequest), new Reflection.RecordFieldInfo[]
            {
             new Reflection.RecordFieldInfo(typeof(CollaborationCode), "code", 0, false)
            }, 604162577, delegate ()
            {
                return default(ActivateCollaborationCodeRequest);
            }, null));
        }

        /// <summary>
        /// Only index 0 returns Code, and every other index returns null.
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
        /// Index 0 casts and stores the value, and other indices change nothing. When called
        /// through the interface the struct is boxed, so the write lands on that boxed copy.
        /// </summary>
        void Reflection.IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
            {
                this.Code = ((CollaborationCode)value);
            }
        }

        void Reflection.IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
        }
    }
}
