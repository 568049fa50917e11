/*
 * Carries the new icon ID as the UpdateAllianceIcon subtype of AllianceAdministration. Its one int
 * field is registered with TypeRepository when the type is first used. The explicit accessors
 * expose that field at index 0 both as a boxed object and as a Serialization.Number.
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
	///アイコン画像の変更管理情報
	///</summary>
	public class AllianceAdministrationUpdateAllianceIcon : AllianceAdministration, IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///説明を取得
		///</summary>
		public override AllianceAdministrationType Discriminator => AllianceAdministrationType.UpdateAllianceIcon;
		///<summary>
		///アイコンIDを取得または設定
		///</summary>
		public int IconId { get; set; }

		///<summary>同盟管理情報アイコン画像の変更 を初期化する</summary>
		public AllianceAdministrationUpdateAllianceIcon()
		{
		}

		///<summary>同盟管理情報アイコン画像の変更 を初期化する</summary>
		///<param name="iconId">アイコンID</param>
		public AllianceAdministrationUpdateAllianceIcon(int iconId)
		{
			this.IconId = iconId;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceAdministrationUpdateAllianceIcon()
		{
			// icon_id is index 0 and marked true, matching the single case in each accessor below.
			TypeRepository.Register(typeof(AllianceAdministrationUpdateAllianceIcon), new MergedChildTypeInfo(typeof(AllianceAdministrationUpdateAllianceIcon), new[]{new RecordFieldInfo(typeof(int), "icon_id",0,true)} , -1224800464, () => new AllianceAdministrationUpdateAllianceIcon(), 32));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			// Returns the ID boxed; an unknown index yields null.
			case 0: return this.IconId;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			// The int goes through an implicit conversion to Number; other indices give
			// default(Number).
			case 0: return this.IconId;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// Needs a boxed int: null throws NullReferenceException and any other boxed type
			// throws InvalidCastException.
			case 0: this.IconId = (int)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			// Any index but 0 is ignored, leaving IconId unchanged.
			case 0: this.IconId = (int)value;
			break;
			}
		}
	}
}
