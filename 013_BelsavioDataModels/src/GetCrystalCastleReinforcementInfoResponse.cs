/*
 * Carries a crystal castle reinforcement reply: reinforcement info, guard, field detail and an
 * optional dominating alliance id, each reached by a serializer through a field index. The static
 * table maps these to indexes 0 to 3. Get, Set, GetNumber and SetNumber switch on the same
 * numbers, so the table and the switches must change together. Only index 3 also goes through the
 * Number path. After loading, the two SetRepository methods hand a SyncRepository or
 * MasterRepository to each non-null child.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetCrystalCastleReinforcementInfoResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
        public ReinforcementInfo ReinforcementInfo { get; set; }
        public ReinforcementGuard Guard { get; set; }
        public FieldDetailCrystalCastle FieldDetail { get; set; }
        public int? CrystalCastleDominatedAllianceId { get; set; }

        /// <summary>
        /// Chaining to this() zero-initializes every backing field first, so the auto-property
        /// setters can run inside a struct constructor.
        /// </summary>
        public GetCrystalCastleReinforcementInfoResponse(ReinforcementInfo reinforcementInfo, ReinforcementGuard guard, FieldDetailCrystalCastle fieldDetail, int? crystalCastleDominatedAllianceId) : this() {
            ReinforcementInfo = reinforcementInfo;
            Guard = guard;
            FieldDetail = fieldDetail;
            CrystalCastleDominatedAllianceId = crystalCastleDominatedAllianceId;
        }

        /// <summary>
        /// Runs once, before the first explicit construction or static member access. The factory
        /// returns default, so a record built through it starts with all three children null and no
        /// alliance id. Only the int? field has its last flag set to true.
        /// </summary>
        static GetCrystalCastleReinforcementInfoResponse() {
            TypeRepository.Register(typeof(GetCrystalCastleReinforcementInfoResponse), new ComplexTypeInfo(
                typeof(GetCrystalCastleReinforcementInfoResponse),
                new[] {
                    new RecordFieldInfo(typeof(ReinforcementInfo), "reinforcement_info", 0, false),
                    new RecordFieldInfo(typeof(ReinforcementGuard), "guard", 1, false),
                    new RecordFieldInfo(typeof(FieldDetailCrystalCastle), "field_detail", 2, false),
                    new RecordFieldInfo(typeof(int?), "crystal_castle_dominated_alliance_id", 3, true)
                },
                309555980,
                () => default(GetCrystalCastleReinforcementInfoResponse),
                null));
        }

        /// <summary>
        /// Returns each field boxed; an index outside 0 to 3 yields null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return ReinforcementInfo;
                case 1: return Guard;
                case 2: return FieldDetail;
                case 3: return CrystalCastleDominatedAllianceId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            if (index == 3) return (Number)CrystalCastleDominatedAllianceId;
            return default(Number);
        }

        /// <summary>
        /// Called through the interface on this struct, Set writes into the boxed copy, so the
        /// caller must keep that box to see the change. A value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: ReinforcementInfo = (ReinforcementInfo)value; break;
                case 1: Guard = (ReinforcementGuard)value; break;
                case 2: FieldDetail = (FieldDetailCrystalCastle)value; break;
                case 3: CrystalCastleDominatedAllianceId = (int?)value; break;
            }
        }

        /// <summary>
        /// Any index but 3 is ignored, since no other field is numeric.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            if (index != 3) return;
            CrystalCastleDominatedAllianceId = (int?)value;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            if (ReinforcementInfo != null) DependentExtensions.SetRepository<SyncRepository>(ReinforcementInfo, repository);
            if (Guard != null) DependentExtensions.SetRepository<SyncRepository>(Guard, repository);
            if (FieldDetail != null) DependentExtensions.SetRepository<SyncRepository>(FieldDetail, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (ReinforcementInfo != null) DependentExtensions.SetRepository<MasterRepository>(ReinforcementInfo, repository);
            if (Guard != null) DependentExtensions.SetRepository<MasterRepository>(Guard, repository);
            if (FieldDetail != null) DependentExtensions.SetRepository<MasterRepository>(FieldDetail, repository);
        }
    }
}
