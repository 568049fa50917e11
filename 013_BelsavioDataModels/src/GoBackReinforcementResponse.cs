/*
 * Returns the job and reinforcement sync differences as one response record, with the same layout
 * as the crystal castle variant but its own registration with TypeRepository. Index 0 maps to Jobs
 * and index 1 to Reinforcements in both the registration and the Get and Set switches. Repository
 * injection and the Items enumeration cover whichever sets are non-null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
namespace Belsavio.DataModels
{
    public struct GoBackReinforcementResponse : IDependent<SyncRepository>, IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor, ISyncDifferenceResponse
    {
        public SyncDifference<Job> Jobs { get; set; }
        public SyncDifference<Reinforcement> Reinforcements { get; set; }
        
        public GoBackReinforcementResponse(
            SyncDifference<Job> jobs,
            SyncDifference<Reinforcement> reinforcements)
        {
            Jobs = jobs;
            Reinforcements = reinforcements;
        }
        
        static GoBackReinforcementResponse()
        {
            // The field order listed here must match the switch cases below, because readers and
            // writers address fields only by these indices.
            TypeRepository.Register(typeof(GoBackReinforcementResponse), new ComplexTypeInfo(typeof(GoBackReinforcementResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(SyncDifference<Job>), "jobs", 0, false),
                new RecordFieldInfo(typeof(SyncDifference<Reinforcement>), "reinforcements", 1, false),
            }, 1948768799, () => new GoBackReinforcementResponse(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Jobs;
                case 1: return Reinforcements;
            }
            return null;
        }
        
        /// <summary>
        /// No field has a numeric form, so this always returns default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            }
            return default;
        }
        
        /// <summary>
        /// Only reachable through the interface, which means it mutates the boxed struct. Unknown
        /// indices are dropped, and a mistyped value throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Jobs = (SyncDifference<Job>)value; break;
                case 1: Reinforcements = (SyncDifference<Reinforcement>)value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            }
        }
        
        /// <summary>
        /// Each set receives the repository only if it exists, so a response carrying only
        /// reinforcements still injects correctly.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if(Jobs != null) Jobs.SetRepository(repository);
            if(Reinforcements != null) Reinforcements.SetRepository(repository);
        }
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if(Jobs != null) Jobs.SetRepository(repository);
            if(Reinforcements != null) Reinforcements.SetRepository(repository);
        }
        
        /// <summary>
        /// Produces zero, one or two items in fixed order, labelled "Jobs" and "Reinforcements" to
        /// match the properties they come from.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if(Jobs != null)
                    yield return new SyncDifferenceItem("Jobs", Jobs);
                if(Reinforcements != null)
                    yield return new SyncDifferenceItem("Reinforcements", Reinforcements);
            }
        }
    }
}
