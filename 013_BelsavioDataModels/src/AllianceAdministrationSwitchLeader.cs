/*
 * Carries the user ID of the new leader as the SwitchLeader subtype of AllianceAdministration. The
 * static constructor registers its single int field with TypeRepository. The explicit accessors
 * let the serializer reach that field at index 0 either as a boxed object or as a
 * Serialization.Number.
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
	///盟主変更管理情報
	///</summary>
	public class AllianceAdministrationSwitchLeader : AllianceAdministration, IRecordAccessor, IRecordNumberAccessor
	{
		///<summary>
		///説明を取得
		///</summary>
		public override AllianceAdministrationType Discriminator => AllianceAdministrationType.SwitchLeader;
		///<summary>
		///ユーザーIDを取得または設定
		///</summary>
		public int UserId { get; set; }

		///<summary>同盟管理情報盟主変更 を初期化する</summary>
		public AllianceAdministrationSwitchLeader()
		{
		}

		///<summary>同盟管理情報盟主変更 を初期化する</summary>
		///<param name="userId">ユーザーID</param>
		public AllianceAdministrationSwitchLeader(int userId)
		{
			this.UserId = userId;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceAdministrationSwitchLeader()
		{
			// user_id is index 0 and marked true, the same index the numeric accessors handle.
			TypeRepository.Register(typeof(AllianceAdministrationSwitchLeader), new MergedChildTypeInfo(typeof(AllianceAdministrationSwitchLeader), new[]{new RecordFieldInfo(typeof(int), "user_id",0,true)} , -976651058, () => new AllianceAdministrationSwitchLeader(), 1024));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			// Returns a boxed int; any other index gives null rather than throwing.
			case 0: return this.UserId;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.UserId;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			// Unboxing requires a boxed int. Null throws NullReferenceException and a boxed long
			// throws InvalidCastException.
			case 0: this.UserId = (int)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			// Relies on an explicit conversion from Number to int defined by Serialization.Number;
			// other indices are ignored.
			case 0: this.UserId = (int)value;
			break;
			}
		}
	}
}
