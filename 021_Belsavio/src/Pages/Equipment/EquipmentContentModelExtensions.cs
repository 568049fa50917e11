/*
 * Turns sequences of equipment into thumbnail models, computing each item's status either for a
 * given hero id or without a hero. Both overloads are lazy Selects, so a new model is built each
 * time the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Common.Thumbnail;

namespace Belsavio.Pages.Equipment
{
    public static class EquipmentContentModelExtensions
    {
        public static IEnumerable<EquipmentContentModel> ToEquipmentContentModels(this IEnumerable<DataModels.Equipment> equipments, int valiantId)
        {
            return equipments.Select(x => new EquipmentContentModel(x, x.GetStatus(valiantId)));
        }

        /// <summary>
        /// When showColorTransition is false, every model gets Enabled. When it is true, items that
        /// are upgrading or cannot be upgraded get Disabled and the rest get Enabled.
        /// </summary>
        public static IEnumerable<EquipmentContentModel> ToEquipmentContentModels(this IEnumerable<DataModels.Equipment> equipments, bool showColorTransition)
        {
            return equipments.Select(x => new EquipmentContentModel(x, x.GetStatus())
            {
                ColorTransition = showColorTransition && (x.IsUpgrading || !x.CanUpgrade)
                    ? ThumbnailContentModelBase.ColorTransitionType.Disabled
                    : ThumbnailContentModelBase.ColorTransitionType.Enabled
            });
        }
    }
}
