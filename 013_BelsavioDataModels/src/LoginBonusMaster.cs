/*
 * Defines the fields shared by every login-bonus master record (ID, enabled flag, order, name,
 * image ID) and the means to build and serialize its seven concrete kinds. New maps a
 * LoginBonusMasterType value to a fresh instance of the matching subclass. The static constructor
 * registers this type as a merged base that lists the same seven classes as children. The index
 * accessors read and write the five base fields under their registered indexes; subclasses list
 * the accessor interfaces again and supply their own switches that cover these indexes plus their
 * own. SetRepository only stores the repository for subclasses to use.
 */
using System;

using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ログインボーナスのマスタ情報。
	/// </summary>
	/// <seealso cref="WelneLio.Inventories.Identity" />
	[GeneratedCommon.Serialization.GeneratedCommonSerialization]
	public abstract class LoginBonusMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>データ種類判別・Discriminator を取得します。
		/// </summary>
		public virtual LoginBonusMasterType Discriminator { get { return default(LoginBonusMasterType); } }
		#region simple プロパティ

		/// <summary>ID を取得または設定します。
		/// </summary>
		[GeneratedCommon.Serialization.SerializeFieldAttribute()]
		[GeneratedCommon.Serialization.Key()]
		public int Id { get; set; }

		/// <summary>Order を取得または設定します。
		/// </summary>
		[GeneratedCommon.Serialization.SerializeFieldAttribute()]
		public int Order { get; set; }

		/// <summary>Name を取得または設定します。
		/// </summary>
		[GeneratedCommon.Serialization.SerializeFieldAttribute()]
		public string Name { get; set; }

		/// <summary>ImageId を取得または設定します。
		/// </summary>
		[GeneratedCommon.Serialization.SerializeFieldAttribute()]
		public int ImageId { get; set; }

		/// <summary>IsEnable を取得または設定します。
		/// </summary>


		[GeneratedCommon.Serialization.SerializeField(UseNull = false)]
		public bool IsEnable { get; set; }

		#endregion simple プロパティ 

		/// <summary>
		/// Properties stay at their defaults until the accessors set them: IsEnable false, numbers
		/// 0, Name null.
		/// </summary>
		public LoginBonusMaster() { /* empty for requres default constructor for generated cs file. */ }
		/// <summary>
		/// 新規インスタンスを作成します。
		/// </summary>
		/// <param name="id">ID。</param>
		/// <param name="isEnable">有効かどうか。</param>
		/// <param name="order">表示順。</param>
		/// <param name="name">名称。</param>
		/// <param name="imageId">画像ID。</param>
		public LoginBonusMaster(int id, bool isEnable, int order, string name, int imageId)
		{
			// The parameter order, with isEnable second, follows the serialized index order (id 0,
			// is_enable 1, order 2, name 3, image_id 4) rather than the order in which the
			// properties are declared.
			this.Id = id;
			this.IsEnable = isEnable;
			this.Order = order;
			this.Name = name;
			this.ImageId = imageId;
		}
		/// <summary>指定された判別値に対応するクラスのインスタンスを作成します。<see cref="LoginBonusMaster"/></summary>
		public static LoginBonusMaster New(LoginBonusMasterType disc)
		{
			// Each listed kind gets its own subclass. Any value not listed falls back to a
			// first-time daily master instead of failing, so an unknown type is read as that kind.
			switch (disc)
			{
				case LoginBonusMasterType.FirstTimeDaily: return new Belsavio.DataModels.LoginBonusMasterFirstTimeDaily();
				case LoginBonusMasterType.NormalDaily: return new Belsavio.DataModels.LoginBonusMasterNormalDaily();
				case LoginBonusMasterType.Limited: return new Belsavio.DataModels.LoginBonusMasterLimited();
				case LoginBonusMasterType.OnlyOnceLimited: return new Belsavio.DataModels.LoginBonusMasterOnlyOnceLimited();
				case LoginBonusMasterType.OnlyOnceAfterLastAccess: return new Belsavio.DataModels.LoginBonusMasterOnlyOnceAfterLastAccess();
				case LoginBonusMasterType.Collaboration: return new Belsavio.DataModels.LoginBonusMasterCollaboration();
				case LoginBonusMasterType.StampsLimited: return new Belsavio.DataModels.LoginBonusMasterStampsLimited();
				default: return new Belsavio.DataModels.LoginBonusMasterFirstTimeDaily();
			}
		}
		#region シリアライゼーション用の定義
		static LoginBonusMaster()
		{
			// Unlike the child registrations, this one passes no factory, since the class is
			// abstract. The childTypes list names the same seven classes that New can return, and
			// each child repeats these five fields at the same indexes.
			GeneratedCommon.Reflection.TypeRepository.Register(
				type: typeof(LoginBonusMaster),
				info: new GeneratedCommon.Reflection.MergedBaseTypeInfo(
					type: typeof(LoginBonusMaster),
					fields: new GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "id", serializeIndex: 0, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(bool), fieldName: "is_enable", serializeIndex: 1, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "order", serializeIndex: 2, isNumber: true),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(string), fieldName: "name", serializeIndex: 3, isNumber: false),
						new GeneratedCommon.Reflection.RecordFieldInfo(type: typeof(int), fieldName: "image_id", serializeIndex: 4, isNumber: true),
					},
					generationId: 1182396642,
					childTypes: new Type[]
					{
						typeof(LoginBonusMasterFirstTimeDaily),
						typeof(LoginBonusMasterNormalDaily),
						typeof(LoginBonusMasterLimited),
						typeof(LoginBonusMasterOnlyOnceLimited),
						typeof(LoginBonusMasterOnlyOnceAfterLastAccess),
						typeof(LoginBonusMasterCollaboration),
						typeof(LoginBonusMasterStampsLimited),
					},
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
			}
			// Unknown indexes give null.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			// Index 3 is skipped because name is registered with isNumber false. is_enable is a
			// bool but is still registered as a number field, so it is converted through Number.
			switch (index)
			{
				case 0: return (GeneratedCommon.Serialization.Number)this.Id;
				case 1: return (GeneratedCommon.Serialization.Number)this.IsEnable;
				case 2: return (GeneratedCommon.Serialization.Number)this.Order;
				case 4: return (GeneratedCommon.Serialization.Number)this.ImageId;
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
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				// Converts the Number back to bool, the reverse of the cast that GetNumber uses
				// for index 1.
				case 1: this.IsEnable = (bool)value; break;
				case 2: this.Order = (int)value; break;
				case 4: this.ImageId = (int)value; break;
			}
		}
		#endregion
		#region WelneLio.Inventories.IIdentifiable の実装
		/// <summary>
		/// The interface ID is derived from the integer Id through ToIdentity on every read, so
		/// changing Id changes the identity.
		/// </summary>
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return this.Id.ToIdentity(); } }
		#endregion
		#region ユーザが編集しうるコード
		protected MasterRepository MasterRepository { get { return _masters; } }

		protected MasterRepository _masters;
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Subclasses that list IDependent again replace this method and must store the
			// repository in _masters themselves, as the limited variant does.
			_masters = repository;
		}
		#endregion
	}
}
