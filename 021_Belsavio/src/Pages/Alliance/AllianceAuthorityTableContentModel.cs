/*
 * Row data for the authority table, set only by the constructor: the row index, a display name
 * formatted from the authority type, and the permission flags in column order.
 */
using System;
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceAuthorityTableContentModel
    {
        public AllianceAuthorityTableContentModel(int index, AllianceAuthorityType type, bool[] permissions)
        {
            Index = index;
            Name = type.Format();
            // The array is stored by reference, so later changes to it show through Permissions.
            Permissions = permissions;
        }

        public int Index { get; private set; }
        public string Name { get; private set; }
        public IEnumerable<bool> Permissions { get; private set; }
    }
}
