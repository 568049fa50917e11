/*
 * Abstract base for ranking entries, holding a rank and a point value stored as a string.
 * Discriminator tells the two concrete kinds apart, and New builds the matching subclass. The
 * static constructor registers the shared fields together with the list of derived types rather
 * than a factory. The two IDependent implementations only store their repositories and have no
 * children to forward to.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public abstract class Ranking : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// Virtual so each subclass can report its own kind; the base default is User.
        /// </summary>
        public virtual RankingType Discriminator { get { return RankingType.User; } }
        public int Rank { get; set; }
        public string Point { get; set; }

        public Ranking()
        {
        }

        public Ranking(int rank, string point)
        {
            Rank = rank;
            Point = point;
        }

        /// <summary>
        /// Any RankingType other than Alliance, including values not listed, yields a RankingUser.
        /// </summary>
        public static Ranking New(RankingType disc)
        {
            switch (disc)
            {
                case RankingType.User: return new RankingUser();
                case RankingType.Alliance: return new RankingAlliance();
                default: return new RankingUser();
            }
        }

        static Ranking()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "rank", 0, true),
                new RecordFieldInfo(typeof(string), "point", 1, false),
            };
            // Both subclasses are listed here, so adding another subclass means updating this list
            // and the switch in New.
            IEnumerable<Type> derivedTypes = new[] { typeof(RankingUser), typeof(RankingAlliance) };
            TypeRepository.Register(typeof(Ranking), new MergedBaseTypeInfo(typeof(Ranking), fields, 1400232623, derivedTypes, (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return Point;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Rank is the only numeric field; Point is a string, so index 1 returns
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
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0) Rank = (int)value;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        protected MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
