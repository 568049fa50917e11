/*
 * Supplies Unity's stock handlers: a buffering download handler, and a raw upload handler that
 * wraps the given bytes.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Belsavio.Http {
    public class DefaultUnityWebRequestHandlerFactory : IUnityWebRequestHandlerFactory {
        public DownloadHandler CreateDownloadHandler() {
            return new DownloadHandlerBuffer();
        }

        public UploadHandler CreateUploadHandler(byte[] data) {
            return new UploadHandlerRaw(data);
        }
    }
}
