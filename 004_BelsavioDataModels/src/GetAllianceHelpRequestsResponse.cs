/*
 * Carries a supported count, alliance help requests and a sync difference of indexed values as an
 * index-addressed record, registered with index 0 as "supported_count", 1 as "help_requests" and 2
 * as "points". Each SetRepository call stores its repository and passes it on to HelpRequests when
 * it is set. Points is not passed to either repository and is exposed only through the
 * ISyncDifferenceResponse view under the name "Points".
 */
using System.Linq;

using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceHelpRequestsResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
        , GeneratedCommon.IDependent<SyncRepository>
        , GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// Unlike the other fields this is a non-nullable int, so it defaults to 0 and is never
        /// null.
        /// </summary>
        public int SupportedCount { get; set; }
        public AllianceHelpRequest[] HelpRequests { get; set; }
        public SyncDifference<ParameterIndexedValue> Points { get; set; }
        public GetAllianceHelpRequestsResponse() { }
        public GetAllianceHelpRequestsResponse(int supportedCount , System.Collections.Generic.IEnumerable<AllianceHelpRequest> helpRequests , SyncDifference<ParameterIndexedValue> points)
        {
            this.SupportedCount = supportedCount;
            // A null sequence leaves HelpRequests null, otherwise each request is DeepCloned in
            // input order; a null points leaves Points null.
            if (helpRequests != null) this.HelpRequests = helpRequests.Select(a => a.DeepClone()).ToArray();
            if (points != null) this.Points = points.DeepClone();
        }
        /// <summary>
        /// The cast selects the sequence overload, so the copy gets fresh clones of the requests
        /// and points; a null x throws NullReferenceException.
        /// </summary>
        public GetAllianceHelpRequestsResponse(GetAllianceHelpRequestsResponse x) : this((int)x.SupportedCount , (IEnumerable<AllianceHelpRequest>)x.HelpRequests , x.Points) { }
        static GetAllianceHelpRequestsResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceHelpRequestsResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceHelpRequestsResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "supported_count", 0),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpRequest[]), "help_requests", 1),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>), "points", 2),
            }, 1730608034, New));
        }
        static GetAllianceHelpRequestsResponse New() => new GetAllianceHelpRequestsResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The count is boxed on return, so a caller always gets a non-null object for
                // index 0.
                case 0: return SupportedCount;
                case 1: return HelpRequests;
                case 2: return Points;
                // Any index outside 0 to 2 returns null.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // Unboxing null into int throws NullReferenceException and a boxed long throws
                // InvalidCastException, so index 0 needs a boxed int.
                case 0: SupportedCount = (int)value; break;
                case 1: HelpRequests = (AllianceHelpRequest[])value; break;
                case 2: Points = (SyncDifference<ParameterIndexedValue>)value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the array present at call time receives the repository; requests assigned later
            // need another call.
            if (this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
        }
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
        }
        /// <summary>
        /// This explicit member is separate from HelpRequests and yields sync differences only.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                    // Checked lazily at enumeration; a null Points gives an empty sequence,
                    // otherwise one entry named "Points".
                    if (Points != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Points", this.Points);
            }
        }
    }
}
