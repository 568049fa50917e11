using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough BuildingCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.BuildingGetMasters] See Also [GetBuildingMastersResponse].
	/// </summary>
	public struct GetBuildingMastersRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public GetMastersOption Option
		{
			get;
			set;
		}

		public GetBuildingMastersRequest(Belsavio.DataModels.GetMastersOption option)
		{
			this.Option = option;
		}

		static GetBuildingMastersRequest()
		{
			TypeRepository.Register(typeof(GetBuildingMastersRequest), new ComplexTypeInfo(typeof(GetBuildingMastersRequest), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.GetMastersOption), "option", 0, false)}, 196642255
			, () => default(GetBuildingMastersRequest), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Option;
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
					this.Option = (Belsavio.DataModels.GetMastersOption)value;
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
	}
}
