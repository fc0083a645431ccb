using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

/// <summary>
/// Three flags make up one toggle; it reads as enabled only when every flag is 0.
/// </summary>
internal sealed class SettingsAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "SubscribedContent-338393Enabled";
    private const string KeyName2 = "SubscribedContent-353694Enabled";
    private const string KeyName3 = "SubscribedContent-353696Enabled";
    private const bool DefaultValue = true;
    private const string Path = "ContentDeliveryManager";

    public override string Name => _stringLocalizer["Name.SettingsModule"];

    protected override bool GetEnabled()
    {
        // One flag turned off by hand elsewhere reads as not enabled, so setting true writes all
        // three.
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue) &&
               !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName2, DefaultValue) &&
               !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName3, DefaultValue);
    }

    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName2, !enabled);
        // Every flag is written on each set, so the three stay in step.
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName3, !enabled);
    }
}
