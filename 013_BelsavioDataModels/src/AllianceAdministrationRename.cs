/*
 * Holds a new alliance name and tag as the Rename subtype of AllianceAdministration, registered
 * with TypeRepository when the type is first used. Both fields are strings, so they are read and
 * written by index only through IRecordAccessor, and the numeric accessors handle no index at all.
 */
using GraphTool;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
	///<summary>
	///名称の変更管理情報
	///</summary>
	public class AllianceAdministrationRename : AllianceAdministration, IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///説明を取得
		///</summary>
		public override AllianceAdministrationType Discriminator => AllianceAdministrationType.Rename;
		///<summary>
		///同盟名を取得または設定
		///</summary>
		public string Name { get; set; }
		///<summary>
		///略称を取得または設定
		///</summary>
		public string Tag { get; set; }

		///<summary>同盟管理情報名称の変更 を初期化する</summary>
		public AllianceAdministrationRename()
		{
		}

		///<summary>同盟管理情報名称の変更 を初期化する</summary>
		///<param name="name">同盟名</param>
		///<param name="tag">略称</param>
		public AllianceAdministrationRename(string name, string tag)
		{
			this.Name = name;
			this.Tag = tag;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceAdministrationRename()
		{
			// Index 0 is name and 1 is tag, matching the cases in Get and Set. Both carry false as
			// the last argument, in line with neither having a numeric accessor case.
			TypeRepository.Register(typeof(AllianceAdministrationRename), new MergedChildTypeInfo(typeof(AllianceAdministrationRename), new[]{new RecordFieldInfo(typeof(string ), "name",0,false),new RecordFieldInfo(typeof(string ), "tag",1,false)} , -1879734096, () => new AllianceAdministrationRename(), 4));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Name;
			case 1: return this.Tag;
			default: return null;
			}
		}

		/// <summary>
		/// With no numeric fields, every index returns default(Number).
		/// </summary>
		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// A value that is not a string throws InvalidCastException, and null is stored as
			// null.
			case 0: this.Name = (string)value;
			break;
			case 1: this.Tag = (string)value;
			break;
			}
		}

		/// <summary>
		/// Every call leaves the object unchanged, since neither field is numeric.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			}
		}
	}
}
