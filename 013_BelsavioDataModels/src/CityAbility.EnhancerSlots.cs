/*
 * Reports a city's boost for an ability and how many enhancer slots a body part has unlocked. A
 * fixed-boost consumable's percentage overrides the computed boost. Slot counts come from a
 * per-part cache of minimum grades, built on the first call from the unlock conditions whose
 * research node is at max grade. The cache keeps that research state until
 * ClearGetUnlockedEnhancerSlotCount drops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public partial class CityAbility
    {
        // 部位ごとに解放条件の最小練度をキャッシュしておく
        private Dictionary<BodyPart, int[]> _unlockedEnhancerSlotMinGrades = null;

        public int GetActiveBoost(AbilityCode ac, bool sum = false)
        {
            // A fixed boost takes the place of any computed or summed value; null means none
            // applies.
            var fixedValue = GetFixedBoostValue(ac);
            if (fixedValue != null) return fixedValue.Value;

            return Concat(Hero).Get(ac, type: AbilityType.Boost, sum: sum);
        }

        internal int? GetFixedBoostValue(AbilityCode ac)
        {
            // Only the first fixed boost whose parameter matches is used.
            var item = _parent.GetAllBoosts().FirstOrDefault(boost => boost.BoostParameter == ac.ParameterCode && boost.ConsumableType == ConsumableType.FixedBoost);
            if (item == null) return null;
            return ((ConsumableValueMasterBoost)item.Job.ConsumableMaster.ValueMaster).Percentage.Value;
        }

        // ブーストなし
        // ◆ 解放されたエンハンサースロット数
        public int GetUnlockedEnhancerSlotCount(BodyPart part, int grade)
        {
            if (_unlockedEnhancerSlotMinGrades == null)
            {
                // 学習練度が最大である解放条件を抽出する
                var untilMaxUnlockConditions = Masters.SmallMasterEnhancerSlotSettings
                                        .EnhancerSlotUnlockConditions.EmptyIfNull()
                                        .Select(x => new
                                        {
                                            x,
                                            isMaxGrade = _parent.ResearchRepository.IsMaxGrade(x.Condition.TreeId.Value, x.Condition.NodeId)
                                        })
                                        .Where(a => a.isMaxGrade)
                                        .Select(a => a.x)
                                        .ToArray();

                _unlockedEnhancerSlotMinGrades = new Dictionary<BodyPart, int[]>();
                foreach (BodyPart key in Enum.GetValues(typeof(BodyPart)))
                {
                    // Any gets no entry, so a query for it finds no key and returns 0.
                    if (key == BodyPart.Any) continue;
                    // A condition counts for every part its Part flags include, so one condition
                    // can unlock a slot on several parts.
                    _unlockedEnhancerSlotMinGrades[key] = untilMaxUnlockConditions
                                                            .Where(x => BodyPartExtensions.HasFlag(x.Part, key))
                                                            .Select(x => x.MinGrade)
                                                            .ToArray();
                }
            }

            // Min grades {1, 3, 5} and grade 3 give 2 slots.
            int res = _unlockedEnhancerSlotMinGrades.ContainsKey(part)
                ? _unlockedEnhancerSlotMinGrades[part].Count(x => x <= grade)
                : 0;
            return res;
        }
        /// <summary>
        /// Call this after research grades or slot settings change; the next count rebuilds the
        /// cache.
        /// </summary>
        public void ClearGetUnlockedEnhancerSlotCount() => _unlockedEnhancerSlotMinGrades = null;
    }
}
