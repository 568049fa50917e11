/*
 * Describes one alliance master record: an int ID and its array of AllianceLevelMaster entries.
 * The static constructor registers both fields with TypeRepository. The ID is reachable as a
 * number and as an object, while the array passes only through the object accessors. The ID is
 * also exposed as an Identity, and a MasterRepository can be attached through IDependent.
 */
using GraphTool;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	///<summary>
	///同盟マスタ
	///</summary>
	public class AllianceMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		///<summary>マスターデータ を格納するフィールド</summary>
		protected MasterRepository _masters;
		///<summary>
		///同盟マスタIDを取得または設定
		///</summary>
		public int Id { get; set; }
		///<summary>
		///同盟レベルマスタ情報を取得または設定
		///</summary>
		public AllianceLevelMaster[] LevelMasters { get; set; }

		///<summary>同盟マスタ を初期化する</summary>
		public AllianceMaster()
		{
		}

		///<summary>同盟マスタ を初期化する</summary>
		///<param name="id">ID</param>
		///<param name="levelMasters">同盟レベルマスタ情報</param>
		public AllianceMaster(int id, AllianceLevelMaster[] levelMasters)
		{
			this.Id = id;
			this.LevelMasters = levelMasters;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceMaster()
		{
			// id is index 0 and marked true, while level_masters is index 1 and marked false, so
			// only index 0 appears in the numeric accessors.
			TypeRepository.Register(typeof(AllianceMaster), new ComplexTypeInfo(typeof(AllianceMaster), new[]{new RecordFieldInfo(typeof(int), "id",0,true),new RecordFieldInfo(typeof(AllianceLevelMaster[]), "level_masters",1,false)} , -1103699932, () => new AllianceMaster()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Id;
			case 1: return this.LevelMasters;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.Id;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value;
			break;
			// The array reference is stored as given, so later changes to the caller's array show
			// through LevelMasters. A non-array value throws InvalidCastException.
			case 1: this.LevelMasters = (AllianceLevelMaster[])value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value;
			break;
			}
		}

		///<summary>同盟マスタID を取得する。</summary>
		Identity IIdentifiable.Id => this.Id.ToIdentity();

		///<summary>マスターデータ を取得する。</summary>
		MasterRepository MasterRepository => _masters;

		///<summary>マスターデータ に関する参照を解決する準備をする</summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Only the repository field is set; nothing is passed on to the level entries here.
			_masters = repository;
		}
	}
}
