/*
 * Prisoner taken from an NPC user, stored as one record field at index 0. Level and User read from
 * the NPC user. ValiantInfo is built from the NPC user on first access and cached in a private
 * field. The class re-implements only the master-repository dependency and passes it down to the
 * NPC user. Sync-repository injection falls through to the base class.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// NPC の捕虜。
	/// </summary>
	public class CapturedValiantNpc : CapturedValiant, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Cache for the valiant info built from the NPC user; it is not a record field.
		/// </summary>
		private ValiantInfo _valiantInfo;

		public override bool IsDummy { get { return false; } }

		public override int Level { get { return NpcUserInternal.ValiantLevel; } }

		public override IUser User { get { return NpcUserInternal; } }

		/// <summary>
		/// Created once, on first read. Replacing NpcUserInternal afterwards does not rebuild it.
		/// </summary>
		public override ValiantInfo ValiantInfo { get { return _valiantInfo ?? (_valiantInfo = NpcUserInternal.CreateValiantInfo()); } }

		public override CapturedValiantType Discriminator { get { return CapturedValiantType.Npc; } }

		#region Record

		internal NpcUser NpcUserInternal { get; set; }

		public CapturedValiantNpc()
		{
		}

		public CapturedValiantNpc(NpcUser npcUserInternal)
		{
			NpcUserInternal = npcUserInternal;
		}

		static CapturedValiantNpc()
		{
			// The single field at index 0 matches the Get and Set checks below.
			TypeRepository.Register(typeof(CapturedValiantNpc), new MergedChildTypeInfo(typeof(CapturedValiantNpc), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(NpcUser), "npc_user", 0, false),
			}, -718357926, () => new CapturedValiantNpc(), 3, null));
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0)
				return NpcUserInternal;
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index == 0)
				NpcUserInternal = (NpcUser)value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		#endregion // Record


		#region IDependent

		/// <summary>
		/// Forwarded to the NPC user only when one is set. Otherwise only this object's field is
		/// updated.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (NpcUserInternal != null)
				NpcUserInternal.SetRepository(repository);
		}

		#endregion // IDependent
	}
}
