/*
 * Pairs a user outline with a Job as a two-field record registered with TypeRepository. The value
 * and copy constructors store the DeepClone results of non-null arguments, while
 * IRecordAccessor.Set stores whatever reference it is given. Each SetRepository overload keeps the
 * repository in its own field and forwards it to whichever of UserOutline and Job is non-null at
 * that moment.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels {
	///<summary>
	///<para>アライアンスヘルプ依頼</para>
	///<para>{プログラム以外で編集しない}</para>
	///</summary>
	public class AllianceHelpRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository> {
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		///<summary>
		///<para>発注ユーザの簡易プロフィール</para>
		///</summary>
		public UserOutline UserOutline {
			get;
			set;
		}
		///<summary>
		///<para>成果物</para>
		///<para>発注者が目指している成果物（ジョブ）情報</para>
		///</summary>
		public Job Job {
			get;
			set;
		}
		#region Constructors
		public AllianceHelpRequest() {
		}
		/// <summary>
		/// Either argument may be null, which leaves the matching property null.
		/// </summary>
		public AllianceHelpRequest(UserOutline userOutline, Job job) {
			if (userOutline != null)
				this.UserOutline = userOutline.DeepClone();
			if (job != null)
				this.Job = job.DeepClone();
		}
		public AllianceHelpRequest(AllianceHelpRequest x) :
			this(x.UserOutline, x.Job) {
		}
		#endregion
		#region IRecordAccessor
		static AllianceHelpRequest() {
			TypeRepository.Register(typeof(AllianceHelpRequest),
				new ComplexTypeInfo(typeof(AllianceHelpRequest), new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(UserOutline), "user_outline", 0),
					new RecordFieldInfo(typeof(Job), "job", 1),
				}, 870013810, New));
		}
		static AllianceHelpRequest New() { return new AllianceHelpRequest(); }
		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.UserOutline;
				case 1: return this.Job;
				default: return null;
			}
		}
		/// <summary>
		/// Unlike the constructors, this stores the given object itself; null is accepted because
		/// both fields are reference types, and a wrong type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.UserOutline = (UserOutline)value; break;
				case 1: this.Job = (Job)value; break;
			}
		}
		#endregion
		#region IDependent
		/// <summary>
		/// Forwarding happens only here, so a UserOutline or Job assigned later does not get this
		/// repository unless this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			this._masters = repository;
			if (this.UserOutline != null)
				this.UserOutline.SetRepository(repository);
			if (this.Job != null)
				this.Job.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			this._inventories = repository;
			if (this.UserOutline != null)
				this.UserOutline.SetRepository(repository);
			if (this.Job != null)
				this.Job.SetRepository(repository);
		}
		#endregion
	}
}
