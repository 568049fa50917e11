/*
 * Holds one participant in a rally battle as a serializable record: its battle type, id, start and
 * finish times, user outline, valiant info and soldiers. ToJob rebuilds a Job from it.
 * Serialization uses the field table registered in the static constructor. The index-based Get/Set
 * and GetNumber/SetNumber accessors must use the same indices as that table. The two SetRepository
 * methods store the repositories and pass them to nested objects. ToJob then hands both stored
 * repositories to the job it builds, so they should be set before ToJob runs.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
	public class BattleAttendee : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// Picks the job kind from Type, and picks the cancel type from isPromoters and from
		/// whether UserOutline.Id equals userId. Every branch reads ralyAttackInfo.Id, so a null
		/// ralyAttackInfo throws NullReferenceException. Any type other than the three rally types
		/// throws InvalidOperationException.
		/// </summary>
		public Job ToJob(bool isPromoters, int userId, RallyAttackInfo ralyAttackInfo)
		{
			Job job = null;
			bool isOwnJob = UserOutline.Id == userId;

			switch (Type)
			{
				case BattleType.RallyMarshal:
					// A promoter gets a null cancel type. Otherwise the owner gets RequiredItem
					// and any other user gets Impossible. Example: isPromoters false and
					// UserOutline.Id 42 with userId 42 gives RequiredItem; with userId 7 it gives
					// Impossible.
					var job1CancelType = isPromoters ? (JobCancelType?)null : isOwnJob ? JobCancelType.RequiredItem : JobCancelType.Impossible;
					var promoter = ralyAttackInfo.Promoter.User;
					job = new JobMarch(OriginalId, StartDate, FinishDate, default(DateTimeOffset?), job1CancelType, default(bool?), default(AllianceHelpInfo), PositionIndex.Invalid, PositionIndex.Invalid, UserOutline, ValiantInfo, Soldiers, 0, MarchType.RallyMarshal, default(ParameterIndexedValue[]), default(JobMarchSummary), new FieldDestinationInfoUser(promoter.Name, promoter.AllianceSummary), default(MarchArrivalResult), default(Soldier[]), ralyAttackInfo.Id, false);
					break;
				case BattleType.RallyPreparation:
					// Here both promoters and the owner get a null cancel type; only a
					// non-promoter viewing another user's job gets Impossible.
					var job2CancelType = isPromoters ? (JobCancelType?)null : (isOwnJob ? (JobCancelType?)null : JobCancelType.Impossible);
					job = new JobRallyPreparation(OriginalId, StartDate, FinishDate, default(DateTimeOffset?), job2CancelType, default(bool?), default(AllianceHelpInfo), ralyAttackInfo.Id, UserOutline, ValiantInfo, Soldiers);
					break;

				case BattleType.RallyAttack:
					// Only a promoter viewing their own job gets RequiredItem; every other
					// combination gives Impossible.
					var job3CancelType = isPromoters && isOwnJob ? JobCancelType.RequiredItem : JobCancelType.Impossible;
					// Stays null when the destination is neither Empire nor CrystalCastle, and the
					// march is then built with a null destination.
					FieldDestinationInfo destInfo = null;
					if (ralyAttackInfo.Destination.Discriminator == FieldDetailType.Empire)
					{
						var destinateUser = ralyAttackInfo.Destination.User;
						destInfo = new FieldDestinationInfoUser(destinateUser.Name, destinateUser.AllianceSummary);
					}
					else if (ralyAttackInfo.Destination.Discriminator == FieldDetailType.CrystalCastle)
					{
						// The crystal castle's name and alliance summary are also read from
						// Destination.User.
						var crystalCastleInfo = ralyAttackInfo.Destination.User;
						destInfo = new FieldDestinationInfoCrystalCastle(crystalCastleInfo.Name, crystalCastleInfo.AllianceSummary);
					}
					job = new JobMarch(OriginalId, StartDate, FinishDate, default(DateTimeOffset?), job3CancelType, default(bool?), default(AllianceHelpInfo), PositionIndex.Invalid, PositionIndex.Invalid, UserOutline, ValiantInfo, Soldiers, 0, MarchType.RallyAttack, default(ParameterIndexedValue[]), default(JobMarchSummary), destInfo, default(MarchArrivalResult), default(Soldier[]), ralyAttackInfo.Id, false);
					break;
				default:
					throw new InvalidOperationException();
			}
			// Passes whatever repositories the SetRepository methods last stored; both are null if
			// those methods were never called.
			job.With(_inventories).With(_masters);
			return job;
		}

		public BattleType Type { get; set; }

		public int OriginalId { get; set; }

		public DateTimeOffset StartDate { get; set; }

		public DateTimeOffset FinishDate { get; set; }

		public UserOutline UserOutline { get; set; }

		public ValiantInfo ValiantInfo { get; set; }

		public Soldier[] Soldiers { get; set; }

		public BattleAttendee()
		{
		}

		public BattleAttendee(BattleType type, int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, UserOutline userOutline, ValiantInfo valiantInfo, Soldier[] soldiers)
		{
			Type = type;
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			UserOutline = userOutline;
			ValiantInfo = valiantInfo;
			Soldiers = soldiers;
		}

		static BattleAttendee()
		{
			// Index numbers here are the ones Get and Set switch on. The two fields flagged true,
			// type and id, are exactly the ones GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(BattleAttendee), new ComplexTypeInfo(
				typeof(BattleAttendee),
				new[]
				{
					new RecordFieldInfo(typeof(BattleType), "type", 0, true),
					new RecordFieldInfo(typeof(int), "id", 1, true),
					new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 2, false),
					new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 3, false),
					new RecordFieldInfo(typeof(UserOutline), "user_outline", 4, false),
					new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 5, false),
					new RecordFieldInfo(typeof(Soldier[]), "soldiers", 6, false),
				},
				-1150037482,
				() => new BattleAttendee(),
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Type;
				case 1: return OriginalId;
				case 2: return StartDate;
				case 3: return FinishDate;
				case 4: return UserOutline;
				case 5: return ValiantInfo;
				case 6: return Soldiers;
				default: return null;
			}
		}

		/// <summary>
		/// Only indices 0 and 1 have numeric forms; Type goes through its int value. Any other
		/// index yields default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)(int)Type;
				case 1: return (Number)OriginalId;
			}
			return default(Number);
		}

		/// <summary>
		/// An unknown index is ignored. A value of the wrong type throws on the cast, and null
		/// throws for the value-type fields at indices 0 to 3.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Type = (BattleType)value; break;
				case 1: OriginalId = (int)value; break;
				case 2: StartDate = (DateTimeOffset)value; break;
				case 3: FinishDate = (DateTimeOffset)value; break;
				case 4: UserOutline = (UserOutline)value; break;
				case 5: ValiantInfo = (ValiantInfo)value; break;
				case 6: Soldiers = (Soldier[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Type = (BattleType)(int)value; break;
				case 1: OriginalId = (int)value; break;
			}
		}

		/// <summary>
		/// Identity is derived from OriginalId, the field serialized as "id".
		/// </summary>
		Identity IIdentifiable.Id => OriginalId.ToIdentity();

		/// <summary>
		/// Only UserOutline and Soldiers receive the sync repository; ValiantInfo gets only the
		/// master repository. Nested objects assigned after this call are not updated.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (UserOutline != null) UserOutline.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
		}

		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (UserOutline != null) UserOutline.SetRepository(repository);
			if (ValiantInfo != null) ValiantInfo.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
		}
	}
}
