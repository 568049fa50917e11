/*
 * Collects a response body into one of two stores and exposes it to the request client through
 * CurrentData. If Unity announces a content length, the body goes into an array of exactly that
 * size. If no length is announced, it goes into a growing list. Once the sized array exists,
 * GetData returns only the array, so chunks received before the length was announced are not
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.Networking;

namespace Belsavio.Http {
    public class DownloadHandlerReferenceBuffer : DownloadHandlerScript, IDownloadData {
        private byte[] _buffer;
        int _offset;
        List<byte> _receivingData = new List<byte>();

        public DownloadHandlerReferenceBuffer() {
        }

        /// <summary>
        /// The array goes to the Unity base class as its receive scratch space. This class's own
        /// _buffer stays null until a content length arrives.
        /// </summary>
        public DownloadHandlerReferenceBuffer(int bufferLength) : this(new byte[bufferLength]) {
        }

        /// <param name="preallocatedBuffer">Buffer to use - no bounds checking will be applied.</param>
        public DownloadHandlerReferenceBuffer(byte[] preallocatedBuffer) : base(preallocatedBuffer) {
        }

        public byte[] CurrentData => GetData();

        protected override byte[] GetData() {
            return _buffer ?? _receivingData.ToArray();
        }

        protected override string GetText() {
            return Encoding.UTF8.GetString(GetData());
        }

        protected override bool ReceiveData(byte[] data, int dataLength) {
            // Returning false tells Unity to stop receiving, so an empty chunk ends the download.
            if(data == null || data.Length == 0) {
                return false;
            }

            if(_buffer == null) {
                // Take(dataLength) is needed because the incoming array can be longer than the
                // valid part of the chunk.
                _receivingData.AddRange(data.Take(dataLength));
            }
            else {
                Buffer.BlockCopy(data, 0, _buffer, _offset, dataLength);
                _offset += dataLength;
            }

            return true;
        }

        protected override void ReceiveContentLength(int contentLength) {
            _buffer = new byte[contentLength];
            _offset = 0;
        }
    }
}
