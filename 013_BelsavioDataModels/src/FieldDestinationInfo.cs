/*
 * Abstract base of a tagged union of field destination records, with four concrete subtypes picked
 * by a FieldDestinationInfoType value. New maps a tag to a fresh, empty instance of the matching
 * subtype. The static constructor registers the base with TypeRepository as a merged base type
 * that has no fields of its own and lists those four subtypes. The base keeps the sync and master
 * repositories that the IDependent setters supply, so subtypes can reach them.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public abstract class FieldDestinationInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Holds the SyncRepository given through IDependent; subtypes that reimplement the setter
		/// also assign this field.
		/// </summary>
		protected SyncRepository _inventories;

		protected MasterRepository _masters;

		public virtual FieldDestinationInfoType Discriminator
		{
			get
			{
				// The base reports the enum's default value; each subtype overrides this to report
				// its own case.
				return default(FieldDestinationInfoType);
			}
		}

		public static FieldDestinationInfo New(FieldDestinationInfoType disc)
		{
			switch (disc)
			{
			case FieldDestinationInfoType.User:
				return new FieldDestinationInfoUser();
			case FieldDestinationInfoType.FieldBoss:
				return new FieldDestinationInfoFieldBoss();
			case FieldDestinationInfoType.ResourceArea:
				return new FieldDestinationInfoResourceArea();
			case FieldDestinationInfoType.CrystalCastle:
				return new FieldDestinationInfoCrystalCastle();
			// An unknown tag does not throw: it falls back to a User instance, the same result as
			// FieldDestinationInfoType.User.
			default:
				return new FieldDestinationInfoUser();
			}
		}

		static FieldDestinationInfo()
		{
			Type recordType = typeof(FieldDestinationInfo);
			System.Collections.Generic.IEnumerable<Type> subs = new[] { typeof(FieldDestinationInfoUser), typeof(FieldDestinationInfoFieldBoss), typeof(FieldDestinationInfoResourceArea), typeof(FieldDestinationInfoCrystalCastle) };
			// The empty field array means the base adds no indexed fields, which is why Get
			// returns null and Set and SetNumber ignore every index here.
			TypeRepository.Register(recordType, new MergedBaseTypeInfo(typeof(FieldDestinationInfo), new RecordFieldInfo[]{}, 2139644998, subs, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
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
		}

		protected MasterRepository MasterRepository
		{
			get
			{
				return _masters;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
		protected FieldDestinationInfo()
		{
		}
	}
}
