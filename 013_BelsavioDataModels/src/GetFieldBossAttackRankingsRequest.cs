/*
 * Carries three values, a nullable world, a target id and a RankingTarget, as a record that
 * generic serialization code reads and writes by field index. The static constructor registers the
 * field layout when the type is first used. All four accessors switch on the same indexes 0, 1 and
 * 2, so a field added to the registration needs matching cases in each of them.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>指定したフィールド・ボスアタックランキングを取得するリクエスト</summary>
    public class GetFieldBossAttackRankingsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>ワールドID指定（組み込み型決め打ちを避けるためnullableなintを使用）</summary>
        public int? WorldId { get; set; }
        /// <summary>ランキングの対象ID</summary>
        public int Id { get; set; }
        /// <summary>ランキングの対象種別</summary>
        public RankingTarget Type { get; set; }

        /// <summary>
        /// Called by the registered factory to create an empty instance.
        /// </summary>
        public GetFieldBossAttackRankingsRequest()
        { }

        public GetFieldBossAttackRankingsRequest(int? worldId, int id, RankingTarget type)
        {
            this.WorldId = worldId;
            this.Id = id;
            this.Type = type;
        }

        static GetFieldBossAttackRankingsRequest()
        {
            TypeRepository.Register(typeof(GetFieldBossAttackRankingsRequest), new ComplexTypeInfo(typeof(GetFieldBossAttackRankingsRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                new RecordFieldInfo(typeof(int), "id", 1, true),
                new RecordFieldInfo(typeof(RankingTarget), "type", 2, true),
            }, 1504553688,
                    () => new GetFieldBossAttackRankingsRequest(),
                      null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                default: return null;
                case 0: return this.WorldId;
                case 1: return this.Id;
                case 2: return this.Type;
            }
        }
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
				case 0: return (Number)this.WorldId;
				case 1: return (Number)this.Id;
				// Type is converted to int before Number, and SetNumber reverses this by casting
				// Number to int and then to RankingTarget.
				case 2: return (Number)(int)this.Type;
			}
		}
		/// <summary>
		/// Unknown indexes are ignored. Null is accepted only at index 0, where WorldId becomes
		/// null, and a boxed value of the wrong type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				default: break;
				case 0: this.WorldId = (int?)value; break;
				case 1: this.Id = (int)value; break;
				case 2: this.Type = (RankingTarget)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
				case 0: this.WorldId = (int?)value; break;
				case 1: this.Id = (int)value; break;
				case 2: this.Type = (RankingTarget)(int)value; break;
			}
		}
	}
}
