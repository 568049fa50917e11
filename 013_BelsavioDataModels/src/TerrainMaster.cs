/*
 * Master record for a terrain: its id, size, crystal castle position and the teleport areas drawn
 * on it. It registers a schema with TypeRepository and exposes index accessors, and PositionIndex
 * travels through the Number accessors as an int. Teleport area ranges are turned into
 * parallelograms once and cached. They are then tested against a march line to compute a rate that
 * blends 1 and the operation-wide teleport area resistance by the length covered. That rate
 * calculation reads _masters, so SetRepository must have run first.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TerrainMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        #region Record

        public int Id { get; set; }

        public TeleportArea[] TeleportAreas { get; set; }
        
        /// <summary>
        /// 街、ワールド、ワールドマップ内の横幅
        /// </summary>
        public int Width { get; set; }
        
        /// <summary>
        /// 街、ワールド、ワールドマップ内の縦幅
        /// </summary>
        public int Height { get; set; }
        

        /// <summary>
        /// 水晶の城の位置
        /// </summary>
        public PositionIndex CrystalCastlePosition { get; set; }

        #endregion


        #region Constructor

        public TerrainMaster() { }

        public TerrainMaster(int id, TeleportArea[] teleportAreas, int width, int height, PositionIndex crystalCastlePosition)
        {
            Id = id;
            TeleportAreas = teleportAreas;
            Width = width;
            Height = height;
            CrystalCastlePosition = crystalCastlePosition;
        }

        #endregion


        #region TypeInfo

        static TerrainMaster()
        {
            // Every field except the teleport area array carries a true flag and has a case in
            // GetNumber and SetNumber.
            TypeRepository.Register(typeof(TerrainMaster), new ComplexTypeInfo(typeof(TerrainMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(TeleportArea[]), "teleport_areas", 1, false),
                new RecordFieldInfo(typeof(int), "width", 2, true),
                new RecordFieldInfo(typeof(int), "height", 3, true),
                new RecordFieldInfo(typeof(PositionIndex), "crystal_castle_position", 4, true)
            }, 647914560, () => new TerrainMaster(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return TeleportAreas;
                case 2: return Width;
                case 3: return Height;
                case 4: return CrystalCastlePosition;
            }
            return null;
        }

        /// <summary>
        /// PositionIndex is exposed as a Number through its explicit int conversion, and SetNumber
        /// converts back the same way. Index 1 (the array) returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 2: return Width;
                case 3: return Height;
                case 4: return (int)CrystalCastlePosition;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: TeleportAreas = (TeleportArea[])value; break;
                case 2: Width = (int)value; break;
                case 3: Height = (int)value; break;
                case 4: CrystalCastlePosition = (PositionIndex)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 2: Width = value; break;
                case 3: Height = value; break;
                case 4: CrystalCastlePosition = (PositionIndex)(int)value; break;
            }
        }
        #endregion


        #region IIdentifiable
        Identity IIdentifiable.Id => Id.ToIdentity();
        #endregion


        #region MarchEffectiveRate
        /// <summary>
        /// Filled on first read of TeleportAreaRanges and never cleared, so later changes to
        /// TeleportAreas, including through Set, do not reach it.
        /// </summary>
        private IEnumerable<Parallelogram> _teleportAreaRanges;

        private MasterRepository MasterRepository => _masters;

        public IEnumerable<Parallelogram> TeleportAreaRanges =>
            _teleportAreaRanges ?? (_teleportAreaRanges = GetTeleportAreaRanges());

        /// <summary>
        /// Flattens every range of every area into one array, keeping area order. A null
        /// TeleportAreas makes SelectMany throw on first read.
        /// </summary>
        private IEnumerable<Parallelogram> GetTeleportAreaRanges() =>
            TeleportAreas
               .SelectMany(x => x.Ranges)
               .Select(x => new Parallelogram(x.MinX, x.MinY, x.MaxX, x.MaxY))
               .ToArray();

        /// <summary>
        /// The stored resistance is scaled by 10000: a stored 15000 gives 1.5. Throws if
        /// SetRepository has not supplied _masters.
        /// </summary>
        public double TeleportAreaResistance => _masters.Operation.TeleportAreaResistance / 10000d;

        /// <summary>
        /// Each range's Solve gives an Origin and Destination for the part of the line inside it,
        /// with NaN Origin meaning no overlap. Only overlapping ranges add Destination − Origin.
        /// Each range counts on its own, so a stretch covered by two ranges is added twice.
        /// </summary>
        public double GetMarchEffectiveRate(LineSegment line)
        {
            float accessLength = 0f;
            foreach (var range in TeleportAreaRanges)
            {
                var x = range.Solve(line);
                if (!float.IsNaN(x.Origin))
                {
                    accessLength += x.Destination - x.Origin;
                }
            }
            // With resistance 1.5 and a covered length of 0.4, the rate is 1 + 0.5 × 0.4 = 1.2.
            // With no overlap, the rate is exactly 1.
            return 1d + (TeleportAreaResistance - 1d) * accessLength;
        }

        public double GetMarchEffectiveRate(PositionIndex origin, PositionIndex destination) =>
            GetMarchEffectiveRate(ToLineSegment(origin, destination));

        /// <summary>
        /// Uses the same NaN test as GetMarchEffectiveRate and stops at the first overlapping
        /// range.
        /// </summary>
        public bool Intersects(LineSegment line) =>
            TeleportAreaRanges.Any(range => !float.IsNaN(range.Solve(line).Origin));

        public bool Intersects(PositionIndex origin, PositionIndex destination) =>
            Intersects(ToLineSegment(origin, destination));

        /// <summary>
        /// Grid X and Y become the vector components unchanged, so a PositionIndex and a
        /// Parallelogram share one coordinate space.
        /// </summary>
        private static LineSegment ToLineSegment(PositionIndex origin, PositionIndex destination) =>
            new LineSegment(new Vector(origin.X, origin.Y), new Vector(destination.X, destination.Y));
        #endregion


        #region Dependency

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion

    }
}
