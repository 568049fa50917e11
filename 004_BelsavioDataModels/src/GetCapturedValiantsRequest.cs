/*
 * Request for a user's captured valiants, identified by two integers, a world id and a user id.
 * The static constructor registers world_id at 0 and user_id at 1, the order that Get and Set use.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetCapturedValiantsRequest : IRecordAccessor
	{
		public int WorldId { get; set; }
		public int UserId { get; set; }

		public GetCapturedValiantsRequest()
		{
		}

		/// <summary>
		/// Plain value assignment, since ints need no cloning.
		/// </summary>
		public GetCapturedValiantsRequest(int worldId, int userId)
		{
			WorldId = worldId;
			UserId = userId;
		}

		public GetCapturedValiantsRequest(GetCapturedValiantsRequest x)
			: this(x.WorldId, x.UserId)
		{
		}

		static GetCapturedValiantsRequest()
		{
			TypeRepository.Register(
				typeof(GetCapturedValiantsRequest),
				new ComplexTypeInfo(
					typeof(GetCapturedValiantsRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int), "world_id", 0),
						new RecordFieldInfo(typeof(int), "user_id", 1),
					},
					1102119889,
					New));        
		}

		static GetCapturedValiantsRequest New()
		{
			return new GetCapturedValiantsRequest();
		}

		/// <summary>
		/// Ints are returned boxed; any other index returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return WorldId;
				case 1: return UserId;
			}
			return null;
		}

		/// <summary>
		/// Unboxing a null or non-int value throws; an index other than 0 or 1 is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: WorldId = (int)value; break;
				case 1: UserId = (int)value; break;
			}
		}
	}
}
