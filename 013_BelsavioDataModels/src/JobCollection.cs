/*
 * Models a resource-collection job at one map position and works out how much has been collected
 * so far by scaling Quantity by the share of time passed between StartDate and the job's end date.
 * The static constructor registers the thirteen record fields with TypeRepository, and the
 * index-based Get/Set and GetNumber/SetNumber accessors read and write those same fields by index.
 * The two SetRepository methods store the injected repositories and pass them on to nested
 * objects. The SyncRepository one must run before GetCollectedResource or GetRemainderResource,
 * because both read the current server time from it.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	///     採取
	/// </summary>
	public class JobCollection : Job, IOperationalJob,IBattleJob,IExpiration,IJobSoldier,IIdentifiable,IRecordAccessor,IRecordNumberAccessor,IDependent<SyncRepository>,IDependent<MasterRepository>
	{
		public JobCollection()
		{
		}

		/// <summary>
		/// Assigns each field in the same order as the registered record indexes 0 to 12.
		/// </summary>
		public JobCollection(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate,
			JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, UserOutline userOutline,
			PositionIndex position, ParameterIndexedValue startResource, long quantity, ValiantInfo valiantInfo, Soldier[] soldiers)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			UserOutline = userOutline;
			Position = position;
			StartResource = startResource;
			Quantity = quantity;
			ValiantInfo = valiantInfo;
			Soldiers = soldiers;
		}

		static JobCollection()
		{
			// Each field's index must match its case in all four accessor switches. The fields
			// flagged true (0, 4, 5, 8, 10) are exactly the ones GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(JobCollection), new MergedChildTypeInfo(typeof(JobCollection), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new RecordFieldInfo(typeof(UserOutline), "user_outline", 7, false),
				new RecordFieldInfo(typeof(PositionIndex), "position", 8, true),
				new RecordFieldInfo(typeof(ParameterIndexedValue), "start_resource", 9, false),
				new RecordFieldInfo(typeof(long), "quantity", 10, true),
				new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 11, false),
				new RecordFieldInfo(typeof(Soldier[]), "soldiers", 12, false),
			}, -746994353, () => new JobCollection(), 2, null));
		}

		/// <summary>
		/// Alias of Position: for a collection job the collection site is also its destination.
		/// </summary>
		public PositionIndex Destination => Position;

		PositionVector IOperationalJob.GetPosition() => this.Position.AsVector();

		public ValiantInfo GetValiant() => this.ValiantInfo;

		/// <summary>
		///     採取位置
		/// </summary>
		public PositionIndex Position { get; set; }

		/// <summary>
		///     充足時の初期リソース
		/// </summary>
		public ParameterIndexedValue StartResource { get; set; }

		/// <summary>
		/// 採取リソース数
		/// </summary>
		public long Quantity { get; set; }


		public ValiantInfo ValiantInfo { get; set; }


		public Soldier[] Soldiers { get; set; }

		/// <summary>
		/// Subtracts the amount collected so far from the starting amount. For example, with
		/// StartResource 1000 and Quantity 400 at a progress of 0.5, 200 is collected and 800
		/// remains.
		/// </summary>
		public long GetRemainderResource()
		{
			return StartResource.Value - GetCollectedResource();
		}

		/// <summary>
		///     採取済み
		/// </summary>
		public int GetCollectedResource()
		{
			// _inventories is set only by the SyncRepository SetRepository, so that call must come
			// first.
			var now = _inventories.Time.CurrentServerTime;
			// OriginalFinishDate, when present, replaces FinishDate as the end of the span. For
			// example, Quantity 400 at a progress of 0.25 gives 100, and the int cast truncates
			// any fraction.
			return (int)(Quantity * MyMath.Normalize(now, StartDate, OriginalFinishDate ?? FinishDate));
		}

		/// <summary>
		/// Resource left once the full Quantity has been collected; for example, 1000 minus 400
		/// gives 600.
		/// </summary>
		public long EndResource => StartResource.Value - Quantity;


		IUser IBattleJob.User => this.UserOutline;


		public OperationType OperationType => OperationType.OnCollection;


		IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;


		public override JobType Discriminator => JobType.Collection;


		public UserOutline UserOutline { get; set; }

		/// <summary>
		/// Returns the boxed field for a registered index, or null for any other index.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 1: return StartDate;
				case 2: return FinishDate;
				case 3: return OriginalFinishDate;
				case 4: return CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 6: return HelpInfo;
				case 7: return UserOutline;
				case 8: return Position;
				case 9: return StartResource;
				case 10: return Quantity;
				case 11: return ValiantInfo;
				case 12: return Soldiers;
				default: return null;
			}
		}

		/// <summary>
		/// Handles only the indexes flagged true at registration and returns default(Number) for
		/// the rest. The nullable enum and PositionIndex go through int conversions.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)OriginalId;
				case 4: return (Number)(int?)CancelTypeInternal;
				case 5: return (Number)CanHelpRequest;
				case 8: return (Number)(int)Position;
				case 10: return (Number)Quantity;
			}
			return default(Number);
		}

		/// <summary>
		/// Casts the boxed value to the field's exact type, so a value boxed as a different type
		/// throws InvalidCastException. Unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: OriginalId = (int)value; break;
				case 1: StartDate = (DateTimeOffset)value; break;
				case 2: FinishDate = (DateTimeOffset)value; break;
				case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
				case 4: CancelTypeInternal = (JobCancelType?)value; break;
				case 5: CanHelpRequest = (bool?)value; break;
				case 6: HelpInfo = (AllianceHelpInfo)value; break;
				case 7: UserOutline = (UserOutline)value; break;
				case 8: Position = (PositionIndex)value; break;
				case 9: StartResource = (ParameterIndexedValue)value; break;
				case 10: Quantity = (long)value; break;
				case 11: ValiantInfo = (ValiantInfo)value; break;
				case 12: Soldiers = (Soldier[])value; break;
			}
		}

		/// <summary>
		/// Mirrors GetNumber's index set and conversions in reverse.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: OriginalId = (int)value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = (bool?)value; break;
				case 8: Position = (PositionIndex)(int)value; break;
				case 10: Quantity = (long)value; break;
			}
		}

		/// <summary>
		/// Stores the repository for time lookups, then forwards it only to nested members that are
		/// non-null.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
		}

		/// <summary>
		/// Unlike the sync injection, this also reaches ValiantInfo.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
			if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
		}
	}
}
