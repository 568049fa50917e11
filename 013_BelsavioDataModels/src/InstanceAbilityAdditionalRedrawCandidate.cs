/*
 * Concrete candidate whose Discriminator reports InstanceAbilityAdditionalRedrawCandidate; it
 * keeps the base class's Id and Ability and reimplements their record access. The static
 * constructor registers it with TypeRepository as a merged child with the same two field entries
 * as the base and a parameterless factory, and InstanceAbilityCandidate.New returns this class for
 * the matching discriminator. Because the class lists the interfaces again, its explicit members
 * replace the base ones for calls made through those interfaces.
 */
#pragma warning disable 108
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class InstanceAbilityAdditionalRedrawCandidate : InstanceAbilityCandidate, IRecordAccessor, IRecordNumberAccessor
        , IDependent<MasterRepository>
    {
        public override InstanceAbilityCandidateType Discriminator
        {
            get { return InstanceAbilityCandidateType.InstanceAbilityAdditionalRedrawCandidate; }
        }

        public InstanceAbilityAdditionalRedrawCandidate()
        {
        }

        /// <summary>
        /// Sets the inherited properties directly instead of chaining to the base constructor,
        /// which would assign the same two values.
        /// </summary>
        public InstanceAbilityAdditionalRedrawCandidate(int id, EquipmentInstanceAbility ability)
        {
            Id = id;
            Ability = ability;
        }

        static InstanceAbilityAdditionalRedrawCandidate()
        {
            TypeRepository.Register(typeof(InstanceAbilityAdditionalRedrawCandidate), new MergedChildTypeInfo(typeof(InstanceAbilityAdditionalRedrawCandidate), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(EquipmentInstanceAbility), "ability", 1, false)
            }, -504164692, () => new InstanceAbilityAdditionalRedrawCandidate(), 2, null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Ability;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                // Only Id is numeric; Ability has no number form, so index 1 gives the default
                // Number.
                case 0: return (int)Id;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(Int32 index, object value)
        {
            switch (index)
            {
                case 0: Id = ((int)value); break;
                case 1: Ability = ((EquipmentInstanceAbility)value); break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                case 0: Id = ((int)value); break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Stores the repository in the base's _masters field before passing it to Ability, if
            // there is one.
            _masters = repository;
            if (Ability != null) Ability.SetRepository(repository);
        }

        #endregion
    }
}
