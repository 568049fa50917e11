/*
 * Holds the job and reinforcement sync differences returned by one response, and exposes them by
 * field index for serialization. The static constructor registers jobs at index 0 and
 * reinforcements at index 1, and the Get and Set switches use the same indices, so all of these
 * must change together. Repository injection and the Items enumeration both walk the two sets and
 * skip whichever is null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
namespace Belsavio.DataModels
{
    public struct GoBackCrystalCastleReinforcementResponse : IDependent<SyncRepository>, IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor, ISyncDifferenceResponse
    {
        public SyncDifference<Job> Jobs { get; set; }
        public SyncDifference<Reinforcement> Reinforcements { get; set; }
        
        public GoBackCrystalCastleReinforcementResponse(
            SyncDifference<Job> jobs,
            SyncDifference<Reinforcement> reinforcements)
        {
            Jobs = jobs;
            Reinforcements = reinforcements;
        }
        
        /// <summary>
        /// Runs once, when the runtime initializes the type, and records the two-field layout in
        /// TypeRepository; the factory lambda returns a default struct with both sets null, ready
        /// to be filled by index.
        /// </summary>
        static GoBackCrystalCastleReinforcementResponse()
        {
            TypeRepository.Register(typeof(GoBackCrystalCastleReinforcementResponse), new ComplexTypeInfo(typeof(GoBackCrystalCastleReinforcementResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(SyncDifference<Job>), "jobs", 0, false),
                new RecordFieldInfo(typeof(SyncDifference<Reinforcement>), "reinforcements", 1, false),
            }, -322139179, () => new GoBackCrystalCastleReinforcementResponse(), null));
        }
        
        /// <summary>
        /// Any index other than 0 or 1 returns null, which is also what an unset field returns, so
        /// a caller cannot tell the two cases apart.
        /// </summary>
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
        /// Neither field is numeric, so every index falls through to default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            }
            return default;
        }
        
        /// <summary>
        /// Reached only through the interface, so it changes the boxed instance the caller holds.
        /// An unknown index is ignored, and a value of the wrong type throws InvalidCastException.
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
        /// The same null checks run for both repository kinds, so an empty response accepts
        /// injection without error.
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
        /// Yields Jobs first and then Reinforcements, each labelled with its property name. If both
        /// are null, the sequence is empty.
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
