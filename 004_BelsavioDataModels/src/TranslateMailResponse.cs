/*
 * Returns a Report as the single record field mail at index 0, accessible by index and registered
 * with TypeRepository in the static constructor. It also accepts a MasterRepository and a
 * SyncRepository through two IDependent implementations. Each one is stored and handed on to Mail
 * when Mail is present.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class TranslateMailResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		/// <summary>
		/// Hold the repositories last passed to the matching SetRepository; both stay null until
		/// then.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public Report Mail { get; set; }

		public TranslateMailResponse()
		{
		}

		public TranslateMailResponse(Report mail)
		{
			if (mail != null)
				Mail = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(mail);
		}

		public TranslateMailResponse(TranslateMailResponse x) : this(x.Mail)
		{
		}

		static TranslateMailResponse()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(TranslateMailResponse), (RecordTypeInfo)new ComplexTypeInfo(typeof(TranslateMailResponse), (System.Collections.Generic.IEnumerable<RecordFieldInfo>)new RecordFieldInfo[1]
			{
				new RecordFieldInfo(typeof(Report), "mail", 0)
			}, 2011386819, (System.Func<object>)New, (System.Func<object, IRecordAccessor>)null));
		}

		private static TranslateMailResponse New()
		{
			return new TranslateMailResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			if (index != 0)
				return null;
			return Mail;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0)
				return;
			Mail = (Report)value;
		}

		/// <summary>
		/// The repository reaches only the Mail present at this moment, so a Mail assigned later
		/// through Set or the property does not receive it unless SetRepository is called again.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Mail != null)
				DependentExtensions.SetRepository(Mail, repository);
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Mail != null)
				DependentExtensions.SetRepository(Mail, repository);
		}
	}
}
