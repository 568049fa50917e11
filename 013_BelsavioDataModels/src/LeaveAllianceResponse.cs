/*
 * Carries the reply to leaving an alliance as a single optional SyncDifferences value. The struct
 * exposes that value at position 0 to the reflection layer and forwards either repository to it
 * when it is set. ISyncDifferenceResponse.Items expands it into individual difference items. With
 * no numeric field, the Number accessors do nothing.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 同盟脱退Response
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial struct LeaveAllianceResponse
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , GeneratedCommon.IDependent<SyncRepository>
        , GeneratedCommon.IDependent<MasterRepository>
        , GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// 差分情報
        /// </summary>
        [DataMember(IsRequired = false)]
        public SyncDifferences Sync { get; set; }

        /// <param name="sync">差分情報</param>
        public LeaveAllianceResponse(SyncDifferences sync)
        {
            Sync = sync;
        }

        # region Generated Reflector

        static LeaveAllianceResponse()
        {
            // Registers sync at position 0, not flagged true; the default factory leaves Sync
            // null.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(LeaveAllianceResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(LeaveAllianceResponse), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -96689951, () => default(LeaveAllianceResponse), null));
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
            }
            return null;
        }
        /// <summary>
        /// Every index gives the default Number, and SetNumber below ignores its input.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Stores the value at index 0, null included; a value of another type throws
        /// InvalidCastException, and other indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        Sync = (SyncDifferences)value;
                        break;
                    }
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
        }
        /// <summary>
        /// Skips the call when Sync is null, so a response without differences needs no repository
        /// work.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Sync, repository); }
        }
        /// <summary>
        /// Same handling as the SyncRepository overload.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Sync != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Sync, repository); }
        }

        # endregion

        /// <summary>
        /// With Sync null the sequence is empty. Otherwise it is exactly what
        /// GetSyncDifferenceItems yields for Sync, in that order, produced lazily as it is
        /// enumerated.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                var sync = Sync;
                if (sync != null)
                {
                    foreach (var item in GeneratedCommon.Repository.SyncDifferenceExtensions.GetSyncDifferenceItems(sync))
                    {
                        yield return item;
                    }
                }
            }
        }
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
