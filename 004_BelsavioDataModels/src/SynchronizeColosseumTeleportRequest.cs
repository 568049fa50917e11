/*
 * Request record carrying a login token string. The static constructor registers field
 * "login_token" at index 0 with TypeRepository, and Get and Set give the generic record layer
 * index-based access to it.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SynchronizeColosseumTeleportRequest : IRecordAccessor
    {
        public string LoginToken { get; set; }
        public SynchronizeColosseumTeleportRequest()
        {
        }

        public SynchronizeColosseumTeleportRequest(string loginToken)
        {
            // Stored directly with no null check and no DeepClone, unlike the object-typed fields
            // in the other records.
            LoginToken = loginToken;
        }
        
        public SynchronizeColosseumTeleportRequest (SynchronizeColosseumTeleportRequest x) : this(x.LoginToken)
        {
        }


        static SynchronizeColosseumTeleportRequest()
        {
            TypeRepository.Register(typeof(SynchronizeColosseumTeleportRequest), new ComplexTypeInfo(typeof(SynchronizeColosseumTeleportRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(string), "login_token", 0),
            }, -701501372, New, null));
        }
        
        static SynchronizeColosseumTeleportRequest New()
        {
            return new SynchronizeColosseumTeleportRequest();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return LoginToken;
                default: break;
            }
            // Any index other than 0 returns null.
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value is accepted and stored, but a value that is not a string throws
                // InvalidCastException.
                case 0: LoginToken = (string)value; break;
                default: break;
            }
        }
    }
} // Belsavio.DataModels
