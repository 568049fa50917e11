/* region AutoGen */
#pragma warning disable
using System.Collections.Generic;
using System.Runtime.InteropServices;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using Reflection = GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    /// <summary>
    /// A value type, so a copy reached through its explicit interface members is boxed and any Set
    /// call changes only that boxed copy. Auto layout lets the runtime order the two properties in
    /// memory, since callers reach them by index rather than by offset.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct ReturnFromColosseumResponse
        : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Index 0 in the registered field list and in the Get and Set switches; serialized under
        /// the name "colosseum_info".
        /// </summary>
        public SyncDifference<ColosseumInfo> ColosseumInfo { get; set; }

        /// <summary>
        /// Index 1, serialized as "sync"; besides being a field of its own, it supplies the extra
        /// items that Items appends last.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        public ReturnFromColosseumResponse( SyncDifference<ColosseumInfo> colosseumInfo, SyncDifferences sync )
        {
            ColosseumInfo = colosseumInfo;
            Sync = sync;
        }

        static ReturnFromColosseumResponse()
        {
            // Runs once, before the type is first used, and records both fields with the indices
            // that Get and Set switch on, so a field added here must get matching cases there. The
            // factory hands out a default instance whose properties are both null.
            TypeRepository.Register(
                typeof( ReturnFromColosseumResponse ),
                new ComplexTypeInfo(
                    typeof( ReturnFromColosseumResponse ),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo( typeof( SyncDifference<ColosseumInfo> ), "colosseum_info", 0, false ),
                        new RecordFieldInfo( typeof( SyncDifferences ), "sync", 1, false ),
                    },
                    2060803638,
                    () => default( ReturnFromColosseumResponse )
                )
            );
        }

        /// <summary>
        /// Returns the property boxed as object; any index other than 0 or 1 yields null rather
        /// than throwing.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return ColosseumInfo;
                case 1: return Sync;
                default: return default;
            }
        }

        /// <summary>
        /// No field is numeric, so every index, 0 and 1 included, falls through to a default
        /// Number.
        /// </summary>
        Serialization::Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                case 0:
                case 1:
                default: return default;
            }
        }

        /// <summary>
        /// A value of the wrong type makes the cast throw InvalidCastException, while an unknown
        /// index is silently ignored.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0:
                    ColosseumInfo = (SyncDifference<ColosseumInfo>)value;
                    return;
                case 1:
                    Sync = (SyncDifferences)value;
                    return;
            }
        }

        /// <summary>
        /// Accepts every index and stores nothing, matching GetNumber's lack of numeric fields.
        /// </summary>
        void IRecordNumberAccessor.SetNumber( int index, Serialization::Number value )
        {
            switch ( index )
            {
                case 0:
                case 1:
                    break;
            }
        }

        /// <summary>
        /// Both fields get the sync repository and null ones are skipped, so a partly filled
        /// response is handled.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            if ( ColosseumInfo != null ) ( (object)ColosseumInfo ).SetRepository( repository );
            if ( Sync != null ) ( (object)Sync ).SetRepository( repository );
        }

        /// <summary>
        /// Only Sync is handed the master repository; ColosseumInfo receives none here.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            if ( Sync != null ) ( (object)Sync ).SetRepository( repository );
        }

        /// <summary>
        /// Yields ColosseumInfo, named "ColosseumInfo", and then every item Sync produces; each
        /// null field is left out, so a default instance gives an empty sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if ( ColosseumInfo != null ) yield return new SyncDifferenceItem( nameof( ColosseumInfo ), ColosseumInfo );
                if ( Sync != null ) foreach ( var i in Sync.GetSyncDifferenceItems() ) yield return i;
            }
        }
    }
}
#pragma warning restore
/* endregion */
