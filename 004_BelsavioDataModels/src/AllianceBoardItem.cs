/*
 * Holds one board entry (id, subject, body, an author outline, last update time and an importance
 * flag) as a record that the GeneratedCommon reflection layer reads and writes by field index. The
 * static constructor registers six field descriptors with TypeRepository, and IRecordAccessor.Get
 * and Set map the same indices 0–5 onto the properties, so the two lists must stay in step. Each
 * SetRepository implementation stores its repository and hands it on to the nested User.
 * IIdentifiable exposes Id as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary><para>アライアンスボードアイテム</para><para>{プログラム以外で編集しない}</para></summary>
	public class AllianceBoardItem : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, IIdentifiable {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public int Id { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public UserOutline User {
			get;
			set;
		}
		public System.DateTimeOffset LastUpdatedDate { get; set; }
		public bool IsImportant { get; set; }
		#region Constructors
		public AllianceBoardItem() {
		}
		/// <summary>
		/// Stores the result of user.DeepClone() rather than the reference passed in; a null user
		/// leaves User null.
		/// </summary>
		public AllianceBoardItem(int id, string subject, string body, UserOutline user, System.DateTimeOffset lastUpdatedDate, bool isImportant) {
			this.Id = id;
			this.Subject = subject;
			this.Body = body;
			if (user != null)
				this.User = user.DeepClone();
			this.LastUpdatedDate = lastUpdatedDate;
			this.IsImportant = isImportant;
		}
		/// <summary>
		/// Copy constructor: it reuses the full constructor, so the copy's User also comes from
		/// DeepClone.
		/// </summary>
		public AllianceBoardItem(AllianceBoardItem x) :
			this(x.Id, x.Subject, x.Body, x.User, x.LastUpdatedDate, x.IsImportant) {
		}
		#endregion
		#region IRecordAccessor
		/// <summary>
		/// Runs once, before the type is first used; the index given to each field here must match
		/// the case numbers in Get and Set.
		/// </summary>
		static AllianceBoardItem() {
			TypeRepository.Register(typeof(AllianceBoardItem),
				new ComplexTypeInfo(typeof(AllianceBoardItem), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(string), "subject", 1),
					new RecordFieldInfo(typeof(string), "body", 2),
					new RecordFieldInfo(typeof(UserOutline), "user", 3),
					new RecordFieldInfo(typeof(System.DateTimeOffset), "last_updated_date", 4),
					new RecordFieldInfo(typeof(bool), "is_important", 5),
				}, 355939986, New));
		}
		static AllianceBoardItem New() { return new AllianceBoardItem(); }
		/// <summary>
		/// Value-typed fields come back boxed, and any index outside 0–5 yields null.
		/// </summary>
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.Id;
				case 1: return this.Subject;
				case 2: return this.Body;
				case 3: return this.User;
				case 4: return this.LastUpdatedDate;
				case 5: return this.IsImportant;
				default: return null;
			}
		}
		/// <summary>
		/// A wrong value type throws InvalidCastException, and null at index 0, 4 or 5 throws
		/// NullReferenceException when it is unboxed; other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.Id = (int)value; break;
				case 1: this.Subject = (string)value; break;
				case 2: this.Body = (string)value; break;
				case 3: this.User = (UserOutline)value; break;
				case 4: this.LastUpdatedDate = (System.DateTimeOffset)value; break;
				case 5: this.IsImportant = (bool)value; break;
			}
		}
		#endregion
		#region IDependent
		/// <summary>
		/// Only the User present at the time of this call receives the repository, so assign User
		/// before calling it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			this._masters = repository;
			if (this.User != null)
				this.User.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			this._inventories = repository;
			if (this.User != null)
				this.User.SetRepository(repository);
		}
		#endregion
		Identity IIdentifiable.Id {
			get {
				return (Identity)this.Id;
			}
		}
	}
}
