using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough AllianceCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.GetAvailableAllianceIconsCommandExecutor] See Also [GetAvailableAllianceIconsResponse].
	/// </summary>
	public struct GetAvailableAllianceIconsResponse : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public Icon[] Icons
		{
			get;
			set;
		}

		public GetAvailableAllianceIconsResponse(Belsavio.DataModels.Icon[] icons)
		{
			this.Icons = icons;
		}

		static GetAvailableAllianceIconsResponse()
		{
			TypeRepository.Register(typeof(GetAvailableAllianceIconsResponse), new ComplexTypeInfo(typeof(GetAvailableAllianceIconsResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.Icon[]), "icons", 0, false)}, -731941266
			, () => default(GetAvailableAllianceIconsResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Icons;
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
					this.Icons = (Belsavio.DataModels.Icon[])value;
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
