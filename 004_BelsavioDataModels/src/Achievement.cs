/*
 * Models achievements as a small class family: the abstract Achievement holds name, point and
 * value, AchievementMemorial adds nothing, and AchievementRanking adds total and weekly ranks. The
 * base registers a merged base type that names both children, and each child registers its own
 * field list, whose first three indexes repeat the base's. New builds the concrete class for an
 * AchievementType, and Discriminator reports it back. Each child re-implements IRecordAccessor, so
 * indexed access through the interface reaches the child's own Get and Set rather than the base's.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract class Achievement : IRecordAccessor
    {
        /// <summary>
        /// The base value is default(AchievementType); both subclasses override it.
        /// </summary>
        public virtual AchievementType Discriminator => default(AchievementType);

        public string Name { get; set; }
        public string Point { get; set; }
        public long Value { get; set; }

        public Achievement()
        {
        }

        public Achievement(string name, string point, long value)
        {
            Name = name;
            Point = point;
            Value = value;
        }

        public Achievement(Achievement x) : this(x.Name, x.Point, x.Value)
        {
        }

        /// <summary>
        /// Only Memorial maps to AchievementMemorial; every other value, unknown ones included,
        /// yields an AchievementRanking.
        /// </summary>
        public static Achievement New(AchievementType disc)
        {
            switch (disc)
            {
                case AchievementType.Memorial: return new AchievementMemorial();
                default: return new AchievementRanking();
            }
        }

        static Achievement()
        {
            var childTypes = new[] { typeof(AchievementRanking), typeof(AchievementMemorial) };
            // Registers the two child types instead of a factory, since the abstract class cannot
            // be created itself.
            TypeRepository.Register(typeof(Achievement), new MergedBaseTypeInfo(typeof(Achievement), new[]
            {
                new RecordFieldInfo(typeof(string), "name", 0),
                new RecordFieldInfo(typeof(string), "point", 1),
                new RecordFieldInfo(typeof(long), "value", 2),
            }, 1407852498, childTypes, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Point;
                case 2: return Value;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                case 1: Point = (string)value; break;
                // Value is a long, so the boxed value must be a long too; a boxed int throws
                // InvalidCastException when unboxed.
                case 2: Value = (long)value; break;
            }
        }
    }

    public class AchievementMemorial : Achievement, IRecordAccessor
    {
        public override AchievementType Discriminator => AchievementType.Memorial;

        public AchievementMemorial()
        {
        }

        public AchievementMemorial(string name, string point, long value) : base(name, point, value)
        {
        }

        /// <summary>
        /// Copies the three inherited fields; a Memorial has no fields of its own.
        /// </summary>
        public AchievementMemorial(AchievementMemorial x) : this(x.Name, x.Point, x.Value)
        {
        }

        static AchievementMemorial()
        {
            TypeRepository.Register(typeof(AchievementMemorial), new MergedChildTypeInfo(typeof(AchievementMemorial), new[]
            {
                new RecordFieldInfo(typeof(string), "name", 0),
                new RecordFieldInfo(typeof(string), "point", 1),
                new RecordFieldInfo(typeof(long), "value", 2),
            }, 155209348, New, 2, null));
        }

        private static AchievementMemorial New() => new AchievementMemorial();

        /// <summary>
        /// Same mapping as the base class, repeated because this class re-implements the interface.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Point;
                case 2: return Value;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                case 1: Point = (string)value; break;
                case 2: Value = (long)value; break;
            }
        }
    }

    public class AchievementRanking : Achievement, IRecordAccessor
    {
        public override AchievementType Discriminator => AchievementType.Ranking;

        public int TotalRank { get; set; }

        public int WeeklyRank { get; set; }

        public AchievementRanking()
        {
        }

        /// <summary>
        /// The base constructor sets the three shared fields first, then the two ranks are set
        /// here.
        /// </summary>
        public AchievementRanking(string name, string point, long value, int totalRank, int weeklyRank) : base(name, point, value)
        {
            TotalRank = totalRank;
            WeeklyRank = weeklyRank;
        }

        /// <summary>
        /// Copies all five fields; the strings are immutable, so sharing them is harmless.
        /// </summary>
        public AchievementRanking(AchievementRanking x) : this(x.Name, x.Point, x.Value, x.TotalRank, x.WeeklyRank)
        {
        }

        static AchievementRanking()
        {
            TypeRepository.Register(typeof(AchievementRanking), new MergedChildTypeInfo(typeof(AchievementRanking), new[]
            {
                new RecordFieldInfo(typeof(string), "name", 0),
                new RecordFieldInfo(typeof(string), "point", 1),
                new RecordFieldInfo(typeof(long), "value", 2),
                new RecordFieldInfo(typeof(int), "total_rank", 3),
                new RecordFieldInfo(typeof(int), "weekly_rank", 4),
            }, -1811528048, New, 1, null));
        }

        private static AchievementRanking New() => new AchievementRanking();

        /// <summary>
        /// Indexes 0 to 2 match the base layout; 3 and 4 are the ranks added by this class.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return Point;
                case 2: return Value;
                case 3: return TotalRank;
                case 4: return WeeklyRank;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indexes are ignored; a null value for any index other than Name or Point throws
        /// when unboxed.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                case 1: Point = (string)value; break;
                case 2: Value = (long)value; break;
                case 3: TotalRank = (int)value; break;
                case 4: WeeklyRank = (int)value; break;
            }
        }
    }
}
