/*
 * Holds a single string for a cancel request and makes it reachable by index for the record
 * serializer, after the static constructor registers its field metadata and a default-instance
 * factory.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;

    public struct CancelColosseumTeleportRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string LoginToken { get; set; }

        public CancelColosseumTeleportRequest(string loginToken)
        {
            LoginToken = loginToken;
        }

        static CancelColosseumTeleportRequest()
        {
            TypeRepository.Register(typeof(CancelColosseumTeleportRequest), new ComplexTypeInfo(typeof(CancelColosseumTeleportRequest), new[] {
                new RecordFieldInfo(typeof(string), "login_token", 0, false),
                }, -2061983799, () => new CancelColosseumTeleportRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return LoginToken;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // No field is numeric, so the switch is empty and every index returns a default
            // Number.
            switch (index)
            {
            }
            return new Number();
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // A null value is stored as is; a value that isn't a string throws
            // InvalidCastException.
            case 0: LoginToken = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
