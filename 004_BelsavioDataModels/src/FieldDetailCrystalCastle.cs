/*
 * Represents a crystal castle cell on the field map, where the held CrystalCastle is either the
 * actual castle or a part of it. Scouting code reaches it through IFieldScoutable. Validate checks
 * protection, then domination, then relationship, then whether the user is in the central area,
 * and the costs come from master data. The scouting position is resolved to the actual castle's
 * position when this cell holds a part. Both repositories must be injected through SetRepository,
 * which also hands them to the held CrystalCastle, before the validation or cost members are read.
 */
using System.Linq;
using GeneratedCommon.Dependency;

// ReSharper disable once CheckNamespace
namespace Belsavio.DataModels
{
    public class FieldDetailCrystalCastle : FieldDetail, IFieldScoutable, IFieldDetailActualPositioner, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
    {
        /// <summary>
        /// The explicit cast throws InvalidCastException when CrystalCastle is not a
        /// CrystalCastleActual. Validate reads through it, so it expects the actual castle.
        /// </summary>
        private CrystalCastleActual Castle => (CrystalCastleActual) CrystalCastle;
		
        public World PresentWorld => _inventories.World.Item;

        FieldDetailScoutProperTargetValidation IFieldScoutable.Validate()
        {
            // Comparisons against a null nullable date are false. With no protection job,
            // Protected is skipped, and with no domination event, Dominated is skipped.
            var now = _inventories.Time.CurrentServerTime;
            // Only the first war event whose discriminator is CrystalCastleDomination is used.
            var dominating = _inventories.WarEvents.Items.Where(x => x.Discriminator == WarEventType.CrystalCastleDomination)
                .FirstOrDefault();
            var dominatingFinishDate = dominating?.GetDominatingFinishDate();
            var protectionExpiredDate = Castle.ProtectionJob?.FinishDate;
            // The checks run in a fixed order, and the first match wins. Example: if protection
            // ends at 12:00 and now is 11:59, the result is Protected, even when the domination
            // finish date has already passed.
            return now < protectionExpiredDate ? FieldDetailScoutProperTargetValidation.Protected :
                now > dominatingFinishDate ? FieldDetailScoutProperTargetValidation.Dominated :
                Relationship == UserRelationship.Self || Relationship == UserRelationship.Allied ? FieldDetailScoutProperTargetValidation.SelfOrAllied :
                !_inventories.UserRepository.IsInCentral() ? FieldDetailScoutProperTargetValidation.TooFarAwayFromCrystalCastle :
                FieldDetailScoutProperTargetValidation.None;
        }

        PositionIndex IFieldScoutable.Position => ActualPosition;
        ParameterIndexedValue IFieldScoutable.ScoutCost => _masters.SmallMasterCrystalCastle.GetScoutCost();
        ParameterIndexedValue IFieldScoutable.RallyAttackCost => _masters.SmallMasterCrystalCastle.GetRallyAttackCost();
        /// <summary>
        /// Any discriminator other than Actual is treated as a part and cast to CrystalCastlePart.
        /// That cast throws if the castle is some other type.
        /// </summary>
        public PositionIndex ActualPosition => CrystalCastle.Discriminator == CrystalCastleType.Actual
            ? Position
            : ((CrystalCastlePart)CrystalCastle).ActualPosition;

        /// <summary>
        /// This is true only for the Part discriminator. ActualPosition falls back to the part's
        /// position for every non-Actual value.
        /// </summary>
        public override bool IsObjectPart => CrystalCastle.Discriminator == CrystalCastleType.Part;

        /// <summary>
        /// Combines the user's PresentWorldId with this cell's own Position, not ActualPosition. On
        /// a part cell, the result is therefore the part's location.
        /// </summary>
        public GlobalPosition GetGlobalPosition() =>
            new GlobalPosition(_inventories.User.Item.PresentWorldId, Position);
        
        public override FieldDetailType Discriminator => FieldDetailType.CrystalCastle;

        public CrystalCastle CrystalCastle { get; set; }

        public FieldDetailCrystalCastle()
        {
        }
        
        public FieldDetailCrystalCastle(PositionIndex position, CrystalCastle crystalCastle)
        {
            Position = position;
            // The castle is deep-cloned so that this detail does not share it with the caller. A
            // null castle leaves the property null.
            if (crystalCastle != null) CrystalCastle = crystalCastle.DeepClone<CrystalCastle>();
        }
        
        /// <summary>
        /// Copying goes through the deep-cloning constructor. Repositories are not carried over to
        /// the copy.
        /// </summary>
        public FieldDetailCrystalCastle(FieldDetailCrystalCastle x) :
            this(x.Position, x.CrystalCastle)
        {
        }
        
        private static FieldDetailCrystalCastle New()
            => new FieldDetailCrystalCastle();

        static FieldDetailCrystalCastle()
        {
            // Registers position at index 0 and crystal_castle at index 1. These indexes must stay
            // in step with the cases in Get and Set.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(FieldDetailCrystalCastle), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(FieldDetailCrystalCastle), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PositionIndex), "position", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(CrystalCastle), "crystal_castle", 1) }, 1927619184, New, (int?)9, null));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Position;
                case 1: return CrystalCastle;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Position = (PositionIndex)value; break;
                case 1: CrystalCastle = (CrystalCastle)value; break;
            }
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is forwarded only to a CrystalCastle present at the time of the call.
            // A castle assigned later through Set does not receive it unless SetRepository runs
            // again.
            if (CrystalCastle != null) CrystalCastle.SetRepository<MasterRepository>(repository);
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (CrystalCastle != null) CrystalCastle.SetRepository<SyncRepository>(repository);
        }
    }
}
