/*
 * Builds the module list twice, once under the invariant UI culture and once under German. It then
 * checks the first name against each language's resource text, that no name contains "Module", and
 * that every module's two names differ.
 */
using System.Globalization;
using Xunit;

namespace WindowsAdDeactivator.Core.Tests;

public class LocalizationTests
{
    [Fact]
    public void ModuleNamesComeFromTheEnglishAndGermanResources()
    {
        var original = CultureInfo.CurrentUICulture;
        try
        {
            // The invariant culture uses the neutral resources, which the asserts below take to be
            // English.
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            var english = Services.Modules().Select(m => m.Name).ToList();
            CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("de-DE");
            var german = Services.Modules().Select(m => m.Name).ToList();

            Assert.Equal("Ads in File Explorer (sync provider notifications)", english[0]);
            Assert.Equal("Werbung im Datei-Explorer (Benachrichtigungen von Synchronisierungsanbietern)", german[0]);
            Assert.All(english.Concat(german), name => Assert.DoesNotContain("Module", name));
            // Zip pairs names by position, so this relies on both builds listing the modules in
            // the same order.
            Assert.All(english.Zip(german, (en, de) => en != de), Assert.True);
        }
        finally
        {
            CultureInfo.CurrentUICulture = original;
        }
    }
}
