/*
 * Supplies the language dialog's list items: one content model for each code from I2 Localization,
 * rebuilt on every access.
 */
using System.Linq;

namespace Belsavio.Pages.Startup
{
    public class StartupLanguageSelectionDialogModel
    {
        public StartupLanguageSelectionContentModel[] LanguageContents
        {
            get
            {
                return I2.Loc.I2LocalizationExtensions.GetLanguageCodes()
                    .Select(x => new StartupLanguageSelectionContentModel(x)).ToArray();
            }
        }
    }
}
