/*
 * A smithy record for redrawing an equipment's instance ability. It holds the equipment, the drawn
 * candidates, a drama master id and an optional chosen candidate id. Display helpers turn
 * candidates, or the equipment's current ability, into AbilityDisplay using masters reached
 * through the injected SyncRepository. The class registers with TypeRepository as a merged child
 * type and exposes its fields by index. Both repositories arrive through the IDependent
 * SetRepository methods and are passed on to the equipment. They must be injected before any
 * display member or DramaMaster is read.
 */
using Enum;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Master;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public class SmithyInfoInstanceAbilityRedraw :
    SmithyInfo,
    IRecordAccessor,
    IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Entries follow the order of InstanceAbilityCandidates; this needs both that array and
        /// the SyncRepository to be set.
        /// </summary>
        public AbilityDisplay[] GetAbilityDisplays()
            => InstanceAbilityCandidates
                .Select(x => x.Ability.Ability.ToDisplay(_inventories.Masters))
                .ToArray();
        public AbilityDisplay GetCandidateAbilityDisplay(int id)
        {
            // An unknown id returns null here rather than throwing.
            var module = InstanceAbilityCandidates.FirstOrDefault(x => x.Id == id);
            if (module == null) return null;
            return module.Ability.Ability.ToDisplay(_inventories.Masters);
        }

        public AbilityDisplay SelectedInstanceAbilityDisplay
        {
            get
            {
                // With a selection, the chosen candidate is shown, and First throws if no
                // candidate carries that id. Without one, the equipment's current instance ability
                // is shown.
                if (SelectedInstanceAbilityCandidateId.HasValue)
                    return InstanceAbilityCandidates
                        .First(x => x.Id == SelectedInstanceAbilityCandidateId.Value)
                        .Ability.Ability.ToDisplay(_inventories.Masters);
                else
                    return Equipment.InstanceAbility.Ability.ToDisplay(_inventories.Masters);
            }
        }

        public override SmithyInfoType Discriminator { get => SmithyInfoType.InstanceAbilityRedraw; }
        public InstanceAbilityCandidate[] InstanceAbilityCandidates { get; set; }
        public int DramaMasterId { get; set; }
        public int? SelectedInstanceAbilityCandidateId { get; set; }

        public SmithyInfoInstanceAbilityRedraw()
        { }

        public SmithyInfoInstanceAbilityRedraw(DateTimeOffset? acquiredDate, Equipment equipment, IEnumerable<InstanceAbilityCandidate> instanceAbilityCandidates, int dramaMasterId, int? selectedInstanceAbilityCandidateId)
        {
            AcquiredDate = acquiredDate;
            // Equipment and candidates are stored as DeepClone results rather than the passed
            // instances. Null inputs leave the properties null.
            if (equipment != null)
                Equipment = (Equipment)equipment.DeepClone();
            if (instanceAbilityCandidates != null)
                InstanceAbilityCandidates = instanceAbilityCandidates.Select(a => (InstanceAbilityCandidate)a.DeepClone()).ToArray();
            DramaMasterId = dramaMasterId;
            SelectedInstanceAbilityCandidateId = selectedInstanceAbilityCandidateId;
        }

        /// <summary>
        /// Copy constructor that goes through the main constructor, so the same deep clones apply.
        /// </summary>
        public SmithyInfoInstanceAbilityRedraw(SmithyInfoInstanceAbilityRedraw x)
            : this(x.AcquiredDate, x.Equipment, x.InstanceAbilityCandidates, x.DramaMasterId, x.SelectedInstanceAbilityCandidateId) { }

        static SmithyInfoInstanceAbilityRedraw()
        {
            const int TYPE_HASH = -1631377049;
            Func<object> createFn = New;
            const int IH = 2;
            // Indices 0 to 4 registered here must match the cases in Get and Set.
            TypeRepository.Register(typeof(SmithyInfoInstanceAbilityRedraw), new MergedChildTypeInfo(typeof(SmithyInfoInstanceAbilityRedraw), new RecordFieldInfo[] {
            new RecordFieldInfo(typeof(DateTimeOffset?), "acquired_date", 0),
            new RecordFieldInfo(typeof(Equipment), "equipment", 1),
            new RecordFieldInfo(typeof(InstanceAbilityCandidate[]), "instance_ability_candidates", 2),
            new RecordFieldInfo(typeof(int), "drama_master_id", 3),
            new RecordFieldInfo(typeof(int?), "selected_instance_ability_candidate_id", 4)
        }, TYPE_HASH, createFn, IH, null));
        }

        private static SmithyInfoInstanceAbilityRedraw New() => new SmithyInfoInstanceAbilityRedraw();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return AcquiredDate;
                case 1: return Equipment;
                case 2: return InstanceAbilityCandidates;
                case 3: return DramaMasterId;
                case 4: return SelectedInstanceAbilityCandidateId;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: AcquiredDate = (DateTimeOffset?)value; break;
                case 1: Equipment = (Equipment)value; break;
                case 2: InstanceAbilityCandidates = (InstanceAbilityCandidate[])value; break;
                // Direct unboxing casts, so index 3 needs a boxed int and index 4 a boxed int or
                // null.
                case 3: DramaMasterId = (int)value; break;
                case 4: SelectedInstanceAbilityCandidateId = (int?)value; break;
            }
        }

        /// <summary>
        /// The repository reaches only the Equipment present at this moment; one assigned later
        /// through Set or the property does not receive it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Equipment != null)
                Equipment.SetRepository(repository);
        }

        /// <summary>
        /// Reads through the MasterRepository, so that dependency must have been injected first.
        /// </summary>
        public DramaMaster DramaMaster => _masters.GetDrama(DramaMasterId);

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The display helpers take their masters from this repository's Masters.
            _inventories = repository;
            if (Equipment != null)
                Equipment.SetRepository(repository);
        }
    }
}
