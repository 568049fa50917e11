/*
 * Response listing BuildingMaster entries for the record layer, depending only on a master
 * repository. The static constructor registers masters at index 0, which Get and Set match.
 * SetRepository stores the repository and passes it on to the array when Masters is not null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetBuildingMastersResponse : IRecordAccessor, IDependent<MasterRepository>
	{
		public BuildingMaster[] Masters { get; set; }

		public GetBuildingMastersResponse()
		{
		}

		/// <summary>
		/// Builds a new array of DeepClone results. An empty sequence gives an empty array, and
		/// null leaves Masters null.
		/// </summary>
		public GetBuildingMastersResponse(IEnumerable<BuildingMaster> masters)
		{
			if (masters != null)
				Masters = masters.Select(a => a.DeepClone()).ToArray();
		}

		public GetBuildingMastersResponse(GetBuildingMastersResponse x)
			: this(x.Masters)
		{
		}
		static GetBuildingMastersResponse()
		{
			TypeRepository.Register(
				typeof(GetBuildingMastersResponse),
				new ComplexTypeInfo(
					typeof(GetBuildingMastersResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(BuildingMaster[]), "masters", 0),
					},
					-1953622135,
					New));        
		}

		static GetBuildingMastersResponse New()
		{
			return new GetBuildingMastersResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Masters;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Masters = (BuildingMaster[])value; break;
			}
		}

		protected MasterRepository _masters;
		/// <summary>
		/// There is no IDependent&lt;SyncRepository&gt; implementation, so only the master
		/// repository is forwarded to Masters.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Masters != null) Masters.SetRepository(repository);
		}
	}
}
