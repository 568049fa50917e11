/*
 * Generates mock achievement scores for players or alliances and ranks them. Each ranker holds two
 * AchievementMock objects. Point carries four scores. Ranking receives the four ranks that
 * CalculateRanking writes after sorting all rankers by each score in turn, highest first.
 * GetAchievement turns a ranker's points and ranks into four display entries. Its ranks reflect
 * the whole set only after CalculateRanking has run over every ranker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Mock.Alliance {
    class AchievementMock {
        public int Power;
        public int FieldBoss;
        public int Offense;
        public int Defense;

        public AchievementMock(Random random) {
            // Random.Next excludes its upper bound, so each starting score lies in 1 to 999999.
            Power = random.Next(1, 1000000);
            FieldBoss = random.Next(1, 1000000);
            Offense = random.Next(1, 1000000);
            Defense = random.Next(1, 1000000);
        }

        public void Increase(Random random) {
            // Each call adds 1 to 999 per score, so no score ever decreases.
            Power += random.Next(1, 1000);
            FieldBoss += random.Next(1, 1000);
            Offense += random.Next(1, 1000);
            Defense += random.Next(1, 1000);
        }
    }

    static class RankerExtensions {
        internal static IEnumerable<Achievement> GetAchievement(this IRanker ranker, bool allianceMode) {
            var point = ranker.Point;
            var rank = ranker.Ranking;
            var powerName = allianceMode ? "同盟パワー" : "パワー";
            // Points are shown with digit separators plus "pt"; only the power label changes
            // between alliance and player mode.
            yield return new AchievementRanking(powerName, point.Power.ToSeparateString() + "pt", point.Power, rank.Power, rank.Power);
            yield return new AchievementRanking("魔獣討伐ポイント", point.FieldBoss.ToSeparateString() + "pt", point.FieldBoss, rank.FieldBoss, rank.FieldBoss);
            yield return new AchievementRanking("攻撃で倒した兵士", point.Offense.ToSeparateString() + "pt", point.Offense, rank.Offense, rank.Offense);
            yield return new AchievementRanking("防御で倒した兵士", point.Defense.ToSeparateString() + "pt", point.Defense, rank.Defense, rank.Defense);
        }

        /// <summary>
        /// Sorting the copy rs leaves the caller's sequence order untouched, while ranks are
        /// written through each element's Ranking object. This works even when T is a struct,
        /// because AchievementMock is a class. Array.Sort is unstable, so equal scores get distinct
        /// but arbitrary ranks: scores 50, 80, 80 give rank 3 to the 50 and ranks 1 and 2 to the
        /// two 80s in either order.
        /// </summary>
        internal static void CalculateRanking<T>(this IEnumerable<T> rankers) where T : IRanker {
            var rs = rankers.ToArray();
            Array.Sort(rs, new PowerComparable<T>());
            for(int i = 0; i < rs.Length; i++) rs[i].Ranking.Power = i + 1;
            Array.Sort(rs, new FieldBossComparable<T>());
            for(int i = 0; i < rs.Length; i++) rs[i].Ranking.FieldBoss = i + 1;
            Array.Sort(rs, new OffenseComparable<T>());
            for(int i = 0; i < rs.Length; i++) rs[i].Ranking.Offense = i + 1;
            Array.Sort(rs, new DeffenseComparable<T>());
            for(int i = 0; i < rs.Length; i++) rs[i].Ranking.Defense = i + 1;
        }

        /// <summary>
        /// Negating CompareTo sorts descending, so the highest score gets rank 1; the other three
        /// comparers follow the same pattern.
        /// </summary>
        struct PowerComparable<T> : IComparer<T> where T : IRanker {
            public int Compare(T x, T y) {
                return -x.Point.Power.CompareTo(y.Point.Power);
            }
        }

        struct FieldBossComparable<T> : IComparer<T> where T : IRanker {
            public int Compare(T x, T y) {
                return -x.Point.FieldBoss.CompareTo(y.Point.FieldBoss);
            }
        }

        struct OffenseComparable<T> : IComparer<T> where T : IRanker {
            public int Compare(T x, T y) {
                return -x.Point.Offense.CompareTo(y.Point.Offense);
            }
        }

        struct DeffenseComparable<T> : IComparer<T> where T : IRanker {
            public int Compare(T x, T y) {
                return -x.Point.Defense.CompareTo(y.Point.Defense);
            }
        }
    }

    interface IRanker {
        AchievementMock Point {get; }
        AchievementMock Ranking {get; }
    }
}
