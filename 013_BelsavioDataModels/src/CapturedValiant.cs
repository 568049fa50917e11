/*
 * Base for the three kinds of captured valiant: real player, dummy and NPC. New picks the concrete
 * subclass from a CapturedValiantType. The static constructor registers this base with the type
 * repository and lists the three children, so records can be built as the right subtype. The base
 * holds the sync and master repositories, which are injected through IDependent, and subclasses
 * read them. Its own record accessors expose no fields, because all stored data lives in the
 * subclasses.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 捕虜。
	/// </summary>
	public abstract class CapturedValiant : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		#region Repository

		protected SyncRepository _inventories;

		protected MasterRepository _masters;

		#endregion // Repository

		public abstract bool IsDummy { get; }

		public abstract int Level { get; }

		public abstract IUser User { get; }

		public abstract ValiantInfo ValiantInfo { get; }


		#region IDependent

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		protected MasterRepository MasterRepository { get { return _masters; } }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		#endregion // IDependent

		/// <summary>
		/// Subclasses override this with their own kind; the base returns the enum default.
		/// </summary>
		public virtual CapturedValiantType Discriminator { get { return default(CapturedValiantType); } }

		/// <summary>
		/// Dummy and Npc map to their classes; every other value, including Actual and unknown
		/// values, creates a CapturedValiantActual.
		/// </summary>
		public static CapturedValiant New(CapturedValiantType disc)
		{
			switch (disc)
			{
				default:
					return new CapturedValiantActual();
				case CapturedValiantType.Dummy:
					return new CapturedValiantDummy();
				case CapturedValiantType.Npc:
					return new CapturedValiantNpc();
			}
		}

		#region Record

		protected CapturedValiant()
		{
		}

		static CapturedValiant()
		{
			var children = new Type[] { typeof(CapturedValiantActual), typeof(CapturedValiantDummy), typeof(CapturedValiantNpc) };
			// The base has no record fields of its own, so it registers an empty field list.
			TypeRepository.Register(typeof(CapturedValiant), new MergedBaseTypeInfo(typeof(CapturedValiant), new RecordFieldInfo[0], -1108452343, children, null));
		}

		/// <summary>
		/// The base has no fields, so every index reads as null or a default Number, and writes are
		/// ignored.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}

		#endregion // Record
	}
}
