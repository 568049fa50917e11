/*
 * Adapts two caller-supplied delegates to the handler factory interface, so the request client can
 * use custom download or upload handlers without a dedicated factory class.
 */
using System;
using UnityEngine.Networking;

namespace Belsavio.Http {
    public class DelegateUnityWebRequestHandlerFactory : IUnityWebRequestHandlerFactory {
        readonly Func<DownloadHandler> _getDownloadHandler;
        readonly Func<byte[], UploadHandler> _getUploadHandler;

        public DelegateUnityWebRequestHandlerFactory(
            Func<DownloadHandler> getDownloadHandler,
            Func<byte[], UploadHandler> getUploadHandler)
        {
            _getDownloadHandler = getDownloadHandler;
            _getUploadHandler = getUploadHandler;
        }

        public DownloadHandler CreateDownloadHandler() {
            // A null delegate makes this return null instead of throwing; the same holds for the
            // upload side.
            return _getDownloadHandler?.Invoke();
        }

        public UploadHandler CreateUploadHandler(byte[] data) {
            return _getUploadHandler?.Invoke(data);
        }
    }
}
