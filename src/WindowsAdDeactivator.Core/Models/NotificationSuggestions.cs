/*
 * Toggle over the Enabled value under
 * CurrentVersion\Notifications\Settings\Windows.ActionCenter.SmartOptOut, stored as the inverse of
 * IsEnabled.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class NotificationSuggestions(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "Enabled";
    private const bool DefaultValue = true;
    private const string Path = @"Notifications\Settings\Windows.ActionCenter.SmartOptOut";

    public override string Name => _stringLocalizer["Name.NotificationSuggestionsModule"];

    protected override bool GetEnabled()
    {
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    /// <summary>
    /// The nested subkey chain is created if absent before writing, so the first set also works
    /// when none of it exists.
    /// </summary>
    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
