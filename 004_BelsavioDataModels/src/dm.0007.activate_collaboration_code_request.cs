/*
 * Wraps a collaboration code as a one-field request record and registers it with TypeRepository
 * under the name "code" at index 0. IRecordAccessor.Get and Set use that index to read and write
 * Code.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>?? collaboration_code/activate</summary>
    public class ActivateCollaborationCodeRequest : IRecordAccessor
    {
        /// <summary>連携コード</summary>
        public CollaborationCode Code { get; set; }
        
        /// <summary>新しい<see cref="ActivateCollaborationCodeRequest"/>のインスタンスを初期化します。</summary>
        public ActivateCollaborationCodeRequest()
        {
        }
        
        /// <summary>新しい<see cref="ActivateCollaborationCodeRequest"/>のインスタンスを初期化します。</summary>
        public ActivateCollaborationCodeRequest(CollaborationCode code)
        {
            // The request keeps a deep copy of the code, so later changes to the caller's object
            // do not show up here. A null code leaves Code null.
            if (code != null) Code = code.DeepClone();
        }
        
        /// <summary>別の<see cref="ActivateCollaborationCodeRequest"/>の値を利用して<see cref="ActivateCollaborationCodeRequest"/>の新しいインスタンスを初期化します。</summary>
        public ActivateCollaborationCodeRequest(ActivateCollaborationCodeRequest x)
            : this(x.Code)
        {
        }
        
        static ActivateCollaborationCodeRequest()
        {
            TypeRepository.Register(typeof(ActivateCollaborationCodeRequest), new ComplexTypeInfo(
                typeof(ActivateCollaborationCodeRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(CollaborationCode), "code", 0),
                },
                -1172139483,
                New,
                null));
        }
        
        private static ActivateCollaborationCodeRequest New()
        {
            return new ActivateCollaborationCodeRequest();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                // Code comes back as the stored reference, and any other index gives null.
                return Code;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                // The cast throws InvalidCastException for any other type, and null is stored as
                // null. No copy is made here, unlike in the constructor.
                Code = (CollaborationCode)value;
                break;
            }
        }
    }
}
