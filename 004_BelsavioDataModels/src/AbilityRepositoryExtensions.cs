/*
 * Turns ability values held by one or more repositories into numbers and AbilityDisplay objects.
 * Gains and boosts are integers in hundredths of a percent. GainToRatio and RatioToGain convert
 * between that form and a multiplier, and GetBoostedGain multiplies the gain ratio by the boost
 * ratio before converting back. Totals across repositories go through Get, which reads each
 * repository's Abilities with Includes aggregation, while single displays read with Equals
 * aggregation and no summing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// AbilityRepository系クラスの拡張メソッドを格納する
    /// </summary>
    public static class AbilityRepositoryExtensions
    {
        /// <summary>
        /// Gain is in hundredths of a percent: 500 becomes 1.05, -2500 becomes 0.75; rounded to 4
        /// places to match that resolution. The extension form is AbilityExtensions'.
        /// </summary>
        public static double GainToRatio(int gain)
        {
            var ratio = 1 + gain / 10000d;
            return Math.Round(ratio, 4);

        }

        /// <summary>
        /// Inverse of GainToRatio: 1.05 gives Math.Round(10500) - 10000 = 500. Math.Round rounds
        /// halves to even by default, and the cast to int needs the scaled ratio to fit in an int.
        /// </summary>
        public static int RatioToGain(double ratio)
        {
            return (int)Math.Round(ratio * 10000d) - 10000;
        }

        /// <summary>
        /// 能力値の一覧(装備中のアイテムなど含む)。能力の付与方法は無視されます。
        /// </summary>
        public static IEnumerable<AbilityIndexedValue> GetAbilities(this IAbilityRepository repository) => repository.Abilities.Items;

        /// <summary>
        /// 能力値を取得する。
        /// </summary>
        public static int Get(this IEnumerable<IAbilityRepository> repositories, AbilityCode untypedCode, AbilityType type, bool sum = false)
            => repositories.Select(x => x.Abilities.Get(untypedCode.With(type), sum, AbilitySituationAggregationType.Includes)).Sum();

        /// <summary>
        /// AbilityRepository が持つ能力から AbilityDisplay を作成する
        /// </summary>
        public static AbilityDisplay CreateAbilityDisplay(this IAbilityRepository repository, AbilityCode code) => repository.CreateAbilityDisplay(code, repository.Abilities);
        /// <summary>
        /// Builds one display per stored ability item. A null repository gives an empty sequence
        /// instead of throwing.
        /// </summary>
        public static IEnumerable<AbilityDisplay> CreateAllAbilityDisplays(this IAbilityRepository repository)
        {
            if (repository == null) return Enumerable.Empty<AbilityDisplay>();

            var masters = repository.MasterRepository;
            return repository.Abilities.Items.Select(x => new AbilityDisplay(x, masters));
        }
        /// <summary>
        /// Combines the abilities of every non-null repository into one IndexedDictionary and makes
        /// a display for each of its entries. A null or empty input gives an empty sequence.
        /// </summary>
        public static IEnumerable<AbilityDisplay> CreateAllAbilityDisplays(this IEnumerable<IAbilityRepository> repositories)
        {
            var replist = repositories.EmptyIfNull().Where(x => x != null);
            if (!replist.Any()) return Enumerable.Empty<AbilityDisplay>();

            // Every display uses the first repository's MasterRepository; the masters of the other
            // repositories are not read.
            var masters = replist.First().MasterRepository;
            // replist is a deferred query, so the null filter runs again here after Any and First.
            var dic = new IndexedDictionary(replist.SelectMany(x => x.Abilities.Items));
            return dic.Items.Select(x => new AbilityDisplay(x, masters));
        }
        /// <summary>
        /// AbilityDisplay を作成する
        /// </summary>
        public static AbilityDisplay CreateAbilityDisplay(this IAbilityRepository repository, AbilityCode code, IndexedDictionary abilities)
        {
            // Only Value, Gain and Boost codes are accepted; any other type throws
            // ArgumentOutOfRangeException. Unlike Get, this lookup uses Equals aggregation and
            // never sums.
            switch (code.Type)
            {
                case AbilityType.Value:
                case AbilityType.Gain:
                case AbilityType.Boost:
                    var value = abilities.Get(code, false, AbilitySituationAggregationType.Equals);
                    return new AbilityDisplay(code, value, repository.MasterRepository);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Makes one display per input item, and each looks up its value by index in a dictionary
        /// built from those same items. A null input gives an empty array.
        /// </summary>
        public static IEnumerable<AbilityDisplay> CreateAbilityDisplays(this IAbilityRepository repository, IEnumerable<AbilityIndexedValue> abilities)
        {
            // The input is turned into an array so that the dictionary and the selection read the
            // same items, even when the source is a one-shot query.
            abilities = abilities.EmptyIfNull().ToArray();
            var abilityDictionary = new IndexedDictionary(abilities);
            return abilities.Select(x => repository.CreateAbilityDisplay(x.Index, abilityDictionary)).ToArray();
        }

        /// <summary>
        /// CityResultから生成。
        /// </summary>
        public static AbilityDisplay CreateAbilityDisplayForBoostedGainedValue(this CityAbility repository, AbilityCode untypedCode, bool sum = false)
            => new AbilityDisplay(untypedCode.With(AbilityType.Value),
                repository.GetActiveBoostedGainedValue(untypedCode, sum),
                repository.MasterRepository);

        /// <summary>
        /// PointCodeから生成。
        /// </summary>
        public static AbilityDisplay CreateAbilityDisplayForBoostedGainedValue(this CityAbility repository, ParameterCode pCode) 
            => repository.CreateAbilityDisplayForBoostedGainedValue(pCode.Ability());

        /// <summary>
        /// 増幅減衰を加算した値。
        /// Gain付きの値と増幅減衰のValueを乗算する。
        /// </summary>
        public static double GetBoostedGainedValue(this IEnumerable<IAbilityRepository> repository, AbilityCode untypedCode, bool sum = true)
        {
            // Example: a Value of 200 with a boosted gain of -2125 gives a ratio of 0.7875 and a
            // result of 157.5. sum defaults to true here but to false in GetBoostedGain, and this
            // method passes its own sum to both calls.
            var value = repository.Get(untypedCode, AbilityType.Value, sum);
            var ratio = GetBoostedGain(repository, untypedCode, sum).GainToRatio();

            double result = value * ratio;
            return result;
        }

        /// <summary>
        /// 増幅減衰を加算した割合。
        /// Gainと増幅減衰から計算される。
        /// </summary>
        public static int GetBoostedGain(this IEnumerable<IAbilityRepository> repository, AbilityCode untypedCode, bool sum = false)
        {
            // Example: a gain of 500 becomes 1.05 and a boost of -2500 becomes 0.75. Their
            // product, 0.7875, converts back to 7875 - 10000 = -2125, so gain and boost compound
            // rather than add.
            var gain = repository.Get(untypedCode, AbilityType.Gain, sum).GainToRatio();
            var boost = repository.Get(untypedCode, AbilityType.Boost, sum).GainToRatio();

            return (gain * boost).RatioToGain();
        }

        /// <summary>
        /// Sums the raw gains over all codes before converting, and does the same for the boosts.
        /// Gains of 500 and 300 give 800, a ratio of 1.08, not 1.05 × 1.03. An empty code list
        /// gives 0.
        /// </summary>
        public static int GetBoostedGain(this IEnumerable<IAbilityRepository> repository, IEnumerable<AbilityCode> untypedCodes, bool sum = false)
        {
            double gain = untypedCodes.Select(untypedCode => repository.Get(untypedCode, AbilityType.Gain, sum)).Sum().GainToRatio();
            double boost = untypedCodes.Select(untypedCode => repository.Get(untypedCode, AbilityType.Boost, sum)).Sum().GainToRatio();
            return (gain * boost).RatioToGain();
        }
    }
}
