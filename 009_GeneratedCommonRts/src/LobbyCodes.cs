/*
 * Fixes the reserved one-byte opcodes at the top of the byte range: 244 and 245 for shouts, 246 to
 * 248 for the lobby, 249 to 254 for the channel adapter, and 255 for polling. The ranges don't
 * overlap. Each group is a struct of readonly bytes, built once in a static readonly field of
 * OpCodes, so callers read named codes instead of bare numbers.
 */
namespace GeneratedCommon.Rts
{
	public struct LobbyCodes
	{
		public readonly byte Join;
		public readonly byte NotifyMemberJoined;
		public readonly byte NotifyRoomReady;

		public LobbyCodes(byte join, byte notifyMemberJoined, byte notifyRoomReady)
		{
			Join = join;
			NotifyMemberJoined = notifyMemberJoined;
			NotifyRoomReady = notifyRoomReady;
		}


	}

	public struct ChannelAdapterCodes
	{
		public readonly byte SendChannelReady;
		public readonly byte Sync;
		public readonly byte Prompt;
		public readonly byte SendResult;
		public readonly byte SendHash;
		public readonly byte GetHistory;

		public ChannelAdapterCodes(byte sendChannelReady, byte sync, byte prompt, byte sendResult, byte sendHash, byte getHistory)
		{
			SendChannelReady = sendChannelReady;
			Sync = sync;
			Prompt = prompt;
			SendResult = sendResult;
			SendHash = sendHash;
			GetHistory = getHistory;
		}
	}

	public struct ShoutMessageCodes
	{
		public readonly byte Send;
		public readonly byte Notify;

		public ShoutMessageCodes(byte send, byte notify)
		{
			Send = send;
			Notify = notify;
		}
	}

	public static class OpCodes
	{

		/// <summary>
		/// ClientMessage uses this value after the token to mark a polling packet that carries a
		/// packet id.
		/// </summary>
		public const byte PollingOpCode = 255;

		public static readonly ShoutMessageCodes ShoutMessageCodes
			= new ShoutMessageCodes(244, 245);
		public static readonly LobbyCodes LobbyCodes
			= new LobbyCodes(246, 247, 248);
		public static readonly ChannelAdapterCodes ChannelAdapterCodes
			= new ChannelAdapterCodes(249, 250, 251, 252, 253, 254);

	}

}
