/*
 * Response holding UserAndValiantOutline entries for captured valiants, readable and writable by
 * index and wired to master and sync repositories. The static constructor registers outlines at 0
 * for Get and Set. Both SetRepository implementations record the repository and forward it to the
 * Outlines array, skipping that step while Outlines is null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetCapturedValiantsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public UserAndValiantOutline[] Outlines { get; set; }

		public GetCapturedValiantsResponse()
		{
		}

		/// <summary>
		/// Each outline goes through DeepClone into a new array; a null sequence leaves Outlines
		/// null.
		/// </summary>
		public GetCapturedValiantsResponse(IEnumerable<UserAndValiantOutline> outlines)
		{
			if (outlines != null)
				Outlines = outlines.Select(a => a.DeepClone()).ToArray();
		}

		public GetCapturedValiantsResponse(GetCapturedValiantsResponse x)
			: this(x.Outlines)
		{
		}
		static GetCapturedValiantsResponse()
		{
			TypeRepository.Register(
				typeof(GetCapturedValiantsResponse),
				new ComplexTypeInfo(
					typeof(GetCapturedValiantsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(UserAndValiantOutline[]), "outlines", 0),
					},
					1067449920,
					New));        
		}

		static GetCapturedValiantsResponse New()
		{
			return new GetCapturedValiantsResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Outlines;
			}
			return null;
		}

		/// <summary>
		/// Other indices are ignored, and a value of the wrong type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Outlines = (UserAndValiantOutline[])value; break;
			}
		}

		protected MasterRepository _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Outlines != null) Outlines.SetRepository(repository);
		}
		protected SyncRepository _inventories;
		/// <summary>
		/// The sync repository is kept in _inventories before being forwarded, so outlines assigned
		/// later do not receive it until this is called again.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Outlines != null) Outlines.SetRepository(repository);
		}
	}
}
