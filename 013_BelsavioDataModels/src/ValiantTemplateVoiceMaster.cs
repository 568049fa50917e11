using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 凛々ボイス.
	/// </summary>
	public class ValiantTemplateVoiceMaster : IRecordAccessor
	{
		static readonly string[] FieldNames = { "cv_name", "hourly", "leveled_up", "captured", "sealed", "dead", "built", "researched", "detail",
			"acquired_reward", "recommended_sku_item", "daily_bonus", "attack_city", "defense_city", "attack_field_boss", "item_use", "summoned",
			"introduction", "ranking_event_good_record", "ranking_event_excellent_record" };

		static readonly System.Reflection.PropertyInfo[] Properties = FieldNames
			.Select(n => typeof(ValiantTemplateVoiceMaster).GetProperty(string.Concat(n.Split('_').Select(w => char.ToUpperInvariant(w[0]) + w.Substring(1))))).ToArray();

		/// <summary>
		/// A record (the template's voice_master), read and written by the field names of the stored masters.
		/// </summary>
		static ValiantTemplateVoiceMaster()
		{
			TypeRepository.Register(typeof(ValiantTemplateVoiceMaster), new ComplexTypeInfo(typeof(ValiantTemplateVoiceMaster),
				Properties.Select((p, i) => new RecordFieldInfo(p.PropertyType, FieldNames[i], i, false)), 1956606851, () => new ValiantTemplateVoiceMaster()));
		}

		object IRecordAccessor.Get(int index) => Properties[index].GetValue(this);

		void IRecordAccessor.Set(int index, object value) => Properties[index].SetValue(this, value);

		/// <summary>
		/// Parameterless constructor left for the serializer, which fills the properties
		/// afterwards.
		/// </summary>
		public ValiantTemplateVoiceMaster()
		{
		}

		/// <summary>
		/// Takes each array as given and keeps the reference; parameter order must match the call
		/// in CreateOverrode, since most arrays share one type and a swap would still compile.
		/// </summary>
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
			// Argument order mirrors the constructor exactly; adding a voice category means adding
			// it to both places in the same position.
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
		/// An empty override string counts as absent, so an override can never blank out the
		/// default name or introduction.
		/// </summary>
		private static string SelectOverrodeString(string defaultString, string overrideString) => string.IsNullOrEmpty(overrideString)
			? defaultString
			: overrideString;

		/// <summary>
		/// Hourly lines are keyed by hour: an override entry for hour 9 replaces every default
		/// entry for hour 9.
		/// </summary>
		private static ValiantHourlyVoice[] CreateOverrodeArray(ValiantHourlyVoice[] defaultSequence, ValiantHourlyVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.Hour == b.Hour);

		/// <summary>
		/// Keyed by level, so an override at level 3 drops all default entries at level 3 and other
		/// levels stay.
		/// </summary>
		private static FriendshipVoiceLevelRangeMaster[] CreateOverrodeArray(FriendshipVoiceLevelRangeMaster[] defaultSequence, FriendshipVoiceLevelRangeMaster[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.Level == b.Level);

		/// <summary>
		/// Keyed by victory flag, so at most the win and the loss lines are replaced independently.
		/// </summary>
		private static AttackCityVoice[] CreateOverrodeArray(AttackCityVoice[] defaultSequence, AttackCityVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.IsVictory == b.IsVictory);

		/// <summary>
		/// Keyed by effect type.
		/// </summary>
		private static AttackFieldBossVoice[] CreateOverrodeArray(AttackFieldBossVoice[] defaultSequence, AttackFieldBossVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.EffectType == b.EffectType);

		/// <summary>
		/// Keyed by consumable id, so lines for items not mentioned in the override remain.
		/// </summary>
		private static ItemUseVoice[] CreateOverrodeArray(ItemUseVoice[] defaultSequence, ItemUseVoice[] overrideSequence) =>
			CreateOverrodeArray(defaultSequence, overrideSequence, (a, b) => a.ConsumableMasterId == b.ConsumableMasterId);

		/// <summary>
		/// Merge rule: default entries that match any override entry by the key are dropped, then
		/// all override entries are appended after the survivors. Example: default hours {0,9,12},
		/// override {9} gives {0,12,9}. An empty, non-null override array keeps the whole default;
		/// a null side returns the other array itself, not a copy.
		/// </summary>
		private static T[] CreateOverrodeArray<T>(T[] defaultSequence, T[] overrideSequence, System.Func<T, T, bool> isDuplicate)
		{
			// Checked before the default so that both null yields null.
			if (overrideSequence == null) return defaultSequence;
			else if (defaultSequence == null) return overrideSequence;
			else return defaultSequence
					.EmptyIfNull()
					.Where(x => !overrideSequence.Any(xx => isDuplicate(x, xx)))
					.Concat(overrideSequence)
					.ToArray();
		}

		/// <summary>
		/// Inherited from the default unless the override gives a non-empty value.
		/// </summary>
		[ClientSerialize]
		public string CvName { get; set; }
		/// <summary>
		/// 凛々ボイス・時報
		/// </summary>
		[ClientSerialize]
		public ValiantHourlyVoice[] Hourly { get; set; }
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
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] Summoned { get; set; }
		[ClientSerialize]
		public string Introduction { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] RankingEventGoodRecord { get; set; }
		[ClientSerialize]
		public FriendshipVoiceLevelRangeMaster[] RankingEventExcellentRecord { get; set; }
	}
}
