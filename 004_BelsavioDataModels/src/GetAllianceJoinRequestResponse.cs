/*
 * Carries an array of alliance outlines as a single-field record registered as "outlines" at index
 * 0. It depends only on the master repository, which SetRepository stores and passes on to the
 * current Outlines array.
 */
using System.Linq;

using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceJoinRequestResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceOutline[] Outlines { get; set; }
        public GetAllianceJoinRequestResponse() { }
        public GetAllianceJoinRequestResponse( System.Collections.Generic.IEnumerable<AllianceOutline> outlines )
        {
            // A null sequence leaves Outlines null rather than empty; otherwise each outline is
            // DeepCloned in input order.
            if (outlines != null) this.Outlines = outlines.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// The cast picks the sequence overload so the copy clones each outline again; a null x
        /// throws NullReferenceException.
        /// </summary>
        public GetAllianceJoinRequestResponse(GetAllianceJoinRequestResponse x) : this((IEnumerable<AllianceOutline>)x.Outlines) { }
        static GetAllianceJoinRequestResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceJoinRequestResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceJoinRequestResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceOutline[]), "outlines", 0),
            }, 286587829, New));
        }
        static GetAllianceJoinRequestResponse New() => new GetAllianceJoinRequestResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outlines;
                // Any index but 0 returns null.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A wrong-typed value throws InvalidCastException; null clears Outlines and other
                // indexes are ignored.
                case 0: Outlines = (AllianceOutline[])value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the array held at call time receives the repository, so assigning Outlines
            // afterwards needs another call.
            if (this.Outlines != null) this.Outlines.SetRepository(repository);
        }
    }
}
