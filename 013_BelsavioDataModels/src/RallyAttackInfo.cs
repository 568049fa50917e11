/*
 * Describes one rally attack: promoter, destination, three timestamps and an optional soldier
 * capacity. It has two phases. While FinishDate is null it is marshaling, from PromotionDate to
 * StartDate; once FinishDate is set, the attack runs from StartDate to FinishDate.
 * GetRemainingTime and GetProgress choose their interval from the current phase. IsPromoters needs
 * the SyncRepository injected, and injection is passed on to Promoter and Destination only if they
 * are already set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class RallyAttackInfo : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		#region Model
		public bool IsPromoters
		{
			get
			{
				// Needs an injected SyncRepository with a loaded User.
				return Promoter.Owner.Id == _inventories.User.Item.Id;
			}
		}

		// 編成中か?
		public bool IsMarshaling
		{
			get
			{
				return !FinishDate.HasValue;
			}
		}
		
		public TimeSpan GetRemainingTime(DateTimeOffset currentServerTime)
		{
			// For example, while marshaling with StartDate 12:00 and a server time of 11:58, this
			// gives two minutes.
			var remainingTime = IsMarshaling
										? StartDate - currentServerTime
										: FinishDate.Value - currentServerTime;
			// Once the target time has passed, the negative span is clamped to zero.
			if(remainingTime.Ticks < 0) return TimeSpan.Zero;
			return remainingTime;
		}

		// 0.0f ～ 1.0f
		public float GetProgress(DateTimeOffset currentServerTime)
		{
			// Marshaling measures from PromotionDate to StartDate; after that, from StartDate to
			// FinishDate.
			var begin = IsMarshaling ? PromotionDate : StartDate;
			var end = IsMarshaling ? StartDate : FinishDate.Value;
			return MyMath.Normalize(currentServerTime, begin, end);
		}
		#endregion

		#region Protocol
		public int Id { get; set; }
		public FieldDetailEmpire Promoter { get; set; }
		public FieldDetail Destination { get; set; }
		public DateTimeOffset PromotionDate { get; set; }
		public DateTimeOffset StartDate { get; set; }
		public DateTimeOffset? FinishDate { get; set; }
		public int? SoldierCapacity { get; set; }

		public RallyAttackInfo() { }
		public RallyAttackInfo(int id, FieldDetailEmpire promoter, FieldDetail destination, DateTimeOffset promotionDate, DateTimeOffset startDate, DateTimeOffset? finishDate, int? soldierCapacity)
		{
			Id = id;
			Promoter = promoter;
			Destination = destination;
			PromotionDate = promotionDate;
			StartDate = startDate;
			FinishDate = finishDate;
			SoldierCapacity = soldierCapacity;
		}
		#endregion

		#region Record
		static RallyAttackInfo()
		{
			// Only id and soldier_capacity are flagged true, matching the two cases GetNumber and
			// SetNumber handle.
			TypeRepository.Register(typeof(RallyAttackInfo), new ComplexTypeInfo(typeof(RallyAttackInfo), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(FieldDetailEmpire), "promoter", 1, false),
				new RecordFieldInfo(typeof(FieldDetail), "destination", 2, false),
				new RecordFieldInfo(typeof(DateTimeOffset), "promotion_date", 3, false),
				new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 4, false),
				new RecordFieldInfo(typeof(DateTimeOffset?), "finish_date", 5, false),
				new RecordFieldInfo(typeof(int?), "soldier_capacity", 6, true),
			}, 783156787, () => new RallyAttackInfo(), (Func<object, IRecordAccessor>)null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Id;
				case 1: return Promoter;
				case 2: return Destination;
				case 3: return PromotionDate;
				case 4: return StartDate;
				// Boxed as a nullable, so it is null while the attack is still marshaling.
				case 5: return FinishDate;
				case 6: return SoldierCapacity;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0: return (Number)Id;
				case 6: return (Number)SoldierCapacity;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: Id = (int)value; break;
				case 1: Promoter = (FieldDetailEmpire)value; break;
				case 2: Destination = (FieldDetail)value; break;
				case 3: PromotionDate = (DateTimeOffset)value; break;
				case 4: StartDate = (DateTimeOffset)value; break;
				case 5: FinishDate = (DateTimeOffset?)value; break;
				case 6: SoldierCapacity = (int?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0: Id = (int)value; break;
				case 6: SoldierCapacity = (int?)value; break;
			}
		}

		Identity IIdentifiable.Id => Id.ToIdentity();
		#endregion

		#region Dependency
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// Forwarding happens only at injection time, so a Promoter or Destination assigned
			// later does not receive this repository.
			if(Promoter != null) DependentExtensions.SetRepository(Promoter, repository);
			if(Destination != null) DependentExtensions.SetRepository(Destination, repository);
		}

		private MasterRepository MasterRepository => _masters;

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(Promoter != null) DependentExtensions.SetRepository(Promoter, repository);
			if(Destination != null) DependentExtensions.SetRepository(Destination, repository);
		}
		#endregion
	}
}
