/*
 * Switches the I2 localization language and checks that the generated term accessor follows the
 * switch, and that en is among the listed language codes.
 */
using I2.Loc;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>
    /// Shares the Engine collection, since the current language is global state.
    /// </summary>
    [Collection("Engine")]
    public class I2LocTests
    {
        [Fact]
        public void TermFollowsTheCurrentLanguage()
        {
            I2LocalizationExtensions.ChangeCurrentLanguage("ja");
            // The same term returns its ja text while ja is current.
            Assert.Equal("アカウント", ScriptLocalization.TermDefinition_StartupTitleView.Account);
            I2LocalizationExtensions.ChangeCurrentLanguage("en");
            Assert.Equal("en", LocalizationManager.CurrentLanguageCode);
            Assert.Equal("Account", ScriptLocalization.TermDefinition_StartupTitleView.Account);
            Assert.Contains("en", I2LocalizationExtensions.GetLanguageCodes());
        }
    }
}
