/*
 * Request payload with two ints, JobId and Discriminator. They are registered with TypeRepository
 * as "job_id" at index 0 and "discriminator" at index 1. Get and Set use the same indexes, so the
 * switch cases and the RecordFieldInfo list must stay in step.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetJobCompletionInfoRequest : IRecordAccessor
    {
        #region Fields
        public int JobId {get;set;}
        public int Discriminator {get;set;}
        #endregion
        #region Constructors
        public GetJobCompletionInfoRequest() {}
        public GetJobCompletionInfoRequest(int jobId,int discriminator) {
            JobId=jobId;
            Discriminator=discriminator;
        }
        /// <summary>
        /// Both values are ints, so copying needs no cloning.
        /// </summary>
        public GetJobCompletionInfoRequest(GetJobCompletionInfoRequest x) : this(x.JobId,x.Discriminator) {}
        static GetJobCompletionInfoRequest() {
            TypeRepository.Register(typeof(GetJobCompletionInfoRequest),new ComplexTypeInfo(typeof(GetJobCompletionInfoRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(int),"job_id",0),
                    new RecordFieldInfo(typeof(int),"discriminator",1),
                    },-2131829951,New,null));
        }
        private static GetJobCompletionInfoRequest New() { return new GetJobCompletionInfoRequest(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return JobId;
            // Any index other than 0 or 1 returns null.
            case 1: return Discriminator;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: JobId=(int)value; break;
            // Each cast unboxes exactly an int; null or another numeric type throws.
            case 1: Discriminator=(int)value; break;
            }
        }
        #endregion
    }
}
