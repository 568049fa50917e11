/*
 * Extension methods that give each soldier operation on ISoldierApi two shorter call forms. One
 * form takes a prebuilt request and passes a default CancellationToken and no progress reporter.
 * The other builds the request from loose arguments and forwards the caller's token and progress.
 * Both forms end in the interface's full three-argument method, so that method alone does the real
 * work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
    public static class ISoldierApiExtensions {
        /// <summary>
        /// new CancellationToken() is a token that can never be cancelled, so a call started
        /// through this overload cannot be cancelled by the caller. Null is passed where a progress
        /// reporter would go.
        /// </summary>
        public static Task<CreateSoldierResponse> CreateSoldierAsync(this ISoldierApi api, CreateSoldierRequest arg) => api.CreateSoldierAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// The instantly flag goes into the request beside the soldier, and the optional token and
        /// progress pass through unchanged.
        /// </summary>
        public static Task<CreateSoldierResponse> CreateSoldierAsync(this ISoldierApi api, Soldier soldier, bool instantly, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.CreateSoldierAsync(new Belsavio.DataModels.CreateSoldierRequest(soldier, instantly), ct, progress);
        public static Task<DeleteSoldierResponse> DeleteSoldierAsync(this ISoldierApi api, DeleteSoldierRequest arg) => api.DeleteSoldierAsync(arg, new CancellationToken(), null);
        public static Task<DeleteSoldierResponse> DeleteSoldierAsync(this ISoldierApi api, Soldier soldier, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.DeleteSoldierAsync(new Belsavio.DataModels.DeleteSoldierRequest(soldier), ct, progress);
        public static Task<HealSoldierResponse> HealSoldierAsync(this ISoldierApi api, HealSoldierRequest arg) => api.HealSoldierAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// The soldiers sequence goes to the HealSoldierRequest constructor, so it is read however
        /// that constructor reads it. The instantly and isLightMode flags travel with it.
        /// </summary>
        public static Task<HealSoldierResponse> HealSoldierAsync(this ISoldierApi api, IEnumerable<Soldier> soldiers, bool instantly, bool isLightMode, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.HealSoldierAsync(new Belsavio.DataModels.HealSoldierRequest(soldiers, instantly, isLightMode), ct, progress);
        public static Task<GoBackReinforcementResponse> GoBackReinforcementAsync(this ISoldierApi api, GoBackReinforcementRequest arg) => api.GoBackReinforcementAsync(arg, new CancellationToken(), null);
        /// <summary>
        /// Only a numeric id is needed to build the request, and the same holds for the crystal
        /// castle variant below.
        /// </summary>
        public static Task<GoBackReinforcementResponse> GoBackReinforcementAsync(this ISoldierApi api, int id, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.GoBackReinforcementAsync(new GoBackReinforcementRequest(id), ct, progress);
        public static Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(this ISoldierApi api, GoBackCrystalCastleReinforcementRequest arg) => api.GoBackCrystalCastleReinforcementAsync(arg, new CancellationToken(), null);
        public static Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(this ISoldierApi api, int id, CancellationToken ct = new CancellationToken(), IProgress<float> progress = null) => api.GoBackCrystalCastleReinforcementAsync(new GoBackCrystalCastleReinforcementRequest(id), ct, progress);
    }
}
