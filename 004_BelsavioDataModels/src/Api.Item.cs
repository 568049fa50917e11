/*
 * Wraps four Item endpoints as private async methods. Each one sends a single POST through the
 * shared _client and returns its typed response. Every method follows the same steps: it reports
 * OnRequest with the endpoint name and argument, then awaits the shared _lock, posts, releases the
 * lock and reports OnResponse. Because all four wait on the same _lock, a pending call can hold
 * back the others.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public partial class Api
    {
        async Task<CreateEquipmentResponse> _acquireEquipment(CreateEquipmentRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("CreateEquipment", arg);
            CreateEquipmentResponse res = null;
            // acquired records whether WaitAsync returned, so the finally block releases only a
            // lock this call actually took; if ct cancels during the wait, nothing is released.
            bool acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<CreateEquipmentRequest, CreateEquipmentResponse>("CreateEquipment", "/Item/createEquipment", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired)
                    _lock.Release();

                // OnResponse sits in finally, so it is reported even when the wait or post throws,
                // in which case res is still null.
                OnResponse("CreateEquipment", res);
            }

            return res;
        }

        async Task<UpgradeEquipmentResponse> _upgradeEquipment(UpgradeEquipmentRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("UpgradeEquipment", arg);
            UpgradeEquipmentResponse res = null;
            bool acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<UpgradeEquipmentRequest, UpgradeEquipmentResponse>("UpgradeEquipment", "/Item/upgradeEquipment", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired)
                    _lock.Release();

                OnResponse("UpgradeEquipment", res);
            }

            return res;
        }

        async Task<GetSmithyInfoResponse> _getSmithyInfo(CancellationToken ct = default, IProgress<float> progress = null)
        {
            // This endpoint takes no argument, so null is reported and posted with the Null type
            // parameter.
            OnRequest("GetSmithyInfo", null);
            GetSmithyInfoResponse res = null;
            bool acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<Null, GetSmithyInfoResponse>("GetSmithyInfo", "/Item/getSmithyInfo", null, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired)
                    _lock.Release();

                OnResponse("GetSmithyInfo", res);
            }

            return res;
        }

        async Task<AcquireSmithyInfoCraftedResponse> _acquireSmithyInfoCrafted(AcquireSmithyInfoCraftedRequest arg, CancellationToken ct = default, IProgress<float> progress = null)
        {
            OnRequest("AcquireSmithyInfoCrafted", arg);
            AcquireSmithyInfoCraftedResponse res = null;
            bool acquired = false;

            try
            {
                await _lock.WaitAsync(ct);
                acquired = true;
                res = await _client.Post<AcquireSmithyInfoCraftedRequest, AcquireSmithyInfoCraftedResponse>("AcquireSmithyInfoCrafted", "/Item/acquireSmithyInfoCrafted", arg, false, ct, progress).ConfigureAwait(false);
            }
            finally
            {
                if (acquired)
                    _lock.Release();

                OnResponse("AcquireSmithyInfoCrafted", res);
            }

            // Any exception from the wait or post skips this return, so a returned null can only
            // come from the post itself.
            return res;
        }
    }
}
