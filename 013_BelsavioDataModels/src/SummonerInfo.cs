/*
 * Describes who summoned something: the summoner, their alliance and the end of a protection
 * period. It checks protection against server time and works out the summoner's relationship to
 * the current user. Both checks read through _inventories, so the SyncRepository SetRepository
 * call must come before RemainderProtectionTime, IsProtected or GetRelationship, or the null field
 * throws. None of the three fields is numeric, so GetNumber and SetNumber have only their default
 * cases.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SummonerInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		/// <summary>
		/// Dereferences _inventories, so it fails until the sync repository has been supplied.
		/// </summary>
		private SyncTime Time => _inventories.Time;
		public TimeSpan RemainderProtectionTime
		{
			get
			{
				var span = ProtectionEndDate - Time.CurrentServerTime;
				// A protection end already passed gives zero, never a negative span.
				return span.Ticks > 0 ? span : TimeSpan.Zero;
			}
		}
		/// <summary>
		/// True while any positive protection time remains, since the remainder is clamped to
		/// exactly TimeSpan.Zero once expired.
		/// </summary>
		public bool IsProtected => RemainderProtectionTime != TimeSpan.Zero;

		/// <summary>
		/// Self comes from the summoner's own check; a null Summoner yields a null relationship and
		/// falls through to the alliance test instead of returning Self.
		/// </summary>
		public UserRelationship GetRelationship()
		{
			var currentUser = _inventories.User.Item;
			var relationship = Summoner?.GetRelationship(currentUser);
			if (relationship == UserRelationship.Self) return UserRelationship.Self;
			// HasAlliance is tested first, so currentUser.Alliance is read only when the user has
			// an alliance; a user without one always gets Other unless the summoner is Self.
			var isAllianced = currentUser.HasAlliance && SummonerAlliance?.Id == currentUser.Alliance.Id;
			return isAllianced ? UserRelationship.Allied : UserRelationship.Other;
		}

		public UserOutline Summoner { get; set; }
		public AllianceSummary SummonerAlliance { get; set; }
		public DateTimeOffset ProtectionEndDate { get; set; }

		public SummonerInfo() { }
		public SummonerInfo(UserOutline summoner, AllianceSummary summonerAlliance, DateTimeOffset protectionEndDate)
		{
			Summoner = summoner;
			SummonerAlliance = summonerAlliance;
			ProtectionEndDate = protectionEndDate;
		}


		#region Record Implements

		static SummonerInfo()
		{
			TypeRepository.Register(typeof(SummonerInfo), new ComplexTypeInfo(typeof(SummonerInfo), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(UserOutline), "summoner", 0),
				new RecordFieldInfo(typeof(AllianceSummary), "summoner_alliance", 1),
				new RecordFieldInfo(typeof(DateTimeOffset), "protection_end_date", 2),
			}, -329459641, () => new SummonerInfo()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Summoner;
				case 1: return SummonerAlliance;
				case 2: return ProtectionEndDate;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Summoner = (UserOutline)value; break;
				case 1: SummonerAlliance = (AllianceSummary)value; break;
				case 2: ProtectionEndDate = (DateTimeOffset)value; break;
				default: break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				default: break;
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// Only Summoner receives the repositories; a null Summoner is skipped.
			if (Summoner != null) Summoner.SetRepository(repository);
		}
		private MasterRepository MasterRepository => _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Summoner != null) Summoner.SetRepository(repository);
		}
		#endregion Record Implements
	}
}
