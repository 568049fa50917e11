/*
 * Defines a serializable record of voice-line sets, each field a string or an array of voice
 * entries, and merges a default record with an override. The static constructor registers the
 * twenty field names, with their indices and the New factory, in TypeRepository. The Get and Set
 * switches read and write fields by those same indices, so the registration, both switches and the
 * constructor order must stay aligned. CreateOverrode builds a new record field by field: a string
 * takes the override unless it is null or empty, and an array keeps the default entries whose key
 * has no match in the override, then appends every override entry.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 凛々ボイス.
	/// </summary>
	public class ValiantTemplateVoiceMaster : GeneratedCommon.Reflection.IRecordAccessor
	{
		/// <summary>
		/// Runs once before the type is first used. Each RecordFieldInfo names a serialized field
		/// and the index Get and Set use for it, and New is passed as the factory.
		/// </summary>
		static ValiantTemplateVoiceMaster()
		{
			TypeRepository.Register(typeof(ValiantTemplateVoiceMaster), new ComplexTypeInfo(
				typeof(ValiantTemplateVoiceMaster),
				new[]
				{
					new RecordFieldInfo(typeof(string), "cv_name", 0),
					new RecordFieldInfo(typeof(ValiantHourlyVoice[]), "hourly", 1),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "leveled_up", 2),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "captured", 3),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "sealed", 4),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "dead", 5),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "built", 6),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "researched", 7),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "detail", 8),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "acquired_reward", 9),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "recommended_sku_item", 10),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "daily_bonus", 11),
					new RecordFieldInfo(typeof(AttackCityVoice[]), "attack_city", 12),
					new RecordFieldInfo(typeof(AttackCityVoice[]), "defense_city", 13),
					new RecordFieldInfo(typeof(AttackFieldBossVoice[]), "attack_field_boss", 14),
					new RecordFieldInfo(typeof(ItemUseVoice[]), "item_use", 15),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "summoned", 16),
					new RecordFieldInfo(typeof(string), "introduction", 17),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "ranking_event_good_record", 18),
					new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "ranking_event_excellent_record", 19),
				},
				1956606851,
				New,
				null));
		}

		/// <summary>
		/// Returns a record with every field null.
		/// </summary>
		private static ValiantTemplateVoiceMaster New()
		{
			return new ValiantTemplateVoiceMaster();
		}

		/// <summary>
		/// Any index outside 0 to 19 returns null rather than throwing, the same result a field
		/// that is merely unset gives.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return CvName;
				case 1: return Hourly;
				case 2: return LeveledUp;
				case 3: return Captured;
				case 4: return Sealed;
				case 5: return Dead;
				case 6: return Built;
				case 7: return Researched;
				case 8: return Detail;
				case 9: return AcquiredReward;
				case 10: return RecommendedSkuItem;
				case 11: return DailyBonus;
				case 12: return AttackCity;
				case 13: return DefenseCity;
				case 14: return AttackFieldBoss;
				case 15: return ItemUse;
				case 16: return Summoned;
				case 17: return Introduction;
				case 18: return RankingEventGoodRecord;
				case 19: return RankingEventExcellentRecord;
				default: return null;
			}
		}

		/// <summary>
		/// A value of the wrong type throws InvalidCastException, null clears the field, and an
		/// unknown index is ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: CvName = (string)value; break;
				case 1: Hourly = (ValiantHourlyVoice[])value; break;
				case 2: LeveledUp = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 3: Captured = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 4: Sealed = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 5: Dead = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 6: Built = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 7: Researched = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 8: Detail = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 9: AcquiredReward = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 10: RecommendedSkuItem = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 11: DailyBonus = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 12: AttackCity = (AttackCityVoice[])value; break;
				case 13: DefenseCity = (AttackCityVoice[])value; break;
				case 14: AttackFieldBoss = (AttackFieldBossVoice[])value; break;
				case 15: ItemUse = (ItemUseVoice[])value; break;
				case 16: Summoned = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 17: Introduction = (string)value; break;
				case 18: RankingEventGoodRecord = (FriendshipVoiceLevelRangeMaster[])value; break;
				case 19: RankingEventExcellentRecord = (FriendshipVoiceLevelRangeMaster[])value; break;
			}
		}

		/// <summary>
		/// Leaves every field null; the merge helpers treat a null array as absent.
		/// </summary>
		public ValiantTemplateVoiceMaster()
		{
		}

		public ValiantTemplateVoiceMaster(
			string cvName,
			ValiantHourlyVoice[] hourly,
			FriendshipVoiceLevelRangeMaster[] leveledUp,
			FriendshipVoiceLevelRangeMaster[] captured,
			FriendshipVoiceLevelRangeMaster[] @sealed,
			FriendshipVoiceLevelRangeMaster[] dead,
			FriendshipVoiceLevelRangeMaster[] built,
			FriendshipVoiceLevelRangeMaster[] researched,
			FriendshipVoiceLevelRangeMaster[] detail,
			FriendshipVoiceLevelRangeMaster[] acquiredReward,
			FriendshipVoiceLevelRangeMaster[] recommendedSkuItem,
			FriendshipVoiceLevelRangeMaster[] dailyBonus,
			AttackCityVoice[] attackCity,
			AttackCityVoice[] defenseCity,
			AttackFieldBossVoice[] attackFieldBoss,
			ItemUseVoice[] itemUse,
			FriendshipVoiceLevelRangeMaster[] summoned,
			string introduction,
			FriendshipVoiceLevelRangeMaster[] rankingEventGoodRecord,
			FriendshipVoiceLevelRangeMaster[] rankingEventExcellentRecord)
		{
			// Arrays are stored by reference, so later changes to a passed array show through this
			// record.
			this.CvName = cvName;
			this.Hourly = hourly;
			this.LeveledUp = leveledUp;
			this.Captured = captured;
			this.Sealed = @sealed;
			this.Dead = dead;
			this.Built = built;
			this.Researched = researched;
			this.Detail = detail;
			this.AcquiredReward = acquiredReward;
			this.RecommendedSkuItem = recommendedSkuItem;
			this.DailyBonus = dailyBonus;
			this.AttackCity = attackCity;
			this.DefenseCity = defenseCity;
			this.AttackFieldBoss = attackFieldBoss;
			this.ItemUse = itemUse;
			this.Summoned = summoned;
			this.Introduction = introduction;
			this.RankingEventGoodRecord = rankingEventGoodRecord;
			this.RankingEventExcellentRecord = rankingEventExcellentRecord;
		}

		/// <summary>
		/// 上書きした<see cref="ValiantTemplateVoiceMaster"/>を作成します。
		/// 文字列は<paramref name="defaultMaster"></paramref>のものを引き継ぎ、配列は各配列をマージします。
		/// </summary>
		/// <returns>The overrode.</returns>
		/// <param name="defaultMaster">default.</param>
		/// <param name="overrideMaster">Override.</param>
		public static ValiantTemplateVoiceMaster CreateOverrode(ValiantTemplateVoiceMaster defaultMaster, ValiantTemplateVoiceMaster overrideMaster)
		{
			// Both masters must be non-null, since their properties are read directly. Overload
			// resolution on each array's element type picks the key used to match entries, so a
			// field with a new element type needs a new typed overload.
			return new ValiantTemplateVoiceMaster(
			SelectOverrodeString(defaultMaster.CvName, overrideMaster.CvName),
			CreateOverrodeArray(defaultMaster.Hourly, overrideMaster.Hourly),
			CreateOverrodeArray(defaultMaster.LeveledUp, overrideMaster.LeveledUp),
			CreateOverrodeArray(defaultMaster.Captured, overrideMaster.Captured),
			CreateOverrodeArray(defaultMaster.Sealed, overrideMaster.Sealed),
			CreateOverrodeArray(defaultMaster.Dead, overrideMaster.Dead),
			CreateOverrodeArray(defaultMaster.Built, overrideMaster.Built),
			CreateOverrodeArray(defaultMaster.Researched, overrideMaster.Researched),
			CreateOverrodeArray(defaultMaster.Detail, overrideMaster.Detail),
			CreateOverrodeArray(defaultMaster.AcquiredReward, overrideMaster.AcquiredReward),
			CreateOverrodeArray(defaultMaster.RecommendedSkuItem, overrideMaster.RecommendedSkuItem),
			CreateOverrodeArray(defaultMaster.DailyBonus, overrideMaster.DailyBonus),
			CreateOverrodeArray(defaultMaster.AttackCity, overrideMaster.AttackCity),
			CreateOverrodeArray(defaultMaster.DefenseCity, overrideMaster.DefenseCity),
			CreateOverrodeArray(defaultMaster.AttackFieldBoss, overrideMaster.AttackFieldBoss),
			CreateOverrodeArray(defaultMaster.ItemUse, overrideMaster.ItemUse),
			CreateOverrodeArray(defaultMaster.Summoned, overrideMaster.Summoned),
			SelectOverrodeString(defaultMaster.Introduction, overrideMaster.Introduction),
			CreateOverrodeArray(defaultMaster.RankingEventGoodRecord, overrideMaster.RankingEventGoodRecord),
			CreateOverrodeArray(defaultMaster.RankingEventExcellentRecord, overrideMaster.RankingEventExcellentRecord));
		}

		/// <summary>
		/// An empty override counts as absent, so an override can never clear a default string to
		/// empty; a null default with the override "x" gives "x".
		/// </summary>
		private static string SelectOverrodeString(string defaultString, string overrideString) => string.IsNullOrEmpty(overrideString)
			? defaultString
			: overrideString;

		/// <summary>
		/// Hourly entries match by Hour, so an override for one hour replaces every default entry
		/// for that hour.
		/// </summary>
		private static ValiantHourlyVoice[] CreateOverrodeArray(ValiantHourlyVoice[] defaultSequence, ValiantHourlyVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.Hour == b.Hour);

		/// <summary>
		/// Level-range entries match only by Level.
		/// </summary>
		private static FriendshipVoiceLevelRangeMaster[] CreateOverrodeArray(FriendshipVoiceLevelRangeMaster[] defaultSequence, FriendshipVoiceLevelRangeMaster[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.Level == b.Level);

		/// <summary>
		/// AttackCity and DefenseCity entries match by IsVictory, so one override entry replaces
		/// every default entry with the same outcome flag.
		/// </summary>
		private static AttackCityVoice[] CreateOverrodeArray(AttackCityVoice[] defaultSequence, AttackCityVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.IsVictory == b.IsVictory);

		/// <summary>
		/// Field boss entries match by EffectType.
		/// </summary>
		private static AttackFieldBossVoice[] CreateOverrodeArray(AttackFieldBossVoice[] defaultSequence, AttackFieldBossVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.EffectType == b.EffectType);

		/// <summary>
		/// Item-use entries match by ConsumableMasterId.
		/// </summary>
		private static ItemUseVoice[] CreateOverrodeArray(ItemUseVoice[] defaultSequence, ItemUseVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.ConsumableMasterId == b.ConsumableMasterId);

		/// <summary>
		/// When one side is null, the other array is returned as the same instance, not a copy.
		/// Otherwise, default entries with a duplicate anywhere in the override are dropped, and
		/// then all override entries follow in order, including any duplicates among themselves.
		/// For example, matching by Level, default [1, 2, 3] and override [2, 5] give [1, 3, 2, 5].
		/// Each default entry scans the whole override, so the cost grows with the product of the
		/// two lengths.
		/// </summary>
		private static T[] CreateOverrodeArray<T>(T[] defaultSequence, T[] overrideSequence, System.Func<T, T, bool> isDuplicate)
		{
			if (overrideSequence == null) return defaultSequence;
			else if (defaultSequence == null) return overrideSequence;
			else return defaultSequence
					.EmptyIfNull()
					.Where(x => !overrideSequence.Any(xx => isDuplicate(x, xx)))
					.Concat(overrideSequence)
					.ToArray();
		}

		/// <summary>
		/// Index 0, merged by SelectOverrodeString.
		/// </summary>
		[ClientSerialize]
		public string CvName { get; set; }
		/// <summary>
		/// 凛々ボイス・時報
		/// </summary>
		[ClientSerialize]
		public ValiantHourlyVoice[] Hourly { get; set; }
		/// <summary>
		/// LeveledUp through DailyBonus, indices 2 to 11, all hold level-range entries merged by
		/// Level.
		/// </summary>
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] LeveledUp { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Captured { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Sealed { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Dead { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Built { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Researched { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Detail { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] AcquiredReward { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] RecommendedSkuItem { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] DailyBonus { get; set; }
		/// <summary>
		/// 凛々ボイス・都市戦勝利・敗北
		/// </summary>
		[ClientSerialize]
		public AttackCityVoice[] AttackCity { get; set; }
		/// <summary>
		/// Index 13; shares AttackCityVoice with AttackCity and merges by IsVictory the same way.
		/// </summary>
		[ClientSerialize]
		public AttackCityVoice[] DefenseCity { get; set; }
		/// <summary>
		/// 凛々ボイス・フィールドBOSS攻撃
		/// </summary>
		[ClientSerialize]
		public AttackFieldBossVoice[] AttackFieldBoss { get; set; }
		/// <summary>
		/// 凛々ボイス・元気回復の台詞
		/// </summary>
		[ClientSerialize]
		public ItemUseVoice[] ItemUse { get; set; }
		/// <summary>
		/// Index 16, merged by Level.
		/// </summary>
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Summoned { get; set; }
		/// <summary>
		/// Index 17, the second string field, merged by SelectOverrodeString.
		/// </summary>
		[ClientSerialize]
		public string Introduction { get; set; }
		/// <summary>
		/// Indices 18 and 19 are the last registered. A new field needs a new index in the
		/// registration, both switches, the constructor and CreateOverrode.
		/// </summary>
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] RankingEventGoodRecord { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] RankingEventExcellentRecord { get; set; }
	}
}
