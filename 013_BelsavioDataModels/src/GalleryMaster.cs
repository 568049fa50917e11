/*
 * Abstract base of the gallery master records, discriminated by GalleryMasterType. It carries four
 * shared fields: id, number, hint and an optional hide flag. New maps a discriminator to an empty
 * subclass instance. The static constructor registers the base as a merged type listing four
 * subclass types. Subclasses repeat indexes 0–3 in their own registrations. The only repository
 * held is MasterRepository, which subclasses reach through the protected property.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using WelneLio;

namespace Belsavio.DataModels
{
	public abstract class GalleryMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		public virtual GalleryMasterType Discriminator { get { return default(GalleryMasterType); } }

		public int Id { get; set; }
		/// <summary>
		/// This property named Number hides the serialization Number type inside the class, so the
		/// numeric accessors below spell that type out in full.
		/// </summary>
		public int Number { get; set; }
		public string Hint { get; set; }
		/// <summary>
		/// Nullable, so "not set" stays distinct from false when read or written.
		/// </summary>
		public bool? HideIfNotAquired { get; set; }

		public GalleryMaster()
		{
		}

		public GalleryMaster(int id, int number, string hint, bool? hideIfNotAquired)
		{
			Id = id;
			Number = number;
			Hint = hint;
			HideIfNotAquired = hideIfNotAquired;
		}

		#region プロパティ

		protected MasterRepository MasterRepository { get { return _masters; } }

		#endregion

		#region ゲッター

		/// <summary>
		/// An unrecognised discriminator falls back to a FieldBoss master rather than failing.
		/// </summary>
		public static GalleryMaster New(GalleryMasterType disc)
		{
			switch(disc)
			{
			case GalleryMasterType.FieldBoss:
				return new GalleryMasterFieldBoss();
			case GalleryMasterType.Equipment:
				return new GalleryMasterEquipment();
			case GalleryMasterType.Enhancer:
				return new GalleryMasterEnhancer();
			case GalleryMasterType.Expedition:
				return new GalleryMasterExpedition();
			default:
				return new GalleryMasterFieldBoss();
			}
		}

		#endregion

		static GalleryMaster()
		{
			IEnumerable<Type> types = new Type[]
			{
				typeof(GalleryMasterFieldBoss),
				typeof(GalleryMasterEquipment),
				typeof(GalleryMasterEnhancer),
				typeof(GalleryMasterExpedition),
			};
			TypeRepository.Register(typeof(GalleryMaster), new MergedBaseTypeInfo(typeof(GalleryMaster), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "number", 1, true),
				new RecordFieldInfo(typeof(string), "hint", 2, false),
				new RecordFieldInfo(typeof(bool?), "hide_if_not_aquired", 3, true),
			}, -947543379, types, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0: return Id;
			case 1: return Number;
			case 2: return Hint;
			case 3: return HideIfNotAquired;
			default: return null;
			}
		}

		/// <summary>
		/// Indexes 0, 1 and 3 are the ones registered as numeric; index 2, the hint string, returns
		/// default.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			case 0: return (GeneratedCommon.Serialization.Number)Id;
			case 1: return (GeneratedCommon.Serialization.Number)Number;
			case 3: return (GeneratedCommon.Serialization.Number)HideIfNotAquired;
			default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0: Id = (int)value; break;
			case 1: Number = (int)value; break;
			case 2: Hint = (string)value; break;
			// Null is allowed and clears the flag; any other non-bool value throws
			// InvalidCastException.
			case 3: HideIfNotAquired = (bool?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			case 0: Id = (int)value; break;
			case 1: Number = (int)value; break;
			case 3: HideIfNotAquired = (bool?)value; break;
			}
		}

		#region IIdentifiable

		/// <summary>
		/// Identity is derived from Id, unlike gallery items, which use MasterId.
		/// </summary>
		Identity IIdentifiable.Id
		{
			get { return Id.ToIdentity(); }
		}

		#endregion

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
}
