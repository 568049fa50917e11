/*
 * Player case of the FieldDetailFieldBossTimeAttackInfo union, pairing the inherited BeginTime
 * with a UserOutline. It is registered with merge key 2, begin_time at index 0 and user at index
 * 1. Its number accessors are empty, just like the Alliance case. Both SetRepository
 * implementations store the repository and then pass it down to User, so the nested outline can
 * resolve references too.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailFieldBossTimeAttackInfoPlayer : FieldDetailFieldBossTimeAttackInfo, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		public override FieldDetailFieldBossTimeAttackInfoType Discriminator
		{
			get
			{
				return FieldDetailFieldBossTimeAttackInfoType.Player;
			}
		}

		public UserOutline User {
			get;
			set;
		}

		public FieldDetailFieldBossTimeAttackInfoPlayer()
		{
		}

		public FieldDetailFieldBossTimeAttackInfoPlayer(
			DateTimeOffset beginTime,
			UserOutline user)
		{
			BeginTime = beginTime;
			User = user;
		}

		static FieldDetailFieldBossTimeAttackInfoPlayer()
		{
			Type recordType = typeof(FieldDetailFieldBossTimeAttackInfoPlayer);
			int? mergeKey = 2;
			TypeRepository.Register(recordType, new MergedChildTypeInfo(typeof(FieldDetailFieldBossTimeAttackInfoPlayer), new[]{new RecordFieldInfo(typeof(DateTimeOffset), "begin_time", 0, false),new RecordFieldInfo(typeof(UserOutline), "user", 1, false)}, -674850166, () => new FieldDetailFieldBossTimeAttackInfoPlayer(), mergeKey, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return BeginTime;
			case 1:
				return User;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				BeginTime = (DateTimeOffset)(value);
				break;
			case 1:
				User = (UserOutline)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// User may still be unset, for example after the parameterless constructor, so
			// forwarding is skipped when it is null.
			if (User != null)
			{
				((object)User).SetRepository(repository);
			}
		}

		/// <summary>
		/// If User is assigned after this call, it does not get the repository until SetRepository
		/// runs again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (User != null)
			{
				((object)User).SetRepository(repository);
			}
		}
	}
}
