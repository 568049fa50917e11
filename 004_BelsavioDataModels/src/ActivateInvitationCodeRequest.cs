/*
 * Carries a single string code as a record. The static constructor registers field code at index 0
 * with TypeRepository along with a parameterless factory, and IRecordAccessor Get and Set reach
 * Code through that index.
 */
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ActivateInvitationCodeRequest : IRecordAccessor
    {
        
        public string Code { get; set; }
        
        public ActivateInvitationCodeRequest()
        {
        }
        
        /// <summary>
        /// Stores the string as given, so a null code stays null.
        /// </summary>
        public ActivateInvitationCodeRequest(string code)
        {
            Code = code;
        }
        
        public ActivateInvitationCodeRequest(ActivateInvitationCodeRequest x) : this(x.Code)
        {
        }

        static ActivateInvitationCodeRequest()
        {
            TypeRepository.Register(typeof(ActivateInvitationCodeRequest), new ComplexTypeInfo(typeof(ActivateInvitationCodeRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(string), @"code", 0)
            }, 634458757, New));
        }
        
        private static ActivateInvitationCodeRequest New() => new ActivateInvitationCodeRequest();

        /// <summary>
        /// Any index other than 0 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Code;
            }
            return null;
        }

        /// <summary>
        /// Any index other than 0 is ignored, and a non-string value throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Code = (string)value; break;
            }
        }
    }
}
