/*
 * Carries one job id as a request record, readable and writable by field index and registered once
 * in the static constructor under "job_id" at index 0.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RequestAllianceHelpRequest : IRecordAccessor
    {
        public int JobId { get; set; }
        public RequestAllianceHelpRequest()
        {
        }
        public RequestAllianceHelpRequest(int jobId)
        {
            JobId = jobId;
        }
        /// <summary>
        /// Reads x.JobId before any check, so a null x throws NullReferenceException.
        /// </summary>
        public RequestAllianceHelpRequest(RequestAllianceHelpRequest x) : this((int)(x.JobId))
        {
        }
        static RequestAllianceHelpRequest()
        {
            TypeRepository.Register(typeof(RequestAllianceHelpRequest), new ComplexTypeInfo(typeof(RequestAllianceHelpRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "job_id", 0)}, -1544342333, () => (new RequestAllianceHelpRequest()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return JobId;
		        // Reading an unknown index returns null, while index 0 returns a boxed int.
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            case 0: JobId = (int)value; break;
            }
        }
    }
}
