/*
 * Map detail for a crystal castle tile, which can be the castle itself or one of its part tiles.
 * It resolves scout targeting to the castle's actual position and checks whether scouting is
 * allowed, reading server time, the domination war event, the castle's protection job and the
 * user's location from the injected SyncRepository. Repository injection is passed down to the
 * contained CrystalCastle, so the castle must already be assigned, for example by deserialization,
 * before SetRepository is called.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class FieldDetailCrystalCastle
        : FieldDetail
        , IFieldScoutable,
          IFieldDetailActualPositioner,
          IRecordAccessor,
          IRecordNumberAccessor,
          IDependent<SyncRepository>,
          IDependent<MasterRepository> {

        /// <summary>
        /// The cast requires an actual castle, so Validate, ScoutCost and RallyAttackCost, which
        /// use it, need a tile whose CrystalCastle is CrystalCastleActual.
        /// </summary>
        CrystalCastleActual Castle => (CrystalCastleActual) this.CrystalCastle;

        public World PresentWorld => this._inventories.World.Item;

        FieldDetailScoutProperTargetValidation IFieldScoutable.Validate() {
            var time = this._inventories.Time.CurrentServerTime;
            // Takes the first crystal castle domination war event. With no such event the finish
            // date is null, and the domination check below is skipped.
            var crystalCastleOccupationEvent = this._inventories.EventRepository.WarEvents.Items.Where(x => x.Discriminator == WarEventType.CrystalCastleDomination).FirstOrDefault();
            var dominatingFinishDate = crystalCastleOccupationEvent?.GetDominatingFinishDate();
            var protectionFinish = this.Castle.ProtectionJob?.FinishDate;
            // The checks run in a fixed order, and the first one that matches wins. A castle that
            // is still protected returns Protected even when it is also allied or the user is far
            // away.
            if (protectionFinish != null && time < protectionFinish) {
                return FieldDetailScoutProperTargetValidation.Protected;
            }
            // Once the domination finish time has passed, the castle counts as dominated.
            if (dominatingFinishDate != null && time > dominatingFinishDate) {
                return FieldDetailScoutProperTargetValidation.Dominated;
            }
            // Scouting your own or an allied castle is rejected before the distance check.
            if (this.Relationship == UserRelationship.Self || this.Relationship == UserRelationship.Allied) {
                return FieldDetailScoutProperTargetValidation.SelfOrAllied;
            }
            // The last gate requires the user to be in the central area; None means every check
            // passed.
            if (!this._inventories.UserRepository.IsInCentral()) {
                return FieldDetailScoutProperTargetValidation.TooFarAwayFromCrystalCastle;
            }
            return FieldDetailScoutProperTargetValidation.None;
        }

        /// <summary>
        /// Scouts aim at the castle's actual position, so scouting a part tile targets the main
        /// castle tile.
        /// </summary>
        PositionIndex IFieldScoutable.Position => this.ActualPosition;

        ParameterIndexedValue IFieldScoutable.ScoutCost => this.Castle.CrystalCastleMaster.GetScoutCost();

        ParameterIndexedValue IFieldScoutable.RallyAttackCost => this.Castle.CrystalCastleMaster.GetRallyAttackCost();

        /// <summary>
        /// An actual castle is at this tile's Position; a part gives the position of the castle it
        /// belongs to.
        /// </summary>
        public PositionIndex ActualPosition => this.CrystalCastle.Discriminator == CrystalCastleType.Actual ? this.Position : ((CrystalCastlePart) this.CrystalCastle).ActualPosition;

        public override bool IsObjectPart => this.CrystalCastle.Discriminator == CrystalCastleType.Part;

        /// <summary>
        /// Uses the current user's present world and this tile's own Position, not ActualPosition.
        /// </summary>
        public GlobalPosition GetGlobalPosition() => new GlobalPosition(this._inventories.User.Item.PresentWorldId, this.Position);



        public override FieldDetailType Discriminator => FieldDetailType.CrystalCastle;



        public CrystalCastle CrystalCastle { get; set; }

        public FieldDetailCrystalCastle() {
        }

        public FieldDetailCrystalCastle(
            PositionIndex position,
            CrystalCastle crystalCastle) {
            this.Position = position;
            this.CrystalCastle = crystalCastle;
        }

        static FieldDetailCrystalCastle() {
            // position keeps the base index 0 and crystal_castle is added at index 1, matching the
            // Get and Set switches below.
            TypeRepository.Register(typeof(FieldDetailCrystalCastle), new MergedChildTypeInfo(typeof(FieldDetailCrystalCastle), new[] {new RecordFieldInfo(typeof(PositionIndex), "position", 0, true), new RecordFieldInfo(typeof(CrystalCastle), "crystal_castle", 1, false)}, 1758248711, () => new FieldDetailCrystalCastle(), 9, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Position;
                case 1:
                    return this.CrystalCastle;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    // Only position is numeric, so the castle at index 1 is never reached through
                    // the number accessors.
                    return (Number) (int) this.Position;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Position = ((PositionIndex) (value));
                    break;
                case 1:
                    this.CrystalCastle = ((CrystalCastle) (value));
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Position = ((PositionIndex) (int) (value));
                    break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            // Passes the repository to the castle if one is already set. A castle assigned
            // afterwards does not receive it, so injection has to follow deserialization.
            if (this.CrystalCastle != null) this.CrystalCastle.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Passes the master repository down the same way, with the same ordering requirement.
            if (this.CrystalCastle != null) this.CrystalCastle.SetRepository(repository);
        }
    }
}
