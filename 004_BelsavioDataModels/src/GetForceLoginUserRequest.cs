/*
 * Request record with a nullable user id and a user name, registered with TypeRepository as fields
 * 0 and 1 and accessed by those indices. Both values are optional, and nothing checks that either
 * one is supplied or that they agree.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetForceLoginUserRequest : IRecordAccessor
    {
        public Int32? UserId { get; set; }
        public String UserName { get; set; }
        public GetForceLoginUserRequest() {}
        /// <summary>
        /// Both are assigned as given with no cloning, since Int32? is a value type and String is
        /// immutable.
        /// </summary>
        public GetForceLoginUserRequest(Int32? userId, String userName)
            {
            UserId = userId;
            UserName = userName;
        }
        public GetForceLoginUserRequest(GetForceLoginUserRequest x)
            : this(x.UserId, x.UserName)
            {
        }
        static GetForceLoginUserRequest()
        {
            TypeRepository.Register(typeof(GetForceLoginUserRequest), new ComplexTypeInfo(typeof(GetForceLoginUserRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32?), "user_id", 0), new RecordFieldInfo(typeof(String), "user_name", 1) }, 2058158441, New, null));
        }
        private static GetForceLoginUserRequest New() {
            return new GetForceLoginUserRequest();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return UserId;
                case 1 : return UserName;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Null sets UserId to null and a boxed Int32 unboxes. Other types throw
                // InvalidCastException.
                case 0 : UserId = (Int32?)value; break;
                // Index 1 accepts only null or a string.
                case 1 : UserName = (String)value; break;
            }
        }
    }
}
