using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough UserCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.GetAvailableUserIconsCommandExecutor] See Also [GetAvailableUserIconsResponse].
	/// </summary>
	public struct GetAvailableUserIconsResponse : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public Icon[] Icons
		{
			get;
			set;
		}

		public GetAvailableUserIconsResponse(Belsavio.DataModels.Icon[] icons)
		{
			this.Icons = icons;
		}

		static GetAvailableUserIconsResponse()
		{
			TypeRepository.Register(typeof(GetAvailableUserIconsResponse), new ComplexTypeInfo(typeof(GetAvailableUserIconsResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.Icon[]), "icons", 0, false)}, -1271422724
			, () => default(GetAvailableUserIconsResponse), null));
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
