/*
 * Concrete candidate whose Discriminator reports InstanceAbilityRedrawCandidate. It is also the
 * type InstanceAbilityCandidate.New returns for an unrecognized discriminator. It reuses the
 * base's Id and Ability and registers itself with TypeRepository as a merged child, carrying the
 * same two field entries and a parameterless factory. It lists the record interfaces again, so its
 * own explicit accessors, which match the base's, handle calls made through those interfaces.
 */
#pragma warning disable 108
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class InstanceAbilityRedrawCandidate : InstanceAbilityCandidate, IRecordAccessor, IRecordNumberAccessor
        , IDependent<MasterRepository>
    {
        public override InstanceAbilityCandidateType Discriminator
        {
            get { return InstanceAbilityCandidateType.InstanceAbilityRedrawCandidate; }
        }

        public InstanceAbilityRedrawCandidate()
        {
        }

        /// <summary>
        /// Assigns the inherited properties itself; the implicit base call runs the empty base
        /// constructor first.
        /// </summary>
        public InstanceAbilityRedrawCandidate(int id, EquipmentInstanceAbility ability)
        {
            Id = id;
            Ability = ability;
        }

        static InstanceAbilityRedrawCandidate()
        {
            TypeRepository.Register(typeof(InstanceAbilityRedrawCandidate), new MergedChildTypeInfo(typeof(InstanceAbilityRedrawCandidate), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(EquipmentInstanceAbility), "ability", 1, false)
            }, -1050436507, () => new InstanceAbilityRedrawCandidate(), 1, null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Ability;
                // Indexes other than 0 and 1 return null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                case 0: return (int)Id;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Other indexes are ignored; a value of the wrong type throws on the cast.
        /// </summary>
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
            // Sets the protected field shared with the base, so the base's MasterRepository
            // property sees it.
            _masters = repository;
            if (Ability != null) Ability.SetRepository(repository);
        }

        #endregion
    }
}
