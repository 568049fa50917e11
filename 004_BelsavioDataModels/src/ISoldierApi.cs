/*
 * Declares soldier calls: registering a creation job, deleting soldiers, healing wounded ones, and
 * sending reinforcements home. Crystal castle reinforcements are recalled through a separate
 * member with its own request type. Every member takes a request, a CancellationToken and an
 * IProgress<float>, and returns a Task of its own response type.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface ISoldierApi
    {
        /// <summary>
        /// 兵器を作成ジョブを登録します。
        /// </summary>
        Task<CreateSoldierResponse> CreateSoldierAsync(CreateSoldierRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 兵器を削除する
        /// </summary>
        Task<DeleteSoldierResponse> DeleteSoldierAsync(DeleteSoldierRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 傷病兵を治療します。
        /// </summary>
        Task<HealSoldierResponse> HealSoldierAsync(HealSoldierRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
        /// <summary>
        /// 支援を帰還させます。
        /// </summary>
        Task<GoBackReinforcementResponse> GoBackReinforcementAsync(GoBackReinforcementRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// クリスタルキャッスルへの支援を帰還させます。
        /// </summary>
        Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(GoBackCrystalCastleReinforcementRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
