/*
 * Abstract base for ability candidates, holding an int Id and an EquipmentInstanceAbility. New
 * turns a discriminator into an empty instance of one of the two subclasses, and the static
 * constructor registers the base with TypeRepository as a merged base type naming those same two
 * subclasses, so adding a subclass means editing both places. Record accessors map index 0 to Id
 * and 1 to Ability, and IIdentifiable exposes Id as an Identity. SetRepository keeps the master
 * repository for subclasses while forwarding it to Ability.
 */
#pragma warning disable 108
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public abstract class InstanceAbilityCandidate : IRecordAccessor, IRecordNumberAccessor
        , IIdentifiable
        , IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// The base returns the enum's zero value; each subclass overrides it with its own member.
        /// </summary>
        public virtual InstanceAbilityCandidateType Discriminator
        {
            get { return default(InstanceAbilityCandidateType); }
        }

        public Int32 Id { get; set; }
        public EquipmentInstanceAbility Ability { get; set; }

        public InstanceAbilityCandidate()
        {
        }

        public InstanceAbilityCandidate(int id, EquipmentInstanceAbility ability)
        {
            Id = id;
            Ability = ability;
        }

        /// <summary>
        /// Any discriminator other than the two listed falls back to a new
        /// InstanceAbilityRedrawCandidate instead of throwing.
        /// </summary>
        public static InstanceAbilityCandidate New(InstanceAbilityCandidateType disc)
        {
            switch (disc)
            {
            case InstanceAbilityCandidateType.InstanceAbilityRedrawCandidate:
                return new InstanceAbilityRedrawCandidate();
            case InstanceAbilityCandidateType.InstanceAbilityAdditionalRedrawCandidate:
                return new InstanceAbilityAdditionalRedrawCandidate();

            }
            return new InstanceAbilityRedrawCandidate();
        }

        static InstanceAbilityCandidate()
        {
            TypeRepository.Register(typeof(InstanceAbilityCandidate), new MergedBaseTypeInfo(typeof(InstanceAbilityCandidate), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(EquipmentInstanceAbility), "ability", 1, false)
            }, -373537998, new Type[]{
                typeof(InstanceAbilityRedrawCandidate),
                typeof(InstanceAbilityAdditionalRedrawCandidate)}, null));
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

        Identity IIdentifiable.Id
        {
            // Converts the int Id with ToIdentity on each read, so it follows later changes to Id.
            get { return Id.ToIdentity(); }
        }

        /// <summary>
        /// Null until SetRepository has run.
        /// </summary>
        protected MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // A null Ability is skipped; the repository is still stored.
            if (Ability != null) Ability.SetRepository(repository);
        }

        #endregion
    }
}
