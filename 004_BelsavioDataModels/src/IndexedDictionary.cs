/*
 * Stores ability amounts split first by kind (plain value, gain or boost) and then by situation,
 * with each bucket a sorted SubDictionary. The constructor groups entries by their effective
 * situation, optionally remapped, and builds a bucket of each kind for every situation it sees.
 * Get picks the map for the code's kind and adds up the buckets whose situation fits. A default
 * instance has null maps, so Get returns 0 and IsNull is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct IndexedDictionary
    {
        private Dictionary<AbilitySituationType, SubDictionary> _values;
        private Dictionary<AbilitySituationType, SubDictionary> _gains;
        private Dictionary<AbilitySituationType, SubDictionary> _boosts;
        /// <summary>
        /// Returns the default SubDictionary, whose IsNull is true, when the map is null, the
        /// situation is absent or the kind is none of the three.
        /// </summary>
        private SubDictionary GetSubDictionary(AbilityType type, AbilitySituationType situationType)
        {
            SubDictionary subDictionary = default(SubDictionary);
            switch (type)
            {
                case AbilityType.Value:
                    _values?.TryGetValue(situationType, out subDictionary);
                    break;
                case AbilityType.Gain:
                    _gains?.TryGetValue(situationType, out subDictionary);
                    break;
                case AbilityType.Boost:
                    _boosts?.TryGetValue(situationType, out subDictionary);
                    break;
            }
            return subDictionary;
        }
        /// <summary>
        /// This is true for a default instance and also for one built from no entries, since All
        /// over an empty map is true. Any situation seen by the constructor makes it false, because
        /// those buckets hold an array even when it is empty.
        /// </summary>
        public bool IsNull => (_values?.Values.All(x => x.IsNull) ?? true) && (_gains?.Values.All(x => x.IsNull) ?? true) && (_boosts?.Values.All(x => x.IsNull) ?? true);
        /// <summary>
        /// Reads every map without a null check, so it needs an instance made by the constructor;
        /// the order is value entries, then gain, then boost.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> Items => _values.SelectMany(x => x.Value.GetItems(AbilityType.Value))
        .Concat(_gains.SelectMany(x => x.Value.GetItems(AbilityType.Gain)))
        .Concat(_boosts.SelectMany(x => x.Value.GetItems(AbilityType.Boost)));
        public IEnumerable<AbilityCode> Keys => Items.Select(x => x.Index);
        public IndexedDictionary(IEnumerable<AbilityIndexedValue> items, Func<AbilitySituationType, AbilitySituationType> getActualSituationType = null) : this()
        {
            _values = new Dictionary<AbilitySituationType, SubDictionary>();
            _gains = new Dictionary<AbilitySituationType, SubDictionary>();
            _boosts = new Dictionary<AbilitySituationType, SubDictionary>();
            foreach (var group in items.GroupBy(x =>
            {
                var situationType = x.Index.GetActualSituationType();
                return getActualSituationType == null ? situationType : getActualSituationType(situationType);
            }))
            {
                var situationType = group.Key;

                // ToLookup yields an empty sequence for a missing kind, which lets all three
                // buckets be created without checks.
                var kvs = group.ToLookup(x => x.Index.Type);

                _values[situationType] = new SubDictionary(kvs[AbilityType.Value], situationType);
                _gains[situationType] = new SubDictionary(kvs[AbilityType.Gain], situationType);
                _boosts[situationType] = new SubDictionary(kvs[AbilityType.Boost], situationType);
            }
        }
        public int this[AbilityCode code] => Get(code);
        public int GetBoostedGainedValue(AbilityCode untypedCode, bool sum = false)
        {
            untypedCode = untypedCode.GetUntypedCode();
            var value = Get(untypedCode.With(AbilityType.Value), sum);
            if (!untypedCode.ParameterCode.HasGain) return value;
            // With a value of 100 and GainToRatio results of 1.5 and 1.2, the product is 180, and
            // any fraction is dropped by the int cast.
            var gainRatio = AbilityRepositoryExtensions.GainToRatio(Get(untypedCode.With(AbilityType.Gain), sum));
            var boostRatio = AbilityRepositoryExtensions.GainToRatio(Get(untypedCode.With(AbilityType.Boost), sum));
            return (int)(value * gainRatio * boostRatio);
        }
        public int Get(AbilityCode code, bool sum = false, AbilitySituationAggregationType situationAggregationType = AbilitySituationAggregationType.Includes)
        {
            var situationType = code.GetActualSituationType();
            Dictionary<AbilitySituationType, SubDictionary> dictionary = null;
            switch (code.Type)
            {
                case AbilityType.Value:
                    dictionary = _values;
                    break;
                case AbilityType.Gain:
                    dictionary = _gains;
                    break;
                case AbilityType.Boost:
                    dictionary = _boosts;
                    break;
            }
            // A kind outside the three also leaves the dictionary null, so it yields 0 instead of
            // throwing.
            if (dictionary == null) return 0;
            // The filter runs lazily inside Sum, so an unsupported aggregation type throws only if
            // at least one bucket exists. With Includes, every stored situation that includes the
            // requested one contributes.
            return dictionary.Where(x =>
            {
                switch (situationAggregationType)
                {
                    case AbilitySituationAggregationType.Equals:
                        return x.Key == situationType;
                    case AbilitySituationAggregationType.Includes:
                        return x.Key.Includes(situationType);
                    default:
                        throw new ArgumentException($"situation aggregation type {situationAggregationType} is not implemented.");
                }
            }).Sum(x => x.Value.Get(code, sum));
        }
        /// <summary>
        /// Rebuilds from both operands' items, so neither may be a default instance; no remapping
        /// function is passed, so entries regroup by their own codes' situations.
        /// </summary>
        public static IndexedDictionary operator +(IndexedDictionary a, IndexedDictionary b) => new IndexedDictionary(a.Items.Concat(b.Items));
    }
}
