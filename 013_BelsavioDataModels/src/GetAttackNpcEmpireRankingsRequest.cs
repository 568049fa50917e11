using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// NPC帝国討伐ランキング一覧のリクエストモデル
    /// </summary>
    public class GetAttackNpcEmpireRankingsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// ワールドID
        /// </summary>
        public int? WorldId { get; set; }

        /// <summary>
        /// 集計期間ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The parameterless constructor is the one the registered factory calls; because this is a
        /// class, removing it breaks that factory.
        /// </summary>
        public GetAttackNpcEmpireRankingsRequest()
        {
        }

        public GetAttackNpcEmpireRankingsRequest(int? worldId, int id)
        {
            WorldId = worldId;
            Id = id;
        }

        static GetAttackNpcEmpireRankingsRequest()
        {
            // Unlike the struct models, the factory creates a new instance, and both fields are
            // numeric.
            TypeRepository.Register(typeof(GetAttackNpcEmpireRankingsRequest), new ComplexTypeInfo(
                typeof(GetAttackNpcEmpireRankingsRequest),
                new[]
                {
                    new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                    new RecordFieldInfo(typeof(int), "id", 1, true),
                },
                1772553345,
                () => new GetAttackNpcEmpireRankingsRequest(),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                // Id is returned boxed; an instance built by the factory returns 0.
                case 1: return Id;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)WorldId;
                case 1: return (Number)Id;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // Unboxing null throws for Id, while WorldId at index 0 accepts null.
                case 1: Id = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // This mirrors GetNumber; the conversion from Number to int? decides how an absent
                // world id is restored.
                case 0: WorldId = (int?)value; break;
                case 1: Id = (int)value; break;
            }
        }

        /// <summary>
        /// The ranking of the player's world for the period the parameter names: DaysAgo 0 is the
        /// current one.
        /// </summary>
        public GetAttackNpcEmpireRankingsRequest(AttackNpcEmpireRankingsParam param)
            : this(null, param.DaysAgo)
        {
        }
    }

    /// <summary>
    /// Which period of the NPC empire attack ranking to ask for, and how it is to be shown.
    /// </summary>
    public class AttackNpcEmpireRankingsParam
    {
        public int DaysAgo { get; set; }

        public RankingDisplayType RankingDisplayType { get; set; }
    }

    /// <summary>
    /// What a weekly ranking is ordered by when shown.
    /// </summary>
    public enum RankingDisplayType
    {
        WeeklyBattleScore,
        WeeklyDefeatCount,
    }
}
