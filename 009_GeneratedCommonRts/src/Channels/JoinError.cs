/*
 * Lists the reasons a join can fail: authentication, room not found, room full.
 */
namespace GeneratedCommon.Rts.Channels
{
    public enum JoinError {
        AuthenticationError,
        RoomNotFound,
        RoomFull
    }
}
