/*
 * A request carrying one collaboration code, registered as a single field at index 0 so the
 * serialization layer can read and write it through Get and Set. Because this is a struct, calls
 * made through the interfaces act on a boxed copy and not on the caller's variable.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// コラボコードバリデートリクエスト
    /// </summary>
    public struct ValidateCollaborationCodeRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public CollaborationCode Code { get; set; }

        public ValidateCollaborationCodeRequest(CollaborationCode code) : this()
        {
            Code = code;
        }

        /// <summary>
        /// The factory returns default(ValidateCollaborationCodeRequest), so a freshly created
        /// request has Code at its default value until Set fills index 0.
        /// </summary>
        static ValidateCollaborationCodeRequest()
        {
            TypeRepository.Register(typeof(ValidateCollaborationCodeRequest), new ComplexTypeInfo(typeof(ValidateCollaborationCodeRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(CollaborationCode), "code", 0, false)
            }, 503344690, () => default(ValidateCollaborationCodeRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return Code;
            }
            return null;
        }

        /// <summary>
        /// No field is numeric, so every index yields default(Number), and SetNumber ignores its
        /// input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
            {
                Code = (CollaborationCode)value;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
