/*
 * Toggle spanning two registry values: BingSearchEnabled under CurrentVersion\Search and
 * DisableSearchBoxSuggestions under the HKCU Explorer policies key. Setting writes both, the first
 * inverted and the second as given.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Win32;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class BingResultsInSearch(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "BingSearchEnabled";
    private const string KeyName2 = "DisableSearchBoxSuggestions";
    private const bool DefaultValue = true;
    /// <summary>
    /// Relative to the CurrentVersion key held by RegistryHelper, while Path2 is rooted at HKCU
    /// itself.
    /// </summary>
    private const string Path = "Search";
    private const string Path2 = @"Software\Policies\Microsoft\Windows\Explorer";

    public override string Name => _stringLocalizer["Name.BingResultsInSearchModule"];

    protected override bool GetEnabled()
    {
        // Reads as blocked only if both keys block; with neither value present it reads false,
        // because the first key defaults to true.
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue) &&
               Registry.CurrentUser.GetBoolFromInt32(Path2, KeyName2, false);
    }

    /// <summary>
    /// With enabled true this writes BingSearchEnabled=0 and DisableSearchBoxSuggestions=1, which
    /// GetEnabled reads back as !false &amp;&amp; true = true.
    /// </summary>
    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
        Registry.CurrentUser.SetBoolFromInt32(Path2, KeyName2, enabled);
    }
}
