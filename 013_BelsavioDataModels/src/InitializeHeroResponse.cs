/*
 * Carries the sync differences for a hero initialization: a first valiant template id, an array of
 * valiant differences and a user difference. The static constructor registers the three fields
 * with TypeRepository under their wire names at indexes 0 to 2, with a factory that yields an
 * empty struct, and the record accessors read and write those same indexes. SetRepository passes
 * each repository on to the valiant and user differences. Items lists only the fields that are
 * set, in field order, so they can be handled one by one.
 */
#pragma warning disable 108
using System;
using System.Collections.Generic;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>
    /// As a struct, it is boxed when called through its explicit interface members, so Set called
    /// on that box does not change the original variable.
    /// </summary>
    public struct InitializeHeroResponse : IRecordAccessor, IRecordNumberAccessor
        , IDependent<SyncRepository>
        , IDependent<MasterRepository>
        , ISyncDifferenceResponse
    {
        public SyncDifference<int> FirstValiantTemplateId { get; set; }
        public SyncDifference<Valiant>[] Valiants { get; set; }
        public SyncDifference<User> User { get; set; }

        public InitializeHeroResponse(SyncDifference<int> firstValiantTemplateId, SyncDifference<Valiant>[] valiants, SyncDifference<User> user)
        {
            FirstValiantTemplateId = firstValiantTemplateId;
            Valiants = valiants;
            User = user;
        }

        static InitializeHeroResponse()
        {
            TypeRepository.Register(typeof(InitializeHeroResponse), new ComplexTypeInfo(typeof(InitializeHeroResponse), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(SyncDifference<int>), "first_valiant_template_id", 0, false),
                new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 1, false),
                new RecordFieldInfo(typeof(SyncDifference<User>), "user", 2, false)
            }, 1344476133, () => default(InitializeHeroResponse), null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return FirstValiantTemplateId;
                case 1: return Valiants;
                case 2: return User;
                // An index outside 0 to 2 returns null instead of throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                // No field is numeric, so every index gives the default Number.
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(Int32 index, object value)
        {
            switch (index)
            {
                case 0: FirstValiantTemplateId = ((SyncDifference<int>)value); break;
                case 1: Valiants = ((SyncDifference<Valiant>[])value); break;
                // Unknown indexes are ignored; a value of the wrong type throws
                // InvalidCastException from the cast.
                case 2: User = ((SyncDifference<User>)value); break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // FirstValiantTemplateId holds only an int difference and gets no repository; null
            // fields are skipped.
            if (Valiants != null) Valiants.SetRepository(repository);
            if (User != null) User.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Valiants != null) Valiants.SetRepository(repository);
            if (User != null) User.SetRepository(repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (FirstValiantTemplateId != null) yield return new SyncDifferenceItem("FirstValiantTemplateId", FirstValiantTemplateId);
                if (Valiants != null) yield return new SyncDifferenceItem("Valiants", Valiants);
                if (User != null) yield return new SyncDifferenceItem("User", User);
            }
        }

        #endregion
    }
}
