/*
 * Holds one ability tree record: an id, a name, an image id, an optional required world age id and
 * an array of node records. The static constructor registers the five fields with TypeRepository,
 * and Get and Set read and write them by the same ordinals 0–4. GetNumber and SetNumber cover only
 * the numeric ordinals 0, 2 and 3. SetRepository must run before WorldAgeMaster is read, because
 * that property resolves the optional world age id through the stored MasterRepository; the same
 * call hands the repository down to the nodes.
 */
#pragma warning disable 612, 618

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	#region AbilityTreeMaster
	/// <summary>
	/// データレコード クラスです。
	/// </summary>
	public class AbilityTreeMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		#region Constructor
		/// <summary>
		/// 既定のコンストラクタです。
		/// </summary>
		public AbilityTreeMaster() { }

		/// <summary>
		/// すべてのフィールドを設定するコンストラクタです。
		/// </summary>
		public AbilityTreeMaster(int id, string name, int imageId, int? requiredWorldAgeMasterId, AbilityNodeMaster[] nodes)
		{
			Id = id;
			Name = name;
			ImageId = imageId;
			RequiredWorldAgeMasterId = requiredWorldAgeMasterId;
			Nodes = nodes;
		}
		#endregion

		#region Data member
		int _Id;
		string _Name;
		int _ImageId;
		int? _RequiredWorldAgeMasterId;
		AbilityNodeMaster[] _Nodes;
		#endregion

		#region Data contract
		/// <summary>
		/// id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int Id
		{
			get { return this._Id; }
			set { this._Id = value; }
		}

		/// <summary>
		/// name の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		/// <summary>
		/// image_id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int ImageId
		{
			get { return this._ImageId; }
			set { this._ImageId = value; }
		}

		/// <summary>
		/// required_world_age_master_id の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public int? RequiredWorldAgeMasterId
		{
			get { return this._RequiredWorldAgeMasterId; }
			set { this._RequiredWorldAgeMasterId = value; }
		}

		/// <summary>
		/// nodes の値を取得または設定します。
		/// </summary>
		/// <value>
		/// {0:data_contract}
		/// </value>
		public AbilityNodeMaster[] Nodes
		{
			get { return this._Nodes; }
			set { this._Nodes = value; }
		}
		#endregion

		#region Serialize
		/// <summary>
		///  型情報を格納します。
		/// </summary>
		static AbilityTreeMaster()
		{
			// Ordinals here must match the switch cases below. The boolean is true for exactly
			// ordinals 0, 2 and 3, the same set that GetNumber and SetNumber handle, so a new
			// numeric field needs entries in all four places.
			TypeRepository.Register(
				typeof(AbilityTreeMaster),
				new ComplexTypeInfo(
					typeof(AbilityTreeMaster),
					new [] {
						new RecordFieldInfo(typeof(int), "id", 0, true),
						new RecordFieldInfo(typeof(string), "name", 1, false),
						new RecordFieldInfo(typeof(int), "image_id", 2, true),
						new RecordFieldInfo(typeof(int?), "required_world_age_master_id", 3, true),
						new RecordFieldInfo(typeof(AbilityNodeMaster[]), "nodes", 4, false),
					},
					-703583425,
					() => new AbilityTreeMaster(),
					null)
			);
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		object IRecordAccessor.Get(int index)
		{
			// Any ordinal outside 0–4 falls through to return null, so a caller cannot tell an
			// unknown ordinal from a null Name or Nodes.
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.Name;
				case 2: return this.ImageId;
				case 3: return this.RequiredWorldAgeMasterId;
				case 4: return this.Nodes;
			}
			return null;
		}

		/// <summary>
		/// プロパティの値です。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <returns></returns>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)this.Id;
				case 2: return (Number)this.ImageId;
				// Converts the nullable id to Number; what a null id becomes is left to Number's
				// explicit conversion.
				case 3: return (Number)this.RequiredWorldAgeMasterId;
			}
			return default(Number);
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing needs the exact type, so a boxed long or a null for ordinal 0 or 2
				// throws, while ordinal 3 accepts null because it unboxes to int?. Unknown
				// ordinals are ignored silently.
				case 0: this.Id = (int)value; break;
				case 1: this.Name = (string)value; break;
				case 2: this.ImageId = (int)value; break;
				case 3: this.RequiredWorldAgeMasterId = (int?)value; break;
				case 4: this.Nodes = (AbilityNodeMaster[])value; break;
			}
		}

		/// <summary>
		/// プロパティに値を設定します。
		/// </summary>
		/// <param name="index">プロパティの序数</param>
		/// <param name="value">プロパティに設定する値</param>
		/// <returns></returns>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 2: this.ImageId = (int)value; break;
				case 3: this.RequiredWorldAgeMasterId = (int?)value; break;
			}
		}
		#endregion

		#region Identifiable
		Identity IIdentifiable.Id
		{
			// This is an explicit implementation, so the int Id stays the public member while
			// IIdentifiable callers get it wrapped as an Identity.
			get { return this.Id.ToIdentity(); }
		}
		#endregion

		#region Master

		#endregion

		#region Dependent
		protected MasterRepository _masters;

		MasterRepository MasterRepository { get { return this._masters; } }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Nodes present at this moment receive the same repository; an array assigned to Nodes
			// afterwards does not, unless this is called again.
			this._masters = repository;

			if (Nodes != null) Nodes.SetRepository(repository);
		}
		#endregion

		#region World Age Masters
		/// <summary>
		/// Required world age master を取得します。
		/// </summary>
		/// <returns></returns>
		public WorldAgeMaster WorldAgeMaster
		{
			get
			{
				// Reads _masters, which stays null until SetRepository runs. The nullable id is
				// passed through as is, so a null requirement is left to GetWorldAge.
				return this.MasterRepository.GetWorldAge(this.RequiredWorldAgeMasterId);
			}
		}
		#endregion

		#region Extension

		#endregion
	}
	#endregion
}
#pragma warning restore 612, 618
