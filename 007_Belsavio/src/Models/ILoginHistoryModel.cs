/*
 * Stored login histories, updated per home world, account and token, with each change also written
 * out.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    public interface ILoginHistoryModel
    {
        IEnumerable<ClientLoginHistoryData> Histories { get; }
        void UpdateAndWrite(int homeWorldId, string portableAccountId, string loginToken);
        void DeleteLoginTokenAndWrite(string loginToken);
    }
}
