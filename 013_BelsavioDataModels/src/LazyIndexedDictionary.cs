/*
 * Builds an IndexedDictionary on the first read of Abilities from the two delegates stored at
 * construction and caches it; Clear drops the cache, so the next read calls the value supplier
 * again.
 */
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    ///     Abilitiyの同期を遅延処理する構造体。
    /// </summary>
    internal struct LazyIndexedDictionary
    {
        private IndexedDictionary               _abilities;
        private readonly Func<IEnumerable<AbilityIndexedValue>> _getValues;
        private readonly Func<AbilitySituationType, AbilitySituationType> _getActualSituationType;

        public IndexedDictionary Abilities
        {
            get
            {
                // A default IndexedDictionary marks the unbuilt state. Because this wrapper is a
                // struct, the cached result is kept only when Abilities is read through a
                // variable, not through a copy or a readonly field.
                if (_abilities.IsNull) _abilities = new IndexedDictionary(_getValues(), _getActualSituationType);
                return _abilities;
            }
        }

        public void Clear()
        {
            _abilities = default(IndexedDictionary);
        }

        internal LazyIndexedDictionary(
            Func<IEnumerable<AbilityIndexedValue>> getValues,
            Func<AbilitySituationType,AbilitySituationType> getActualSituationType)
        {
            _abilities = default(IndexedDictionary);
            _getValues = getValues;
            _getActualSituationType = getActualSituationType;
        }
    }
}
