/*
 * Builds a rank-ordered authority table: masters are sorted by Rank into rows, and each row lists
 * its own authority alongside one flag per master, in the input's order, telling whether that
 * master's authority includes it.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceAuthorityTableViewModel
    {
        public AllianceAuthorityTableViewModel(IEnumerable<AllianceAuthorityMaster> masters)
        {
            // ToArray runs the lazy iterator once, so the table is fixed at construction and the
            // masters sequence is not enumerated again later.
            ContentModels = ToAllianceAuthorityTableContentModels(masters).ToArray();
        }

        public AllianceAuthorityTableContentModel[] ContentModels { get; private set; }

        private IEnumerable<AllianceAuthorityTableContentModel> ToAllianceAuthorityTableContentModels(
            IEnumerable<AllianceAuthorityMaster> masters)
        {
            foreach (var master in masters.OrderBy(x => x.Rank))
            {
                AllianceAuthorityType type = master.Authority;
                yield return new AllianceAuthorityTableContentModel(
                    master.Rank, type,
                    masters
                        .Select(m => AllianceAuthorityTypeExtensions.HasFlag(m.Authority, type))
                        .ToArray());
            }
        }
    }
}
