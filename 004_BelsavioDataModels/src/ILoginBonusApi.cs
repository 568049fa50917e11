/*
 * Declares the login bonus read call, which takes a request, a CancellationToken and a progress
 * reporter.
 */
using System;
using System.Threading.Tasks;


namespace Belsavio.DataModels
{
    public interface ILoginBonusApi
    {
        /// <summary>
        /// ログインボーナスの既読処理を行います。
        /// </summary>
        Task<ReadLoginBonusResponse> ReadLoginBonusAsync(ReadLoginBonusRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);
    }
}
