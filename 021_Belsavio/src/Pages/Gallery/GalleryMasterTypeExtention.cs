/*
 * Gives each gallery master type a sort key equal to its position in DisplayOrders: Equipment is
 * 0, Enhancer 1, FieldBoss 2 and Expedition 3.
 */
using Belsavio.DataModels;
using System;

namespace Belsavio.Pages.Gallery
{
    public static class GalleryMasterTypeExtention
    {
        private static readonly GalleryMasterType[] DisplayOrders = new []
        {
            GalleryMasterType.Equipment,
            GalleryMasterType.Enhancer,
            GalleryMasterType.FieldBoss,
            GalleryMasterType.Expedition,
        };

        public static int DisplayOrder(this GalleryMasterType category)
        {
            var index = Array.IndexOf(DisplayOrders, category);
            // A type missing from the array gets int.MaxValue, so it sorts after every listed
            // type.
            return index < 0 ? int.MaxValue : index;
        }
    }
}
