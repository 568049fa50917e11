/*
 * Builds the ordered list of boost category content models that BoostDialog shows. An empty
 * categoryTypes selects every category and also enables the shield-barrier entry; a non-empty one
 * selects only those types and leaves the barrier out. Entries are produced in three passes:
 * castle-defense boosts of each non-barrier category, then barrier categories, then the remaining
 * boosts of each non-barrier category.
 */
namespace Belsavio.Common.Boost
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reactive.Linq;
    using WelneLio;
    using WelneLio.ComponentModel;
    using UnityEngine;
    using Belsavio.Models;
    using Belsavio.DataModels;

    public class BoostDialogModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public IEnumerable<IBoostCategoryContentModel> Items;
        }
        
        public BoostDialogModel(OptionModel optionModel, MasterRepository masters, SyncRepository repository,
            IEnumerable<BoostCategoryType> categoryTypes)
        {
            // Each requested type is found with First, which throws InvalidOperationException when
            // no master has that type; a duplicated type yields its category twice.
            var categoryMasters = categoryTypes.Any() ? categoryTypes.Select(c => masters.BoostCategoryMasters.First(x => x.Type == c)) : masters.BoostCategoryMasters;
            // The barrier is shown only in the unfiltered list, even if CastleBarrier is among the
            // requested types.
            var isDailyBarrierEnabled = !categoryTypes.Any();
            // ToArray runs the iterator once, so Items holds a fixed set of content models instead
            // of rebuilding them each time it is enumerated.
            this.Items = ToContentModels(optionModel, masters, categoryMasters, repository, isDailyBarrierEnabled).ToArray();
        }
        
        private NotifyRecord _value;
        
        private static readonly PropertyChangedEventArgs ItemsProperty = new PropertyChangedEventArgs("Items");
        
        public IEnumerable<IBoostCategoryContentModel> Items
        {
            get
            {
                return this._value.Items;
            }
            set
            {
                base.SetProperty(ref this._value.Items, value, ItemsProperty);
            }
        }

        private IEnumerable<IBoostCategoryContentModel> ToContentModels(OptionModel optionModel, 
            MasterRepository masters, IEnumerable<BoostCategoryMaster> categoryMasters, SyncRepository syncRepository, bool isDailyBarrierEnabled)
        {
            // The key is true only for CastleBarrier categories. Every other category, not only
            // castle ones, ends up in castleMasters, and either group is null when no category has
            // that key.
            var groups = categoryMasters.GroupBy(x => x.Type == BoostCategoryType.CastleBarrier);
            var castleMasters = groups.FirstOrDefault(x => !x.Key);
            var barrierMasters = groups.FirstOrDefault(x => x.Key);
            
            // ブースト内容
            // 注目スペシャル, 城の守りパッチ
            if (castleMasters != null) {
                // First pass: only boosts whose EffectType is a castle-defense type, and
                // categories with none are skipped.
                foreach (var cm in castleMasters) {
                    var boostMasters = GetBoostMasters(masters, cm);
                    var data = boostMasters.Where(x => x.EffectType.IsCastleDefenseType()).ToArray();
                    if (0 < data.Length) {
                        yield return new NormalBoostCategoryContentModel(optionModel, syncRepository, data);
                    }
                }
            }
            
            // シールドバリア
            if (isDailyBarrierEnabled && barrierMasters != null)
            {
                // One barrier entry per barrier category holding all of its boosts, added even
                // when that category has no boosts.
                foreach (var cm in barrierMasters)
                {
                    var data = GetBoostMasters(masters, cm);
                    yield return new DailyBarrierCategoryContentModel(optionModel, syncRepository, data);
                }
            }
            
            // Third pass over the same categories with the remaining boosts. A category with both
            // kinds yields two entries: with A mixed, B non-defense only and barrier C, the order
            // is A-defense, C, A-rest, B.
            if (castleMasters != null)
            {
                foreach (var cm in castleMasters)
                {
                    var boostMasters = GetBoostMasters(masters, cm);
                    var data = boostMasters.Where(x => !x.EffectType.IsCastleDefenseType()).ToArray();
                    if (0 < data.Length)
                    {
                        yield return new NormalBoostCategoryContentModel(optionModel, syncRepository, data);
                    }
                }
            }
        }
        
        /// <summary>
        /// Scans all boost masters by CategoryId on each call, and every non-barrier category is
        /// scanned twice, once in each pass.
        /// </summary>
        private static BoostMaster[] GetBoostMasters(MasterRepository masterRepository, BoostCategoryMaster cm)
        {
            return masterRepository.BoostMasters
                .Where(bm => bm.CategoryId == cm.Id)
                .ToArray();
        }
    }
}
