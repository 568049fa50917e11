/*
 * Master data for a terrain: an id and its teleport areas. All area ranges are flattened into
 * parallelograms, cached on first use. These tell whether a march line crosses a teleport area and
 * scale the march rate by how much of the line lies inside one. The scale uses a resistance from
 * MasterRepository settings, so SetRepository must be called before any rate is computed.
 */
using System.Linq;
using WelneLio.Inventories;
using WelneLio;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TerrainMaster
        : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        private IEnumerable<Parallelogram> _teleportAreaRanges;
        protected MasterRepository _masters;
        /// <summary>
        /// Built once on first read. Replacing TeleportAreas later, through Set or the property,
        /// does not rebuild it.
        /// </summary>
        public IEnumerable<Parallelogram> TeleportAreaRanges{ get { return _teleportAreaRanges ?? (_teleportAreaRanges = GetTeleportAreaRanges()); } }
        /// <summary>
        /// ToArray materialises the shapes so the query is not rerun on every enumeration. Every
        /// area must have non-null Ranges.
        /// </summary>
        private IEnumerable<Parallelogram> GetTeleportAreaRanges() { return TeleportAreas.SelectMany(x => x.Ranges).Select(x => new Parallelogram(x.MinX, x.MinY, x.MaxX, x.MaxY)).ToArray(); }
        /// <summary>
        /// The stored value is divided by 10000; for example, 15000 gives 1.5.
        /// </summary>
        public double TeleportAreaResistance { get { return _masters.Operation.TeleportAreaResistance /(double)10000; } }

        public double GetMarchEffectiveRate(LineSegment line)
        {
            // Sums Destination minus Origin over every range that Solve reports as crossed. A NaN
            // Origin marks a range the line misses.
            float allTerRate = 0;
            foreach (var range in TeleportAreaRanges)
            {
                var roots = range.Solve(line);
                if(float.IsNaN(roots.Origin)) continue;
                allTerRate += roots.Destination - roots.Origin;
            }
            // Blends between 1 and the resistance. For example, resistance 1.5 and a total of 0.4
            // give 1 + 0.5 × 0.4 = 1.2. With no crossings the rate is exactly 1.
            var rate = 1 + (TeleportAreaResistance - 1) * allTerRate;
            return rate;
        }

        public double GetMarchEffectiveRate(PositionIndex origin, PositionIndex destination)
        {
            return GetMarchEffectiveRate(ToLineSegment(origin, destination));
        }

        public bool Intersects(LineSegment line)
        {
            // Uses the same NaN test as the rate and stops at the first range that is crossed.
            return this.TeleportAreaRanges.Any(range => !float.IsNaN(range.Solve(line).Origin));
        }

        public bool Intersects(PositionIndex origin, PositionIndex destination)
        {
            return Intersects(ToLineSegment(origin, destination));
        }

        private static LineSegment ToLineSegment(PositionIndex origin, PositionIndex destination)
        {
            // The integer grid coordinates become the vector end points of the line.
            return new WelneLio.LineSegment(new WelneLio.Vector(origin.X, origin.Y), new WelneLio.Vector(destination.X, destination.Y));
        }

        public int Id { get; set; }
        public TeleportArea[] TeleportAreas { get; set; }

        public TerrainMaster()
        {
        }

        public TerrainMaster(int id, System.Collections.Generic.IEnumerable<TeleportArea> teleportAreas)
        {
            Id = id;
            if((object)teleportAreas != null) TeleportAreas = System.Linq.Enumerable.ToArray<TeleportArea>(System.Linq.Enumerable.Select<TeleportArea, TeleportArea>(teleportAreas, delegate(TeleportArea a) {return a.DeepClone<TeleportArea>();}));
        }

        public TerrainMaster(TerrainMaster x) :
            this(x.Id, x.TeleportAreas)
        {}

        static TerrainMaster()
        {
            TypeRepository.Register(typeof(TerrainMaster), new ComplexTypeInfo(typeof(TerrainMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(TeleportArea[]), "teleport_areas", 1),
            }, 181731434, New, (System.Func<object, IRecordAccessor>)null));
        }

        private static TerrainMaster New() { return new TerrainMaster(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
                case 1: return TeleportAreas;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
                case 1: TeleportAreas = (TeleportArea[])value; break;
            }
        }

        /// <summary>
        /// Exposes the integer id as an Identity through a cast.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)Id; } }

        /// <summary>
        /// Only the repository is stored here; the teleport areas do not receive it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
