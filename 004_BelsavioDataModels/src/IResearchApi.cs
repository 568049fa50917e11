/*
 * Declares the research upgrade call, which takes a request, a CancellationToken and a progress
 * reporter.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface IResearchApi
    {

        Task<UpgradeResearchResponse> UpgradeResearchAsync(UpgradeResearchRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
