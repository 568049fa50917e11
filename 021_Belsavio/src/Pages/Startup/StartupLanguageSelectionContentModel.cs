/*
 * Pairs a language code with a display label that I2 Localization formats from that code.
 */
using I2.Loc;

namespace Belsavio.Pages.Startup
{
    public class StartupLanguageSelectionContentModel
    {
        public StartupLanguageSelectionContentModel(string languageCode)
        {
            this.Label = I2.Loc.I2LocalizationExtensions.FormatFromLanguageCode(languageCode);
            this.LanguageCode = languageCode;
        }

        public string Label { get; private set; }

        public string LanguageCode { get; private set; }
    }
}
