/*
 * Looks up the authority flags that belong to a given alliance rank in a sequence of authority
 * master records.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class AllianceAuthorityMasterExtensions
    {
        /// <summary>
        /// First throws InvalidOperationException when no record has the requested rank. If several
        /// records share the rank, the earliest one wins.
        /// </summary>
        public static AllianceAuthorityType GetAuthorityType( this IEnumerable<AllianceAuthorityMaster> authority, int rank )
            => authority.First( x => rank == x.Rank ).Authority;
    }
}
