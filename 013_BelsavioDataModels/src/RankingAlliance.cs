/*
 * Presents one alliance's row in a ranking, taking its name, icon, summary and id from an
 * AllianceOutline. Rank, Point and the repository fields are not declared here; they come from the
 * Ranking base. The static constructor registers rank, point and outline at indices 0–2, and the
 * accessors use the same indices. Only rank is numeric, so the Number accessors handle index 0
 * alone.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class RankingAlliance : Ranking, IRanking, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        AllianceSummary IRanking.Alliance => Outline.Summary;
        string IRanking.Name => Outline.Name;
        int? IRanking.ImageId => Outline.IconImageId;
        /// <summary>
        /// True only when the current user belongs to an alliance whose Id equals the outline's Id;
        /// a user with no alliance always gets false.
        /// </summary>
        bool IRanking.IsSelf => _inventories.User.Item.Alliance != null ? Outline.Id == _inventories.User.Item.Alliance.Id : false;
        RankingType IRanking.Type => RankingType.Alliance;
        bool IRanking.HasPointSuffix => true;
        /// <summary>
        /// Alliance rows have no single user behind them, so this is always null.
        /// </summary>
        IUser IRanking.User => null;

        public override RankingType Discriminator => RankingType.Alliance;

        public AllianceOutline Outline { get; set; }

        public RankingAlliance()
        {
        }

        public RankingAlliance(int rank, string point, AllianceOutline outline)
        {
            Rank = rank;
            Point = point;
            Outline = outline;
        }

        static RankingAlliance()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "rank", 0, true),
                new RecordFieldInfo(typeof(string), "point", 1, false),
                new RecordFieldInfo(typeof(AllianceOutline), "outline", 2, false),
            };
            TypeRepository.Register(typeof(RankingAlliance),
                new MergedChildTypeInfo(typeof(RankingAlliance), fields, -1019475153, () => new RankingAlliance(), 2, (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return Point;
                case 2: return Outline;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Point is a string and Outline is an object, so any index other than 0 yields
            // default(Number).
            if (index == 0) return (Number)Rank;
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: Point = (string)value; break;
                case 2: Outline = (AllianceOutline)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index != 0) return;
            Rank = (int)value;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only an Outline that is already set receives the repository; an Outline assigned
            // afterwards does not get it, so set Outline before calling this.
            _masters = repository;
            if (Outline != null) DependentExtensions.SetRepository<MasterRepository>(Outline, repository);
        }

        /// <summary>
        /// The ranked alliance's name, read from Outline.
        /// </summary>
        public string AlianceName => Outline.Name;
    }
}
