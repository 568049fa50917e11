/*
 * A room id and user id pair with value equality, so two separately built tokens with the same ids
 * match as dictionary keys. It registers with TypeRepository like the other records, with room_id
 * at index 0 and user_id at index 1.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts.Channels
{
	public class JoinToken : IEquatable<JoinToken>, IRecordAccessor
	{
		public long RoomId { get; set; }
		public long UserId { get; set; }

		public JoinToken()
		{
		}

		public JoinToken(long roomId, long userId)
		{
			RoomId = roomId;
			UserId = userId;
		}

		public bool Equals(JoinToken other)
		{
			// Equal only when both ids match; a null argument gives false.
			return !ReferenceEquals(other, null) && this.RoomId == other.RoomId && this.UserId == other.UserId;
		}

		public override bool Equals(object obj)
		{
			// The is test is false for null and for any other type, so those never reach the typed
			// Equals.
			return (obj is JoinToken) && Equals((JoinToken)obj);
		}

		public static bool operator ==(JoinToken x, JoinToken y)
		{
			// Two nulls are equal, and a null left side never calls Equals, so no member access
			// happens on null.
			return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
		}

		public static bool operator !=(JoinToken x, JoinToken y)
		{
			return !(x == y);
		}


		public override int GetHashCode()
		{
			// Equal tokens get equal hashes because both ids feed the XOR. For example, RoomId 5
			// and UserId 5 hash to 0, and swapping the two ids gives the same hash.
			return RoomId.GetHashCode() ^ UserId.GetHashCode();
		}

		static JoinToken()
		{
			var type = typeof(JoinToken);
			TypeRepository.Register(type, new ComplexTypeInfo(typeof(JoinToken), new RecordFieldInfo[] { new RecordFieldInfo(typeof(long), "room_id", 0, false), new RecordFieldInfo(typeof(long), "user_id", 1, false), }, 1313816538, () => New(), null));
		}

		static JoinToken New()
		{
			return new JoinToken();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return RoomId;
				case 1: return UserId;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: RoomId = (long)value; break;
				case 1: UserId = (long)value; break;
			}
		}
	}
}
