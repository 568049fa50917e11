using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough BuildingCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.BuildingGetMasters] See Also [GetBuildingMastersResponse].
	/// </summary>
	public struct GetBuildingMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public BuildingMaster[] Masters
		{
			get;
			set;
		}

		public GetBuildingMastersResponse(Belsavio.DataModels.BuildingMaster[] masters)
		{
			this.Masters = masters;
		}

		static GetBuildingMastersResponse()
		{
			TypeRepository.Register(typeof(GetBuildingMastersResponse), new ComplexTypeInfo(typeof(GetBuildingMastersResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.BuildingMaster[]), "masters", 0, false)}, 1769999843
			, () => default(GetBuildingMastersResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Masters;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.Masters = (Belsavio.DataModels.BuildingMaster[])value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.Masters != null) this.Masters.SetRepository(repository);
		}
	}
}
