/*
 * Carries a list of UserForAlliance applicants through the record layer and hands repositories
 * down to them. The static constructor registers one field at index 0, which Get and Set match.
 * The two SetRepository methods store a master or sync repository and forward it to the array when
 * it is present.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetApplicantsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public UserForAlliance[] Applicants { get; set; }

		public GetApplicantsResponse()
		{
		}

		/// <summary>
		/// Stores the DeepClone results in a new array; a null sequence leaves Applicants null.
		/// </summary>
		public GetApplicantsResponse(IEnumerable<UserForAlliance> applicants)
		{
			if (applicants != null)
				Applicants = applicants.Select(a => a.DeepClone()).ToArray();
		}

		public GetApplicantsResponse(GetApplicantsResponse x)
			: this(x.Applicants)
		{
		}
		static GetApplicantsResponse()
		{
			TypeRepository.Register(
				typeof(GetApplicantsResponse),
				new ComplexTypeInfo(
					typeof(GetApplicantsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(UserForAlliance[]), "applicants", 0),
					},
					183759834,
					New));        
		}

		static GetApplicantsResponse New()
		{
			return new GetApplicantsResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Applicants;
			}
			// Any index other than 0 returns null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Applicants = (UserForAlliance[])value; break;
			}
		}

		protected MasterRepository _masters;
		/// <summary>
		/// The field is stored even when Applicants is null. An array assigned later through Set or
		/// the property does not receive the repository unless this is called again.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Applicants != null) Applicants.SetRepository(repository);
		}
		protected SyncRepository _inventories;
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Applicants != null) Applicants.SetRepository(repository);
		}
	}
}
