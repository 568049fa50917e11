/*
 * The response to a collaboration code check, holding a validity flag, a title and a message, each
 * reachable by index for the serialization layer. IsValid at index 0 is the only field the number
 * accessors handle. Because this is a struct, Set through IRecordAccessor changes a boxed copy, so
 * the caller must read values back from that same box.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// コラボコードバリデートレスポンス
    /// </summary>
    public struct ValidateCollaborationCodeResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public bool IsValid { get; set; }

        public string CollaborationTitle { get; set; }

        public string Message { get; set; }

        /// <summary>The server's internal error, when it reports one; null otherwise.</summary>
        public string InternalErrorResult { get; set; }

        /// <summary>
        /// The chained this() zeroes every field first, so InternalErrorResult is null after this
        /// constructor runs.
        /// </summary>
        public ValidateCollaborationCodeResponse(bool isValid, string collaborationTitle, string message) : this()
        {
            IsValid = isValid;
            CollaborationTitle = collaborationTitle;
            Message = message;
        }

        static ValidateCollaborationCodeResponse()
        {
            // Field indices 0 to 2 must stay in step with the switch cases in Get and Set. The
            // factory yields default(ValidateCollaborationCodeResponse), so IsValid starts false
            // and both strings start null.
            TypeRepository.Register(typeof(ValidateCollaborationCodeResponse), new ComplexTypeInfo(typeof(ValidateCollaborationCodeResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(bool), "is_valid", 0, true),
                new RecordFieldInfo(typeof(string), "collaboration_title", 1, false),
                new RecordFieldInfo(typeof(string), "message", 2, false)
            }, 308034539, () => default(ValidateCollaborationCodeResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return IsValid;
                case 1:
                    return CollaborationTitle;
                case 2:
                    return Message;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
            {
                // Converts the bool through Number. Any index other than 0 gives default(Number).
                return (Number)IsValid;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Indices outside 0 to 2 are ignored without error.
            switch (index)
            {
                case 0:
                    IsValid = (bool)value;
                    break;
                case 1:
                    CollaborationTitle = (string)value;
                    break;
                case 2:
                    Message = (string)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
            {
                IsValid = (bool)value;
            }
        }
    }
}
