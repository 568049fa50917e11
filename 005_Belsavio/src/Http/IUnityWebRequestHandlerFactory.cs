/*
 * Lets the request client obtain fresh download and upload handlers for each request.
 */
using UnityEngine.Networking;

namespace Belsavio.Http {
    public interface IUnityWebRequestHandlerFactory {
        DownloadHandler CreateDownloadHandler();
        UploadHandler CreateUploadHandler(byte[] data);
    }
}
