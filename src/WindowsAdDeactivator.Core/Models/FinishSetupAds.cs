/*
 * Toggle over ScoobeSystemSettingEnabled under CurrentVersion\UserProfileEngagement; the registry
 * value holds the opposite of IsEnabled.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class FinishSetupAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "ScoobeSystemSettingEnabled";
    private const bool DefaultValue = true;
    private const string Path = "UserProfileEngagement";

    public override string Name => _stringLocalizer["Name.FinishSetupModule"];

    /// <summary>
    /// An absent key or value falls back to DefaultValue true, which this negates to false.
    /// </summary>
    protected override bool GetEnabled()
    {
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
