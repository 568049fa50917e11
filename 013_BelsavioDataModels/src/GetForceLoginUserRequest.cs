/*
 * Carries a user id and a user name as a serializable record, registering its layout with
 * TypeRepository once and exposing its fields by index. Get and Set map index 0 to UserId and
 * index 1 to UserName. The number accessors cover only index 0, which is the single field
 * registered with a true flag.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class GetForceLoginUserRequest: IRecordAccessor, IRecordNumberAccessor
    {
        public int? UserId { get; set; }
        public string UserName { get; set; }
        
        public GetForceLoginUserRequest() { }
        public GetForceLoginUserRequest(int? userId, string userName) {
            this.UserId = userId;
            this.UserName = userName;
        }

        static GetForceLoginUserRequest() {
            // The field indices here must match the switch cases below. Unknown indices read as
            // null or default(Number), and writes to them are ignored.
            TypeRepository.Register(typeof(GetForceLoginUserRequest), new ComplexTypeInfo(typeof(GetForceLoginUserRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int?), "user_id", 0, true), new RecordFieldInfo(typeof(string), "user_name", 1, false)}, -392676393, () => new GetForceLoginUserRequest(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return UserId;
                case 1: return UserName;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                case 0: return (Number)UserId;
            }
            return default(Number);
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                // When unboxing, a null value leaves UserId null and a boxed int is accepted,
                // while a value of any other type throws InvalidCastException.
                case 0: UserId = (int?)value; break;
                case 1: UserName = (string)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                case 0: UserId = (int?)value; break;
            }
        }
    }
}
