/*
 * Groups ability entries into three maps keyed by situation type, one each for Value, Gain and
 * Boost, each holding a SubDictionary built from that type's entries in that situation. Get sums
 * SubDictionary lookups over every situation whose key equals or includes the requested one.
 * GetBoostedGainedValue multiplies the plain value by the gain and boost ratios. A default
 * instance of this struct has null maps: IsNull and Get handle that, while Items, Keys and the +
 * operator need an instance built by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public struct IndexedDictionary
    {
        #region Fields ----------
#pragma warning disable 649

        /// <summary>
        /// All three maps share the same keys, because the constructor fills each of them for every
        /// situation group, even when a type has no entries there.
        /// </summary>
        private Dictionary<AbilitySituationType, SubDictionary> _values;
        private Dictionary<AbilitySituationType, SubDictionary> _gains;
        private Dictionary<AbilitySituationType, SubDictionary> _boosts;

        #endregion

        #region Methods ----------
        /// <summary>
        /// Returns default(SubDictionary) when the map is null, when the situation is missing, or
        /// when the type is none of the three.
        /// </summary>
        private SubDictionary GetSubDictionary(AbilityType type, AbilitySituationType situationType)
        {
            SubDictionary value = default(SubDictionary);
            switch (type)
            {
                case AbilityType.Value: _values?.TryGetValue(situationType, out value); break;
                case AbilityType.Gain: _gains?.TryGetValue(situationType, out value); break;
                case AbilityType.Boost: _boosts?.TryGetValue(situationType, out value); break;
            }
            return value;
        }

        /// <summary>
        /// True when every SubDictionary reports IsNull; a null or empty map counts as null, so a
        /// default instance is null.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return (_values?.Values.All(x => x.IsNull) ?? true) &&
                    (_gains?.Values.All(x => x.IsNull) ?? true) &&
                    (_boosts?.Values.All(x => x.IsNull) ?? true);
            }
        }
        #endregion

        /// <summary>
        /// Lists Value entries first, then Gain, then Boost, each rebuilt by GetItems with its
        /// type; the result is deferred and reflects the maps at the time of enumeration.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> Items
        {
            get
            {
                return _values.SelectMany(x => x.Value.GetItems(AbilityType.Value))
                    .Concat(_gains.SelectMany(x => x.Value.GetItems(AbilityType.Gain)))
                    .Concat(_boosts.SelectMany(x => x.Value.GetItems(AbilityType.Boost)));
            }
        }


        public IEnumerable<AbilityCode> Keys
        {
            get { return this.Items.Select(x => x.Index); }
        }

        /// <summary>
        /// Groups entries by the situation taken from each code, optionally remapped by
        /// getActualSituationType; entries whose remapped situations coincide merge into one group
        /// and one SubDictionary per type.
        /// </summary>
        public IndexedDictionary(IEnumerable<AbilityIndexedValue> items, Func<AbilitySituationType, AbilitySituationType> getActualSituationType = null)
        {
            _values = new Dictionary<AbilitySituationType, SubDictionary>();
            _gains = new Dictionary<AbilitySituationType, SubDictionary>();
            _boosts = new Dictionary<AbilitySituationType, SubDictionary>();
            var abilityGroups = items.GroupBy(x => {
                var situationType = x.Index.GetActualSituationType();
                return getActualSituationType == null ? situationType : getActualSituationType(situationType);
            });
            foreach (var abilityGroup in abilityGroups) {
                var situationType = abilityGroup.Key;
                // A lookup returns an empty sequence for a missing key, so all three SubDictionary
                // instances are built even when a type has no entries in this situation.
                var typeGroups = abilityGroup.ToLookup(x => x.Index.Type);
                _values[situationType] = new SubDictionary(typeGroups[AbilityType.Value], situationType);
                _gains[situationType] = new SubDictionary(typeGroups[AbilityType.Gain], situationType);
                _boosts[situationType] = new SubDictionary(typeGroups[AbilityType.Boost], situationType);
            }
        }
        /// <summary>
        /// Uses Get's defaults: no sum and Includes aggregation.
        /// </summary>
        public int this[AbilityCode code]
        {
            get { return this.Get(code); }
        }


        /// <summary>
        /// Example: value 1000, gain 2500 (ratio 1.25) and boost 1000 (ratio 1.1) give 1000 × 1.25
        /// × 1.1 = 1375; the result is truncated toward zero by the int cast.
        /// </summary>
        public int GetBoostedGainedValue(AbilityCode untypedCode, bool sum = false)
        {
            // The code is made untyped first, so the type the caller passed is ignored and all
            // three types are read explicitly.
            untypedCode = untypedCode.GetUntypedCode();
            var value = this.Get(untypedCode.With(AbilityType.Value), sum);
            if (!untypedCode.ParameterCode.HasGain) return value;
            var gainValue = this.Get(untypedCode.With(AbilityType.Gain), sum).GainToRatio();
            var boostValue = this.Get(untypedCode.With(AbilityType.Boost), sum).GainToRatio();
            return (int)(value * gainValue * boostValue);
        }
        /// <summary>
        /// With Includes, the default, every stored situation that includes the requested one
        /// contributes to the sum; with Equals, only the exact key does. Any other aggregation type
        /// throws ArgumentException, but only once the map has at least one entry, because the
        /// check runs inside the per-entry predicate during Sum.
        /// </summary>
        public int Get(AbilityCode code, bool sum = false, AbilitySituationAggregationType situationAggregationType = AbilitySituationAggregationType.Includes)
        {
            var situationType = code.GetActualSituationType();
            Dictionary<AbilitySituationType, SubDictionary> dictionary = null;
            switch (code.Type) {
                case AbilityType.Value: dictionary = _values; break;
                case AbilityType.Gain: dictionary = _gains; break;
                case AbilityType.Boost: dictionary = _boosts; break;
            }
            // Reached for a default instance or for a type that is none of the three; both give 0.
            if (dictionary == null) return 0;
            return dictionary.Where(x => {
                switch (situationAggregationType) {
                    case AbilitySituationAggregationType.Equals: return x.Key == situationType;
                    case AbilitySituationAggregationType.Includes: return x.Key.Includes(situationType);
                    default: throw new ArgumentException($"situation aggregation type {situationAggregationType} is not implemented.");
                }
            }).Sum(x => x.Value.Get(code, sum));
        }


        #region operator ----------
        /// <summary>
        /// Rebuilds from both sides' entries without any situation remapping, so a
        /// getActualSituationType used to build a or b is not applied again to the sum.
        /// </summary>
        public static IndexedDictionary operator +(IndexedDictionary a, IndexedDictionary b)
        {
            return new IndexedDictionary(a.Items.Concat(b.Items));
        }
        #endregion
    }
}
