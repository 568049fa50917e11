/*
 * Holds the UserOutlineForWorldSearch array that answers an effective title holders request,
 * registered as field "outlines" at index 0. Get and Set pass the array itself by index, and the
 * Number accessors are empty because the record has no numeric field. The record accepts both a
 * SyncRepository and a MasterRepository, and a separate SetRepository forwards each one to the
 * array's elements. A loader must call each one it needs, because neither calls the other.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEffectiveTitleHoldersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
        public UserOutlineForWorldSearch[] Outlines { get; set; }

        public GetEffectiveTitleHoldersResponse(UserOutlineForWorldSearch[] outlines) {
            Outlines = outlines;
        }

        static GetEffectiveTitleHoldersResponse() {
            TypeRepository.Register(typeof(GetEffectiveTitleHoldersResponse), new ComplexTypeInfo(
                typeof(GetEffectiveTitleHoldersResponse),
                new[] {
                    new RecordFieldInfo(typeof(UserOutlineForWorldSearch[]), "outlines", 0, false)
                },
                1707733718,
                () => default(GetEffectiveTitleHoldersResponse),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Outlines;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Outlines = (UserOutlineForWorldSearch[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        /// <summary>
        /// A null array is skipped. A non-null one goes to the array overload of
        /// DependentExtensions.SetRepository, typed by element.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            if (Outlines != null) DependentExtensions.SetRepository<UserOutlineForWorldSearch, SyncRepository>(Outlines, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (Outlines != null) DependentExtensions.SetRepository<UserOutlineForWorldSearch, MasterRepository>(Outlines, repository);
        }
    }
}
