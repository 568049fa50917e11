using System;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Audio;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.Common.Thumbnail;
using Object = UnityEngine.Object;

namespace Belsavio.Pages.Equipment
{
    /// <summary>
    /// Immutable holder of the equipment to enlarge.
    /// </summary>
    public class EquipmentDetailZoomDialogModel
    {
        public EquipmentDetailZoomDialogModel(Belsavio.DataModels.Equipment equipment)
        {
            Equipment = equipment;
        }

        public Belsavio.DataModels.Equipment Equipment { get; private set; }
    }
}
