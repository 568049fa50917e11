/*
 * Resource values for the mock city live in the repository of the shared SyncDifferenceBuffer, and
 * this class reads and updates them there rather than keeping its own copy. InitializeResources
 * builds the starting set of five resources at 2000 each, with capacity and hourly gain taken from
 * city abilities. Update recomputes each value from the elapsed time and refreshes gain and
 * capacity. Update and Consume both write the whole set back to the buffer.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    class ResourceManager
    {
        private readonly SyncDifferenceBuffer _syncDifferenceBuffer;
        
        public RecoverableValueSet Resources => _syncDifferenceBuffer.Repository.Resources.Item;

        public ResourceManager(SyncDifferenceBuffer syncDifferenceBuffer)
        {
            // 初期化 は外で行う
            _syncDifferenceBuffer = syncDifferenceBuffer;
        }

        public void Update()
        {
            // 資源を更新する
            UpdateResources();
        }
        
        public static RecoverableValueSet InitializeResources(System.DateTime syncTime, CityAbility cityAbility)
        {
            return new RecoverableValueSet()
            {
                ServerTime = syncTime,
                Items = CreateResources(cityAbility).ToArray()
            };            
        }
        
        private void UpdateResources()
        {
            // Nothing happens until the repository holds a resource set.
            if (Resources == null) return;

            // 基準時から指定時刻まで経過した差分をリソースに加算するため
            // SyncTimeから経過した差分を取得する

            var repository = _syncDifferenceBuffer.Repository;
            var elapsedTime = repository.Time.ElapsedTimeSpan;
            
            // upDateの値は時間経過して設置した増加量を加算
            foreach (var resource in Resources.Items)
            {
                // The value is projected over the elapsed time and floored at 0. The gain and
                // capacity are then refreshed from the current city abilities for later calls.
                resource.Value = System.Math.Max(0, resource.GetCurrent(elapsedTime));
                resource.HourlyIncrement = repository.CityAbility.GetActiveBoostedGainedValue(resource.Code);
                resource.Capacity = repository.CityAbility.ResourceCapacity;
            }
            
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.Resources, Resources);
        }

        public void Consume(ParameterIndexedValue resource)
        {
            // Throws if the set has no entry with that code. The subtraction is clamped so stock
            // never goes below 0; for example 2000 minus 2500 gives 0.
            var have = Resources.Items.First(x => x.Code == resource.Code);
            have.Value -= resource.Value;
            if (have.Value < 0) have.Value = 0;
            
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.Resources, Resources);
        }
        
        public void Consume(IEnumerable<ParameterIndexedValue> resources)
        {
            if (resources == null) return;
            // Each item writes the whole set to the buffer again.
            foreach (var r in resources) Consume(r);
        }

        /// <summary>
        /// Lazy iterator that InitializeResources materializes with ToArray. All five resources
        /// share one capacity and get their own hourly gain, each read from the city abilities.
        /// </summary>
        private static IEnumerable<RecoverableValue> CreateResources(IAbilityRepository repository)
        {
            // リソースの収集量
            var resourceCapacity = repository.Abilities.Get(AbilityCode.ResourceCapacity.With(AbilityType.Value), false);

            var codes = new[]
            {
                ParameterCode.Wood,
                ParameterCode.Stone,
                ParameterCode.Ore,
                ParameterCode.Food,
                ParameterCode.Coin,
            };

            foreach (var code in codes)
            {
                var hourlyIncrement = repository.Abilities.Get(
                    code.Ability().With(AbilityType.Value), false);
                yield return CreateResourceProduction(code, 2000, resourceCapacity, hourlyIncrement);
            }
        }

        private static RecoverableValue CreateResourceProduction(
            ParameterCode code, int quantity, int? capacity = null, int? income = null, int? outgo = null)
        {
            return new RecoverableValue
            {
                Code = code,
                Value = quantity,
                HourlyIncrement = income,
                Capacity = capacity,
                HourlyDecrement = outgo
            };
        }
    }
}
