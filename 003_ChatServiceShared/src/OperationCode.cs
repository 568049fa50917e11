/*
 * Byte-sized codes for the join and post-message operations.
 */
namespace ChatService.Shared;

public enum OperationCode : byte
{
    Join,
    PostMessage,
}
