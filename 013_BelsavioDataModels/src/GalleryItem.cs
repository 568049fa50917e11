/*
 * Abstract base of a family of gallery item records, discriminated by GalleryItemType and keyed by
 * a master id. New builds an empty subclass instance for a discriminator. The static constructor
 * registers the base as a merged type listing the four subclass types. Each subclass registers its
 * own field list, again starting with master_id at index 0. Repositories arrive through the
 * IDependent SetRepository calls; GalleryMaster needs the MasterRepository one to have run first.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using WelneLio;

namespace Belsavio.DataModels
{
	public abstract class GalleryItem : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;

		/// <summary>
		/// The base returns the enum default; each subclass overrides this with its own value.
		/// </summary>
		public virtual GalleryItemType Discriminator { get { return default(GalleryItemType); } }

		public int MasterId { get; set; }

		public GalleryItem()
		{
		}

		public GalleryItem(int masterId)
		{
			MasterId = masterId;
		}

		#region ゲッター

		/// <summary>
		/// Any unrecognised discriminator falls through to a FieldBoss instance instead of
		/// throwing.
		/// </summary>
		public static GalleryItem New(GalleryItemType disc)
		{
			switch(disc)
			{
			case GalleryItemType.FieldBoss:
				return new GalleryItemFieldBoss();
			case GalleryItemType.Equipment:
				return new GalleryItemEquipment();
			case GalleryItemType.Enhancer:
				return new GalleryItemEnhancer();
			case GalleryItemType.Expedition:
				return new GalleryItemExpedition();
			default:
				return new GalleryItemFieldBoss();
			}
		}

		#endregion

		static GalleryItem()
		{
			IEnumerable<Type> types = new Type[]
			{
				typeof(GalleryItemFieldBoss),
				typeof(GalleryItemEquipment),
				typeof(GalleryItemEnhancer),
				typeof(GalleryItemExpedition),
			};
			TypeRepository.Register(typeof(GalleryItem), new MergedBaseTypeInfo(typeof(GalleryItem), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0, true),
			}, 1307875974, types, null));
		}

		object IRecordAccessor.Get(int index)
		{
			if(index == 0)
				return MasterId;
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if(index == 0)
				return (Number)MasterId;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if(index != 0)
				return;
			MasterId = (int)value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if(index != 0)
				return;
			MasterId = (int)value;
		}

		#region IIdentifiable

		/// <summary>
		/// Identity comes from MasterId alone, so two items with the same master id share an
		/// identity.
		/// </summary>
		Identity IIdentifiable.Id
		{
			get { return MasterId.ToIdentity(); }
		}

		#endregion

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		#region プロパティ

		protected MasterRepository MasterRepository { get { return _masters; } }

		#endregion

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Looks the master up on every access; before SetRepository for MasterRepository has run,
		/// _masters is null and this throws NullReferenceException.
		/// </summary>
		public GalleryMaster GalleryMaster { get { return MasterRepository.GetGallery(MasterId); } }
	}

	/// <summary>
	/// Re-implementing the interfaces here makes interface calls on this type reach these methods
	/// rather than the base ones, which only know index 0.
	/// </summary>
	public class GalleryItemFieldBoss : GalleryItem, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override GalleryItemType Discriminator { get { return GalleryItemType.FieldBoss; } }

		public FieldBossAchievement[] Achievements { get; set; }

		public GalleryItemFieldBoss()
		{
		}

		public GalleryItemFieldBoss(int masterId, FieldBossAchievement[] achievements)
		{
			MasterId = masterId;
			Achievements = achievements;
		}

		static GalleryItemFieldBoss()
		{
			TypeRepository.Register(typeof(GalleryItemFieldBoss), new MergedChildTypeInfo(typeof(GalleryItemFieldBoss), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0, true),
				new RecordFieldInfo(typeof(FieldBossAchievement[]), "achievements", 1, false),
			}, 532407271, () => new GalleryItemFieldBoss(), 1, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return MasterId;
			case 1: return Achievements;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			if(index == 0)
				return (Number)MasterId;
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: MasterId = (int)value; break;
			case 1: Achievements = (FieldBossAchievement[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			if(index != 0)
				return;
			MasterId = (int)value;
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Passes the repository on to the achievements present now; an array assigned after
			// this call does not receive it.
			if(Achievements != null)
				Achievements.SetRepository(repository);
		}
	}
}
