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

        /// <summary>
        /// The color of the mask behind the zoomed image; the engine stand-in draws none.
        /// </summary>
        public UnityEngine.Color MaskColor { get; set; }

        /// <summary>
        /// Shows the zoom dialog, modal, on the group over a mask of maskColor until it closes.
        /// </summary>
        public System.Threading.Tasks.Task ShowAndHide(TaskNavigation.Navigatables.Dialogs.DialogGroup group, UnityEngine.Color maskColor)
        {
            MaskColor = maskColor;
            return group.ShowModalDialogAsync(this);
        }
    }
}
