/*
 * Pairs an alliance detail with a nullable join-request flag as an index-addressed record, with
 * index 0 registered as "detail" and 1 as "has_join_request". After filling it, SetRepository for
 * either repository stores it and passes it on to Detail when Detail is set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceDetailResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
        , GeneratedCommon.IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public AllianceDetail Detail { get; set; }
        public bool? HasJoinRequest { get; set; }
        public GetAllianceDetailResponse() { }
        public GetAllianceDetailResponse(AllianceDetail detail , bool? hasJoinRequest)
        {
            // A null detail leaves Detail null, otherwise Detail is a DeepClone; the flag is
            // copied as a value.
            if (detail != null) this.Detail = detail.DeepClone();
            this.HasJoinRequest = hasJoinRequest;
        }
        /// <summary>
        /// Goes through the main constructor, so the copy gets its own clone of Detail; a null x
        /// throws NullReferenceException.
        /// </summary>
        public GetAllianceDetailResponse(GetAllianceDetailResponse x) : this((AllianceDetail)x.Detail , (bool?)x.HasJoinRequest) { }
        static GetAllianceDetailResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceDetailResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceDetailResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceDetail), "detail", 0),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "has_join_request", 1),
            }, 237623673, New));
        }
        static GetAllianceDetailResponse New() => new GetAllianceDetailResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Detail;
                case 1: return HasJoinRequest;
                // Any unknown index returns null, the same result as an unset field.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A wrong-typed value throws InvalidCastException; unknown indexes are ignored.
                case 0: Detail = (AllianceDetail)value; break;
                case 1: HasJoinRequest = (bool?)value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the Detail present now gets the repository, so a Detail assigned later needs
            // another call.
            if (this.Detail != null) this.Detail.SetRepository(repository);
        }
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Detail != null) this.Detail.SetRepository(repository);
        }
    }
}
