/*
 * Packs a session id into the high 32 bits of a long and a user id into the low 32 bits. Implicit
 * conversions to and from long let it travel on the wire as 8 bytes through Write8 and Read8.
 */
namespace GeneratedCommon.Rts
{
	/// <summary>userIdとsessionIdから一意に構成される64bitのトークン</summary>
	public struct SessionToken
	{
		public readonly long Token;

		public int UserId { get { return (int)Token; } }
		public int SessionId { get { return (int)(Token >> 32); } }

		public SessionToken(long token) { Token = token; }
		/// <summary>
		/// For example, user 7 in session 2 gives 0x0000000200000007. The userId must be
		/// non-negative for SessionId to read back correctly, because the int is sign-extended
		/// before the OR.
		/// </summary>
		public SessionToken(int userId, int sessionId) { Token = ((long)sessionId << 32) | userId; }
		public static implicit operator long(SessionToken @this) { return @this.Token; }
		public static implicit operator SessionToken(long value) { return new SessionToken(value); }
		public static bool operator ==(SessionToken a, SessionToken b) { return a.Token == b.Token; }
		public static bool operator !=(SessionToken a, SessionToken b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is SessionToken ? ((SessionToken)obj).Token == Token : false; }
		public override int GetHashCode() { return SessionId ^ UserId; }
		public override string ToString() { return Token.ToString(); }
	}
}
