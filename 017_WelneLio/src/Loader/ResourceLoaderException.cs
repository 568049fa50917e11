/*
 * Exception carrying the URL of the failing resource; the two-argument constructor also appends
 * that URL to the message on a new line.
 */
using System;

namespace WelneLio.Loader {
    public class ResourceLoaderException : Exception {
        public ResourceLoaderException(string message, string url) : this($"{message}\n{url}", url, null) { }
        public ResourceLoaderException(string message, string url, Exception innerException) : base(message, innerException) {
            this.Url = url;
        }

        public string Url { get; }
    }
}
