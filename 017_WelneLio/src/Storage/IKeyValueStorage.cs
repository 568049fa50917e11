/*
 * String key-value store with read, write, delete and enumeration of its keys.
 */
using System.Collections.Generic;

namespace WelneLio.Storage
{
    public interface IKeyValueStorage
    {
        string Read(string key);
        void Write(string key, string value);
        void Delete(string key);
        IEnumerable<string> Keys { get; }
    }
}
