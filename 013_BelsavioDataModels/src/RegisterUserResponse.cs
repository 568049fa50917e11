/*
 * Carries the login token returned from user registration as one string field, "login_token" at
 * index 0, exposed through index-based Get and Set for a generic serializer.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct RegisterUserResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string LoginToken { get; set; }

        public RegisterUserResponse(string loginToken)
        {
            this.LoginToken = loginToken;
        }

        static RegisterUserResponse()
        {
            // The factory returns default(RegisterUserResponse), which leaves LoginToken null
            // until index 0 is set.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterUserResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterUserResponse), null, new GeneratedCommon.Reflection.RecordFieldInfo[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 0, false),
            }, -289660260, () => default(RegisterUserResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.LoginToken;
                // An unknown index reads as null rather than throwing, so a caller cannot tell it
                // apart from a null token.
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.LoginToken = (string)value; break;
            }
        }
        /// <summary>
        /// No field is numeric, so SetNumber ignores every index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
    }
}
