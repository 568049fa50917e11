/*
 * Represents one alliance board post: its ID, subject, body, poster outline, last update time and
 * importance flag. The static constructor registers the six fields with TypeRepository. The
 * serializer reads and writes them by index through the explicit accessors, and only the ID and
 * the flag are also on the numeric path. The type also exposes its ID as an Identity and takes a
 * SyncRepository and a MasterRepository through IDependent, storing each and passing it on to the
 * poster outline.
 */
using System;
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
	///掲示板
	///</summary>
	public class AllianceBoardItem : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		///<summary>作成者 を格納するフィールド</summary>
		protected SyncRepository _inventories;
		///<summary>マスターデータ を格納するフィールド</summary>
		protected MasterRepository _masters;
		///<summary>
		///掲示板IDを取得または設定
		///</summary>
		public int Id { get; set; }
		///<summary>
		///件名を取得または設定
		///</summary>
		public string Subject { get; set; }
		///<summary>
		///内容を取得または設定
		///</summary>
		public string Body { get; set; }
		///<summary>
		///投稿者情報を取得または設定
		///</summary>
		public UserOutline User { get; set; }
		///<summary>
		///最終更新日時を取得または設定
		///</summary>
		public DateTimeOffset LastUpdatedDate { get; set; }
		///<summary>
		///重要度フラグを取得または設定
		///</summary>
		public bool IsImportant { get; set; }

		///<summary>掲示板 を初期化する</summary>
		public AllianceBoardItem()
		{
		}

		///<summary>掲示板 を初期化する</summary>
		///<param name="id">掲示板ID</param>
		///<param name="subject">件名</param>
		///<param name="body">内容</param>
		///<param name="user">ユーザーアウトライン</param>
		///<param name="lastUpdatedDate">最終更新日時</param>
		///<param name="isImportant">重要度フラグ</param>
		public AllianceBoardItem(int id, string subject, string body, UserOutline user, DateTimeOffset lastUpdatedDate, bool isImportant)
		{
			this.Id = id;
			this.Subject = subject;
			this.Body = body;
			this.User = user;
			this.LastUpdatedDate = lastUpdatedDate;
			this.IsImportant = isImportant;
		}

		///<summary>BSON型としてシリアライズ可能な情報を記述する</summary>
		static AllianceBoardItem()
		{
			// Indices 0 to 5 match the cases in Get and Set. Only id and is_important carry true,
			// and those are the two that GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(AllianceBoardItem), new ComplexTypeInfo(typeof(AllianceBoardItem), new[]{new RecordFieldInfo(typeof(int), "id",0,true),new RecordFieldInfo(typeof(string), "subject",1,false),new RecordFieldInfo(typeof(string), "body",2,false),new RecordFieldInfo(typeof(UserOutline), "user",3,false),new RecordFieldInfo(typeof(DateTimeOffset), "last_updated_date",4,false),new RecordFieldInfo(typeof(bool), "is_important",5,true)} , -1615781232, () => new AllianceBoardItem()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return this.Id;
			case 1: return this.Subject;
			case 2: return this.Body;
			case 3: return this.User;
			// The DateTimeOffset is returned boxed and has no numeric form here.
			case 4: return this.LastUpdatedDate;
			case 5: return this.IsImportant;
			default: return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return this.Id;
			// Uses an implicit conversion from bool to Number defined by Serialization.Number;
			// indices 1 to 4 fall to default(Number).
			case 5: return this.IsImportant;
			default: return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value;
			break;
			case 1: this.Subject = (string)value;
			break;
			case 2: this.Body = (string)value;
			break;
			case 3: this.User = (UserOutline)value;
			break;
			// Unboxing to DateTimeOffset throws NullReferenceException on null and
			// InvalidCastException on a boxed DateTime.
			case 4: this.LastUpdatedDate = (DateTimeOffset)value;
			break;
			case 5: this.IsImportant = (bool)value;
			break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch(index)
			{
			case 0: this.Id = (int)value;
			break;
			case 5: this.IsImportant = (bool)value;
			break;
			}
		}

		///<summary>掲示板ID を取得する。</summary>
		Identity IIdentifiable.Id => this.Id.ToIdentity();

		///<summary>作成者 に関する参照を解決する準備をする</summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The repository is stored and then passed to User only if one is set at this moment.
			// A User assigned later does not receive it unless SetRepository is called again.
			_inventories = repository;
			if (this.User != null)
				this.User.SetRepository(repository);
		}

		///<summary>マスターデータ を取得する。</summary>
		MasterRepository MasterRepository => _masters;

		///<summary>マスターデータ に関する参照を解決する準備をする</summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Does the same for master data as the SyncRepository overload, with the same null
			// check on User.
			_masters = repository;
			if (this.User != null)
				this.User.SetRepository(repository);
		}
	}
}
