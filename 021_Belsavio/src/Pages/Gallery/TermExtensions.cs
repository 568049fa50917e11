/*
 * Maps each gallery category to its localized display name. The category tiles and the selection
 * page title both use these names.
 */
using I2.Loc;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Gallery
{
    public static class TermExtensions
    {
        public static string Format(this GalleryMasterType category)
        {
            switch (category)
            {
                case GalleryMasterType.FieldBoss: return ScriptLocalization.TermDefinition_Common.Monster;
                case GalleryMasterType.Equipment: return ScriptLocalization.TermDefinition_InventoryView.Equip;
                case GalleryMasterType.Enhancer: return ScriptLocalization.TermDefinition_InventoryView.Card;
                case GalleryMasterType.Expedition: return ScriptLocalization.TermDefinition_GalleryCategoryContent.Expedition;
                // Any category not listed here gets an empty string, so a tile or page title for
                // it shows no text.
                default: return string.Empty;
            }
        }
    }
}
