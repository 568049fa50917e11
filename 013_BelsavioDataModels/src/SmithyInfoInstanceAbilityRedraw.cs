/*
 * Smithy state for redrawing an equipment's instance ability. It holds the equipment, the
 * candidate abilities, a drama master id and an optional chosen candidate id. Ability displays are
 * built with the master data reached through _inventories.Masters, while DramaMaster reads
 * _masters. Both fields are filled by the SetRepository methods, which should run before these
 * members are read. Serialization goes through the field table registered in the static
 * constructor, whose indices the Get/Set and number accessors share.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmithyInfoInstanceAbilityRedraw : SmithyInfo, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Yields one display per candidate, in array order. A null InstanceAbilityCandidates makes
        /// Select throw ArgumentNullException.
        /// </summary>
        public AbilityDisplay[] GetAbilityDisplays() => InstanceAbilityCandidates.Select(x => x.Ability.Ability.ToDisplay(_inventories.Masters)).ToArray();

        /// <summary>
        /// Returns null rather than throwing when no candidate has the given id.
        /// </summary>
        public AbilityDisplay GetCandidateAbilityDisplay(int id) => InstanceAbilityCandidates.FirstOrDefault(x => x.Id == id)?.Ability.Ability.ToDisplay(_inventories.Masters);

        /// <summary>
        /// With a selected id, that candidate's ability is shown. First throws
        /// InvalidOperationException if no candidate matches. With no selection, the equipment's
        /// current instance ability is shown. Example: candidates with ids 5 and 7 and a selected
        /// id of 7 give candidate 7's display.
        /// </summary>
        public AbilityDisplay SelectedInstanceAbilityDisplay =>
            SelectedInstanceAbilityCandidateId.HasValue ? InstanceAbilityCandidates.First(x => x.Id == SelectedInstanceAbilityCandidateId.Value).Ability.Ability.ToDisplay(_inventories.Masters) : Equipment.InstanceAbility.Ability.ToDisplay(_inventories.Masters);

        public override SmithyInfoType Discriminator => SmithyInfoType.InstanceAbilityRedraw;

        public InstanceAbilityCandidate[] InstanceAbilityCandidates { get; set; }

        public int DramaMasterId { get; set; }

        public int? SelectedInstanceAbilityCandidateId { get; set; }

        public SmithyInfoInstanceAbilityRedraw()
        {
        }

        public SmithyInfoInstanceAbilityRedraw(DateTimeOffset? acquiredDate, Equipment equipment, InstanceAbilityCandidate[] instanceAbilityCandidates, int dramaMasterId, int? selectedInstanceAbilityCandidateId)
        {
            AcquiredDate = acquiredDate;
            Equipment = equipment;
            InstanceAbilityCandidates = instanceAbilityCandidates;
            DramaMasterId = dramaMasterId;
            SelectedInstanceAbilityCandidateId = selectedInstanceAbilityCandidateId;
        }

        static SmithyInfoInstanceAbilityRedraw()
        {
            // Field indices 0 to 4 match the Get and Set switches. The two flagged true,
            // drama_master_id and the selected candidate id, are the ones GetNumber and SetNumber
            // serve.
            TypeRepository.Register(typeof(SmithyInfoInstanceAbilityRedraw), new MergedChildTypeInfo(
                typeof(SmithyInfoInstanceAbilityRedraw),
                new[]
                {
                    new RecordFieldInfo(typeof(DateTimeOffset?), "acquired_date", 0, false),
                    new RecordFieldInfo(typeof(Equipment), "equipment", 1, false),
                    new RecordFieldInfo(typeof(InstanceAbilityCandidate[]), "instance_ability_candidates", 2, false),
                    new RecordFieldInfo(typeof(int), "drama_master_id", 3, true),
                    new RecordFieldInfo(typeof(int?), "selected_instance_ability_candidate_id", 4, true),
                },
                1689616299,
                () => new SmithyInfoInstanceAbilityRedraw(),
                2,
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AcquiredDate;
                case 1: return Equipment;
                case 2: return InstanceAbilityCandidates;
                case 3: return DramaMasterId;
                case 4: return SelectedInstanceAbilityCandidateId;
                default: return null;
            }
        }

        /// <summary>
        /// Only indices 3 and 4 have numeric forms; any other index yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 3: return (Number)DramaMasterId;
                case 4: return (Number)SelectedInstanceAbilityCandidateId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: AcquiredDate = (DateTimeOffset?)value; break;
                case 1: Equipment = (Equipment)value; break;
                case 2: InstanceAbilityCandidates = (InstanceAbilityCandidate[])value; break;
                case 3: DramaMasterId = (int)value; break;
                // Unboxing null to int? gives null, so setting null here clears the selection.
                case 4: SelectedInstanceAbilityCandidateId = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 3: DramaMasterId = (int)value; break;
                case 4: SelectedInstanceAbilityCandidateId = (int?)value; break;
            }
        }

        /// <summary>
        /// Only Equipment receives the sync repository; the candidates receive only the master
        /// repository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Equipment != null) Equipment.SetRepository(repository);
        }

        /// <summary>
        /// Nested objects get the repository only if they are non-null at this moment.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Equipment != null) Equipment.SetRepository(repository);
            if (InstanceAbilityCandidates != null) InstanceAbilityCandidates.SetRepository(repository);
        }

        /// <summary>
        /// Looks the drama up again on every read, so the master repository must already be set.
        /// </summary>
        public DramaMaster DramaMaster => _masters.GetDrama(DramaMasterId);
    }
}
