/*
 * An immutable result bundling an auth token with the frontend connection type, the socket server
 * endpoint and the HTTP server URL, all set once by the constructor.
 */
namespace ChatService.Shared
{
    public struct RequestTokenResponse
    {
        public string AuthToken { get; }
        public FrontendSocketConnectionType FrontendConnectionType { get; }
        public AddressPort SocketServerAddressPort { get; }
        public string HttpServerUrl { get; }

        public RequestTokenResponse(string authToken, FrontendSocketConnectionType frontendConnectionType, AddressPort socketServerAddressPort, string httpServerUrl)
        {
            AuthToken = authToken;
            SocketServerAddressPort = socketServerAddressPort;
            HttpServerUrl = httpServerUrl;
            FrontendConnectionType = frontendConnectionType;
        }
    }
}
