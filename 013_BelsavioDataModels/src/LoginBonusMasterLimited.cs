/*
 * Adds the fields of the period-limited kind to the base login-bonus master: an optional banner
 * ID, a period, an array of reward plans, and a character image, name and messages. It reports
 * Limited as its discriminator and registers itself as a merged child of LoginBonusMaster with its
 * own factory and discriminator 3. Its serialized index space repeats the five base fields at 0 to
 * 4 and adds its own at 5 to 10. Because it lists the accessor interfaces again, its switches take
 * the place of the base ones for every index. SetRepository stores the repository in the base
 * field and passes it on to the reward array.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ログインボーナスのマスタ情報（期間限定型）。
	/// </summary>
	/// <seealso cref="WelneLio.Inventories.Identity" />
	/// <seealso cref="Belsavio.DataModels.ILoginBonusFixedRewards" />
	[GeneratedCommon.Serialization.GeneratedCommonSerialization]
	public class LoginBonusMasterLimited : LoginBonusMaster, ILoginBonusFixedRewards, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		public override LoginBonusMasterType Discriminator
		{
			// New in LoginBonusMaster maps this same value back to this class, so the two must
			// change together.
			get { return LoginBonusMasterType.Limited; }
		}

		#region ILoginBonusFixedRewards の実装

		/// <summary>報酬。</summary>
		/// <seealso cref="Belsavio.DataModels.ILoginBonusFixedRewards.Rewards" />
		[GeneratedCommon.Serialization.ComplexType()]
		public RewardPlan[] Rewards { get; set; }
		#endregion

		#region simple プロパティ

		/// <summary>バナーIDを取得または設定します。</summary>
		[GeneratedCommon.Serialization.NumberType]
		public int? BannerId { get; set; }

		/// <summary>Period を取得または設定します。
		/// </summary>
		[GeneratedCommon.Serialization.SerializeField(Name = "period", NeedsNewObject = false, UseNull = false, Value = 0)]
		[GeneratedCommon.Serialization.ComplexType(IsPolymorph = false)]
		public Period Period { get; set; }

		/// <summary>キャラクター画像IDを取得または設定します。</summary>
		[GeneratedCommon.Serialization.NumberType]
		public int CharacterImageId { get; set; }

		/// <summary>キャラクター名を取得または設定します。</summary>
		[GeneratedCommon.Serialization.SerializeFieldAttribute()]
		public string CharacterName { get; set; }

		/// <summary>メッセージを取得または設定します。</summary>
		[GeneratedCommon.Serialization.SerializeField()]
		[GeneratedCommon.Serialization.ArrayConverter(Separator = "", Prefix = "", Suffix = "")]
		public DramaMessage[] Messages { get; set; }

		#endregion simple プロパティ 

		/// <summary>初期状態の新規なインスタンスを作成します。</summary>
		public LoginBonusMasterLimited() { /* empty for requres default constructor for generated cs file. */ }

		/// <summary>新規インスタンスを作成します。</summary>
		/// <param name="id">ID。</param>
		/// <param name="isEnable">有効かどうか。</param>
		/// <param name="order">表示順。</param>
		/// <param name="name">名称。</param>
		/// <param name="imageId">画像ID。</param>
		/// <param name="bannerId">バナーId。</param>
		/// <param name="period">期限。</param>
		/// <param name="rewards">報酬。</param>
		/// <param name="characterImageId">キャラクター画像ID。</param>
		/// <param name="characterName">キャラクター名。</param>
		/// <param name="messages">メッセージ。</param>
		public LoginBonusMasterLimited(
			int id,
			bool isEnable,
			int order,
			string name,
			int imageId,
			int? bannerId,
			Period period,
			RewardPlan[] rewards,
			int characterImageId,
			string characterName,
			DramaMessage[] messages
			)
			: base(id, isEnable, order, name, imageId)
		{
			// The base constructor sets the five base fields first; the remaining values are
			// stored as given, and the arrays are kept by reference, not copied.
			this.BannerId = bannerId;
			this.Period = period;
			this.Rewards = rewards;
			this.CharacterImageId = characterImageId;
			this.CharacterName = characterName;
			this.Messages = messages;
		}
		#region シリアライゼーション用の定義
		static LoginBonusMasterLimited()
		{
			// The first five entries must stay identical to the base registration in name, type
			// and index, because this class's switches serve those indexes too. banner_id is an
			// int? registered as a number, while period, rewards and messages are handled only by
			// Get and Set.
			GeneratedCommon.Reflection.TypeRepository.Register(
				type: typeof(LoginBonusMasterLimited),
				info: new GeneratedCommon.Reflection.MergedChildTypeInfo(
					type: typeof(LoginBonusMasterLimited),
					fields: new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "id", serializeIndex: 0, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(bool), fieldName: "is_enable", serializeIndex: 1, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "order", serializeIndex: 2, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(string), fieldName: "name", serializeIndex: 3, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "image_id", serializeIndex: 4, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int?), fieldName: "banner_id", serializeIndex: 5, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.Period), fieldName: "period", serializeIndex: 6, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.RewardPlan[]), fieldName: "rewards", serializeIndex: 7, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "character_image_id", serializeIndex: 8, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(string), fieldName: "character_name", serializeIndex: 9, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(Belsavio.DataModels.DramaMessage[]), fieldName: "messages", serializeIndex: 10, isNumber: false),
					},
					generationId: -489144601,
					factory: () => new Belsavio.DataModels.LoginBonusMasterLimited(),
					discriminator: unchecked((int)3),
					copy: null
				)
			);
		}

		// NOTE: switch文をコンパイラに強制するため、返り値の宣言は object とすること
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.IsEnable;
				case 2: return this.Order;
				case 3: return this.Name;
				case 4: return this.ImageId;
				case 5: return this.BannerId;
				case 6: return this.Period;
				case 7: return this.Rewards;
				case 8: return this.CharacterImageId;
				case 9: return this.CharacterName;
				case 10: return this.Messages;
			}
			// Indexes below 0 or above 10 give null.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			// Covers the six number fields: the four numeric base fields plus banner_id at 5 and
			// character_image_id at 8. The nullable BannerId is cast as it is.
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)this.Id;
				case 1: return (GeneratedCommon.Serialization.Number)this.IsEnable;
				case 2: return (GeneratedCommon.Serialization.Number)this.Order;
				case 4: return (GeneratedCommon.Serialization.Number)this.ImageId;
				case 5: return (GeneratedCommon.Serialization.Number)this.BannerId;
				case 8: return (GeneratedCommon.Serialization.Number)this.CharacterImageId;
			}
			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.IsEnable = (bool)value; break;
				case 2: this.Order = (int)value; break;
				case 3: this.Name = (string)value; break;
				case 4: this.ImageId = (int)value; break;
				// A boxed int unboxes to int?, a null value leaves BannerId null, and any other
				// type makes the cast throw.
				case 5: this.BannerId = (int?)value; break;
				case 6: this.Period = (Belsavio.DataModels.Period)value; break;
				case 7: this.Rewards = (Belsavio.DataModels.RewardPlan[])value; break;
				case 8: this.CharacterImageId = (int)value; break;
				case 9: this.CharacterName = (string)value; break;
				case 10: this.Messages = (Belsavio.DataModels.DramaMessage[])value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.IsEnable = (bool)value; break;
				case 2: this.Order = (int)value; break;
				case 4: this.ImageId = (int)value; break;
				case 5: this.BannerId = (int?)value; break;
				case 8: this.CharacterImageId = (int)value; break;
			}
		}
		#endregion
		#region マスタからの派生プロパティ
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Only the rewards array receives the repository, passed as a whole; Period and
			// Messages do not. When Rewards is null the call is skipped, but the repository is
			// still kept in _masters.
			if (this.Rewards != null) this.Rewards.SetRepository(repository);
		}
		#endregion
	}
}
