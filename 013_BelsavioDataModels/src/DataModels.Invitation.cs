/*
 * Invitation details: a URL, an invitation code, and the number of invitations already activated.
 * FullUrl is computed from these each time it is read. The class registers a three-field layout
 * for the serializer, and only the activation count is exposed through the numeric accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class InvitationInfo : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Built on every read without URL encoding; for example, Url "base", code "ABC" and count
        /// 3 give "base?code=ABC&amp;count=3". A null Url or code becomes an empty part of the
        /// string.
        /// </summary>
        public string FullUrl => $"{Url}?code={InvitationCode}&count={ActivatedInvitationCount}";

        public string Url { get; set; }
        public string InvitationCode { get; set; }
        public int ActivatedInvitationCount { get; set; }

        public InvitationInfo()
        {
        }

        public InvitationInfo(string url, string invitationCode, int activatedInvitationCount)
        {
            Url = url;
            InvitationCode = invitationCode;
            ActivatedInvitationCount = activatedInvitationCount;
        }

        static InvitationInfo()
        {
            // Indexes 0 to 2 here must stay in step with the switch cases below.
            TypeRepository.Register(typeof(InvitationInfo), new ComplexTypeInfo(typeof(InvitationInfo), new[]
            {
                new RecordFieldInfo(typeof(string), "url", 0, false),
                new RecordFieldInfo(typeof(string), "invitation_code", 1, false),
                new RecordFieldInfo(typeof(int), "activated_invitation_count", 2, true),
            }, -940865487, () => new InvitationInfo(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Url;
                case 1: return InvitationCode;
                case 2: return ActivatedInvitationCount;
                default: return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored. A wrongly typed value throws InvalidCastException from the
        /// cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Url = (string)value; break;
                case 1: InvitationCode = (string)value; break;
                case 2: ActivatedInvitationCount = (int)value; break;
            }
        }

        /// <summary>
        /// Only index 2 is numeric; every other index gives default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2: return (Number)ActivatedInvitationCount;
                default: return default;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 2: ActivatedInvitationCount = (int)value; break;
            }
        }
    }
}
