/*
 * Holds one day's login-bonus payout: a reward plan, an optional VIP point amount, a character
 * image and name, and arrays of drama messages for today and tomorrow. FirstDrama and LastDrama
 * pick the two ends of the message sequence formed by today's messages followed by tomorrow's. The
 * static constructor registers six serialized fields with TypeRepository, and the four explicit
 * accessor methods read and write those same fields by the index each was registered under.
 * SetRepository stores the repository and passes it on to the reward plan.
 */
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ログインボーナスの日次報酬情報。
	/// </summary>
	[GeneratedCommon.Serialization.GeneratedCommonSerialization]
	public class DailyReward : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>
		/// 今日のメッセージか明日のメッセージの最初を取得する。
		/// </summary>
		public DramaMessage FirstDrama
		{
			get
			{
				// Returns the first element of today's messages followed by tomorrow's: today's
				// first message when today has any, otherwise tomorrow's first. For example, today
				// [a, b] and tomorrow [c] give a, and today null with tomorrow [c] gives c.
				if (this.TodayMessages != null && this.TodayMessages.Length > 0) return this.TodayMessages[0];
				if (this.TomorrowMessages != null && this.TomorrowMessages.Length > 0) return this.TomorrowMessages[0];
				// Both arrays are null or empty.
				return null;
			}
		}

		/// <summary>
		/// 今日のメッセージか明日のメッセージの最後を取得する。
		/// </summary>
		public DramaMessage LastDrama
		{
			get
			{
				// Works like FirstDrama from the other end, so tomorrow's last message wins over
				// today's. Today [a, b] and tomorrow [c, d] give d, while an empty tomorrow gives
				// b.
				if (this.TomorrowMessages != null && this.TomorrowMessages.Length > 0) return this.TomorrowMessages[this.TomorrowMessages.Length - 1];
				if (this.TodayMessages != null && this.TodayMessages.Length > 0) return this.TodayMessages[this.TodayMessages.Length - 1];
				return null;
			}
		}

		/// <summary>
		/// Vipポイント。
		/// </summary>
		public long VipPoint { get { return this.VipPointInternal ?? 0; } }
		#region simple プロパティ

		/// <summary>
		/// ログインボーナスからもらえる報酬を取得または設定します。
		/// </summary>
		public RewardPlan Reward { get; set; }

		/// <summary>
		/// Vipポイント（Internal)を取得または設定します。
		/// </summary>
		internal long? VipPointInternal { get; set; }

		/// <summary>
		///ログインボーナスのキャラクター画像IDを取得または設定します。
		/// </summary>
		public int CharacterImageId { get; set; }

		/// <summary>
		/// ログインボーナスのキャラクター名を取得または設定します。
		/// </summary>
		public string CharacterName { get; set; }

		/// <summary>
		/// ログインボーナスの今日のメッセージを取得または設定します。
		/// </summary>
		public DramaMessage[] TodayMessages { get; set; }

		/// <summary>
		/// ログインボーナスの翌日のメッセージを取得または設定します。
		/// </summary>
		public DramaMessage[] TomorrowMessages { get; set; }
		#endregion

		/// <summary>
		/// The registered factory builds instances through this constructor, so every property
		/// starts at its default until the accessors fill it: null references, 0 for the image ID
		/// and null VIP points, which VipPoint reads as 0.
		/// </summary>
		public DailyReward() { /* empty for requres default constructor for generated cs file. */ }
		/// <summary>
		/// 新規なインスタンスを作成します。
		/// </summary>
		/// <param name="reward">ログインボーナスからもらえる報酬。</param>
		/// <param name="vipPointInternal">ログインボーナスで獲得できるvipポイント</param>
		/// <param name="characterImageId">ログインボーナスのキャラクター画像ID。</param>
		/// <param name="characterName">ログインボーナスのキャラクター名。</param>
		/// <param name="todayMessages">ログインボーナスの今日のメッセージ。</param>
		/// <param name="tomorrowMessages">ログインボーナスの翌日のメッセージ。</param>
		public DailyReward(RewardPlan reward, long? vipPointInternal, int characterImageId, string characterName, DramaMessage[] todayMessages, DramaMessage[] tomorrowMessages)
		{
			this.Reward = reward;
			this.VipPointInternal = vipPointInternal;
			this.CharacterImageId = characterImageId;
			this.CharacterName = characterName;
			this.TodayMessages = todayMessages;
			this.TomorrowMessages = tomorrowMessages;
		}

		#region シリアライゼーション用の定義
		static DailyReward()
		{
			// Each serializeIndex is the key the accessor switches below use, and isNumber marks
			// the two fields (VIP points and image ID) that also pass through GetNumber and
			// SetNumber. Adding or reordering a field means changing this list and all four
			// switches together. The name vip_point belongs to VipPointInternal, not VipPoint.
			GeneratedCommon.Reflection.TypeRepository.Register(
				type: typeof(DailyReward),
				info: new GeneratedCommon.Reflection.ComplexTypeInfo(
					type: typeof(DailyReward),
					fields: new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.RewardPlan), fieldName: "reward", serializeIndex: 0, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(long?), fieldName: "vip_point", serializeIndex: 1, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "character_image_id", serializeIndex: 2, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(string), fieldName: "character_name", serializeIndex: 3, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.DramaMessage[]), fieldName: "today_messages", serializeIndex: 4, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.DramaMessage[]), fieldName: "tomorrow_messages", serializeIndex: 5, isNumber: false),
					},
					generationId: -608577376,
					factory: () => new Belsavio.DataModels.DailyReward(),
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Reward;
				case 1: return this.VipPointInternal;
				case 2: return this.CharacterImageId;
				case 3: return this.CharacterName;
				case 4: return this.TodayMessages;
				case 5: return this.TomorrowMessages;
			}
			// Indexes outside 0 to 5 give null rather than an error.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 1: return (GeneratedCommon.Serialization.Number)this.VipPointInternal;
				case 2: return (GeneratedCommon.Serialization.Number)this.CharacterImageId;
			}
			// Only the two fields registered with isNumber true are handled here; every other
			// index gives the default Number.
			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// Each cast must match the type registered for its index; a boxed value of another
			// type, such as a long for index 2, makes the cast throw InvalidCastException.
			switch (index)
			{
				case 0: this.Reward = (Belsavio.DataModels.RewardPlan)value; break;
				case 1: this.VipPointInternal = (long?)value; break;
				case 2: this.CharacterImageId = (int)value; break;
				case 3: this.CharacterName = (string)value; break;
				case 4: this.TodayMessages = (Belsavio.DataModels.DramaMessage[])value; break;
				case 5: this.TomorrowMessages = (Belsavio.DataModels.DramaMessage[])value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 1: this.VipPointInternal = (long?)value; break;
				case 2: this.CharacterImageId = (int)value; break;
			}
		}
		#endregion
		#region ユーザが編集しうるコード
		private MasterRepository MasterRepository { get { return _masters; } }

		protected MasterRepository _masters;
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Only the reward plan receives the repository, and it is skipped when null; the
			// message arrays are left alone.
			if (this.Reward != null) this.Reward.SetRepository(repository);
		}
		#endregion
	}
}
