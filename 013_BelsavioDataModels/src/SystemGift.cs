/*
 * A system gift record made of an id, a message, a reward plan and an expiry date. It is
 * serialized through the registered field table and the index accessors. RemainderTime is measured
 * against the server clock of the sync repository. The master repository is forwarded to Reward
 * when set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class SystemGift : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// Becomes negative once the gift has expired. Example: ExpiredDate 12:00 and server time
		/// 11:30 give 30 minutes. It needs the sync repository set first, or it throws
		/// NullReferenceException.
		/// </summary>
		public TimeSpan RemainderTime => ExpiredDate - _inventories.Time.CurrentServerTime;

		public int Id { get; set; }

		public string Message { get; set; }

		public RewardPlan Reward { get; set; }

		public DateTimeOffset ExpiredDate { get; set; }

		public SystemGift()
		{
		}

		public SystemGift(int id, string message, RewardPlan reward, DateTimeOffset expiredDate)
		{
			Id = id;
			Message = message;
			Reward = reward;
			ExpiredDate = expiredDate;
		}

		static SystemGift()
		{
			// Only id is flagged true, matching GetNumber and SetNumber, which handle index 0
			// alone.
			TypeRepository.Register(typeof(SystemGift), new ComplexTypeInfo(
				typeof(SystemGift),
				new[]
				{
					new RecordFieldInfo(typeof(int), "id", 0, true),
					new RecordFieldInfo(typeof(string), "message", 1, false),
					new RecordFieldInfo(typeof(RewardPlan), "reward", 2, false),
					new RecordFieldInfo(typeof(DateTimeOffset), "expired_date", 3, false),
				},
				-1290909184,
				() => new SystemGift(),
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Message;
				case 2: return Reward;
				case 3: return ExpiredDate;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if (index == 0) return (Number)Id;
			return default(Number);
		}

		/// <summary>
		/// An unknown index is ignored; null at index 0 or 3 throws on unboxing.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Message = (string)value; break;
				case 2: Reward = (RewardPlan)value; break;
				case 3: ExpiredDate = (DateTimeOffset)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			// Any index other than 0 is ignored.
			if (index != 0) return;
			Id = (int)value;
		}

		Identity IIdentifiable.Id => Id.ToIdentity();

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		private MasterRepository MasterRepository => _masters;

		/// <summary>
		/// Reward gets the repository only if it is non-null at this moment; a Reward assigned
		/// later is not updated.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Reward != null) Reward.SetRepository(repository);
		}
	}
}
