/*
 * Row data for the detail dialog: a soldier and its position in the list, which the row view uses
 * for alternating shading.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Common.Operation
{
    public class OperationDetailSoldierContentModel
    {
        public OperationDetailSoldierContentModel(Soldier soldier, int index)
        {
            Soldier = soldier;
            Index = index;
        }

        public Soldier Soldier { get; private set; }

        public int Index { get; private set; }
    }
}
