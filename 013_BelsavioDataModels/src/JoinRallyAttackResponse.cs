/*
 * Carries the reply to a rally-attack join: optional sync-difference arrays for jobs and soldiers,
 * plus a general SyncDifferences set. The struct exposes the three fields by position to the
 * reflection layer and forwards either repository to every non-null field. Through
 * ISyncDifferenceResponse.Items it flattens them into one sequence of SyncDifferenceItem values.
 * None of the fields is numeric, so the Number accessors do nothing.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 集結攻撃参加応答
    /// </summary>
    /// <seealso cref="global::Belsavio.DataModels.JoinRallyAttackRequest" />
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial struct JoinRallyAttackResponse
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
        public SyncDifference<Job>[] Jobs { get; set; }

        /// <summary>
        /// Sync differences for soldiers, reported under the name Soldiers by Items.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SyncDifference<Soldier>[] Soldiers { get; set; }

        /// <summary>
        /// Further differences that Items expands into their own entries after Jobs and Soldiers.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SyncDifferences Sync { get; set; }

        /// <param name="jobs">差分情報</param>
        public JoinRallyAttackResponse(SyncDifference<Job>[] jobs, SyncDifference<Soldier>[] soldiers, SyncDifferences sync)
        {
            Jobs = jobs;
            Soldiers = soldiers;
            Sync = sync;
        }

        # region Generated Reflector

        static JoinRallyAttackResponse()
        {
            // Registers jobs, soldiers and sync at positions 0 to 2. None is flagged true, which
            // matches GetNumber and SetNumber handling no index. The default factory leaves all
            // three fields null.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(JoinRallyAttackResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(JoinRallyAttackResponse), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 1), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 2) }, -1064784680, () => default(JoinRallyAttackResponse), null));
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Jobs;
                case 1:
                    return Soldiers;
                case 2:
                    return Sync;
            }
            return null;
        }
        /// <summary>
        /// Always the default Number, whatever the index, since no field here is a number.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Stores a value of the matching type, or null, at indexes 0 to 2; a value of another type
        /// throws InvalidCastException. The write lands in the boxed struct the interface call is
        /// made on.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        Jobs = (SyncDifference<Job>[])value;
                        break;
                    }
                case 1:
                    {
                        Soldiers = (SyncDifference<Soldier>[])value;
                        break;
                    }
                case 2:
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
        /// Attaches the repository to each non-null field in the order Jobs, Soldiers, Sync,
        /// skipping the null ones.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Jobs != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Jobs, repository); }
            if (Soldiers != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Soldiers, repository); }
            if (Sync != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Sync, repository); }
        }
        /// <summary>
        /// Mirrors the SyncRepository overload field for field.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Jobs != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Jobs, repository); }
            if (Soldiers != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Soldiers, repository); }
            if (Sync != null) { GeneratedCommon.Dependency.DependentExtensions.SetRepository(Sync, repository); }
        }

        # endregion

        /// <summary>
        /// Yields nothing for null fields. With all three set, the sequence is the Jobs item, then
        /// the Soldiers item, then whatever GetSyncDifferenceItems produces for Sync, in that
        /// order. It is an iterator, so this code runs only as the sequence is enumerated.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                var jobs = Jobs;
                if (jobs != null)
                {
                    yield return new GeneratedCommon.Repository.SyncDifferenceItem("Jobs", jobs);
                }
                var soldiers = Soldiers;
                if (soldiers != null)
                {
                    yield return new GeneratedCommon.Repository.SyncDifferenceItem("Soldiers", soldiers);
                }
                var sync = Sync;
                if (sync != null)
                {
                    // Sync is expanded item by item rather than wrapped as one item, so its
                    // entries appear beside Jobs and Soldiers in one flat sequence.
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
