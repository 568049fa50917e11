/*
 * Carries the array of chat IDs a client reports as read, as its single field at index 0 for the
 * record layer. No field is numeric, so GetNumber always returns default(Number) and SetNumber
 * never changes anything.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct PollRequest :
        IRecordAccessor,
        IRecordNumberAccessor
    {
        /// <summary>既読したチャットIDの配列</summary>
        public ChatId[] ReadIds { get; set; }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="readIds">既読したチャットIDの配列</param>
        public PollRequest(ChatId[] readIds)
        {
            ReadIds = readIds;
        }

        static PollRequest()
        {
            // The factory returns default(PollRequest), whose ReadIds is null, because the struct
            // declares no parameterless constructor.
            TypeRepository.Register(typeof(PollRequest),
                new ComplexTypeInfo(
                    typeof(PollRequest),
                    new[] {
                        new RecordFieldInfo(typeof(ChatId[]), "read_ids", 0, false)
                    }, 1607531127, () => default(PollRequest)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ReadIds;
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
        /// Called through the interface, the struct is boxed, so Set changes that boxed copy and
        /// not the variable it came from. Null is stored as is, and a value that is not a ChatId
        /// array throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    ReadIds = (ChatId[])value;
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
