/*
 * Carries an array of alliance gift masters as a single-field record registered as "masters" at
 * index 0. It depends only on the master repository: SetRepository stores it and passes it on to
 * the current Masters array.
 */
using System.Linq;

using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceGiftMastersResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceGiftMaster[] Masters { get; set; }
        public GetAllianceGiftMastersResponse() { }
        public GetAllianceGiftMastersResponse( System.Collections.Generic.IEnumerable<AllianceGiftMaster> masters )
        {
            // A null sequence leaves Masters null, not empty; otherwise each element is DeepCloned
            // in input order.
            if (masters != null) this.Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// The cast picks the sequence overload so the copy clones every master again; a null x
        /// throws NullReferenceException.
        /// </summary>
        public GetAllianceGiftMastersResponse(GetAllianceGiftMastersResponse x) : this((IEnumerable<AllianceGiftMaster>)x.Masters) { }
        static GetAllianceGiftMastersResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceGiftMastersResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceGiftMastersResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceGiftMaster[]), "masters", 0),
            }, 2143137934, New));
        }
        static GetAllianceGiftMastersResponse New() => new GetAllianceGiftMastersResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
                // Any index but 0 returns null.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A value of another type throws InvalidCastException; null clears Masters.
                case 0: Masters = (AllianceGiftMaster[])value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the array present at call time gets the repository, so Masters assigned
            // afterwards needs another call.
            if (this.Masters != null) this.Masters.SetRepository(repository);
        }
    }
}
