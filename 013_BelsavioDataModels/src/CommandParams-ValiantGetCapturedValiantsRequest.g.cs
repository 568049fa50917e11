using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough ValiantCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.ValiantGetCapturedValiants] See Also [GetCapturedValiantsResponse].
	/// </summary>
	public struct GetCapturedValiantsRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : The world ID.
		/// </summary>
		public int WorldId
		{
			get;
			set;
		}

		/// <summary>
		/// [1] : The target user ID.
		/// </summary>
		public int UserId
		{
			get;
			set;
		}

		public GetCapturedValiantsRequest(int worldId, int userId)
		{
			this.WorldId = worldId;
			this.UserId = userId;
		}

		static GetCapturedValiantsRequest()
		{
			TypeRepository.Register(typeof(GetCapturedValiantsRequest), new ComplexTypeInfo(typeof(GetCapturedValiantsRequest), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(int), "world_id", 0, true), new RecordFieldInfo(typeof(int), "user_id", 1, true)}, 1525835062
			, () => default(GetCapturedValiantsRequest), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.WorldId;
				case 1:
					return this.UserId;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return this.WorldId;
				case 1:
					return this.UserId;
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.WorldId = (int)value;
					break;
				case 1:
					this.UserId = (int)value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					this.WorldId = (int)value;
					break;
				case 1:
					this.UserId = (int)value;
					break;
				default:
					break;
			}
		}
	}
}
