using System;

namespace Belsavio.Platforms
{
    /// <summary>
    /// A key-value store kept by the platform beyond the application's own folders.
    /// </summary>
    public interface IKeychainStorage : IDisposable
    {
        string Read(string key);

        void Write(string key, string value);

        void Delete(string key);
    }
}
