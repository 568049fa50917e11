/*
 * Transport kinds a frontend socket connection can use.
 */
namespace ChatService.Shared
{
    public enum FrontendSocketConnectionType
    {
        TCP = 1,
        UDP = 2,
        WS = 3,
        WSS = 4
    }
}
