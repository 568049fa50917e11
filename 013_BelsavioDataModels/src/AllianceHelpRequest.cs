/*
 * Pairs the outline of the requesting user with the Job the help is asked for. Both fields are
 * objects, so they move through the object accessors only, and the numeric accessors handle no
 * index. SyncRepository and MasterRepository arrive through IDependent; each is stored in a field
 * and forwarded to whichever of the two members is non-null at that moment.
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
	///ヘルプリクエスト
	///</summary>
	public class AllianceHelpRequest : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		///<summary>作成者 を格納するフィールド</summary>
		protected SyncRepository _inventories;
		///<summary>マスターデータ を格納するフィールド</summary>
		protected MasterRepository _masters;
		///<summary>
		///ユーザーアウトラインを取得または設定
		///</summary>
		public UserOutline UserOutline { get; set; }
		///<summary>
		///ジョブ情報を取得または設定
		///</summary>
		public Job Job { get; set; }

		///<summary>ヘルプリクエスト を初期化する</summary>
		public AllianceHelpRequest()
		{
		}

		///<summary>ヘルプリクエスト を初期化する</summary>
		///<param name="userOutline">ユーザーアウトライン</param>
		///<param name="job">ジョブ情報</param>
		public AllianceHelpRequest(UserOutline userOutline, Job job)
		{
			this.UserOutline = userOutline;
			this.Job = job;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceHelpRequest()
		{
			// Indices 0 and 1 match Get and Set. Both are marked false, consistent with there
			// being no numeric cases.
			TypeRepository.Register(typeof(AllianceHelpRequest), new ComplexTypeInfo(typeof(AllianceHelpRequest), new[]{new RecordFieldInfo(typeof(UserOutline), "user_outline",0,false),new RecordFieldInfo(typeof(Job), "job",1,false)} , -575534047, () => new AllianceHelpRequest()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.UserOutline;
			case 1: return this.Job;
			default: return null;
			}
		}

		/// <summary>
		/// Every index yields default(Number).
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
			// A value of another type throws InvalidCastException, and null is stored.
			case 0: this.UserOutline = (UserOutline)value;
			break;
			case 1: this.Job = (Job)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			}
		}

		///<summary>作成者 に関する参照を解決する準備をする</summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Each member is checked separately, so a request with only a Job still passes the
			// repository to it. Members set after this call are not updated.
			_inventories = repository;
			if (this.UserOutline != null)
				this.UserOutline.SetRepository(repository);
			if (this.Job != null)
				this.Job.SetRepository(repository);
		}

		///<summary>マスターデータ を取得する。</summary>
		MasterRepository MasterRepository => _masters;

		///<summary>マスターデータ に関する参照を解決する準備をする</summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Does the same forwarding as the SyncRepository overload, for master data.
			_masters = repository;
			if (this.UserOutline != null)
				this.UserOutline.SetRepository(repository);
			if (this.Job != null)
				this.Job.SetRepository(repository);
		}
	}
}
