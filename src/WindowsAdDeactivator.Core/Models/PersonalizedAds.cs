/*
 * Toggle over the Enabled value under CurrentVersion\AdvertisingInfo, where IsEnabled true means a
 * stored 0.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class PersonalizedAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "Enabled";
    private const bool DefaultValue = true;
    private const string Path = "AdvertisingInfo";

    public override string Name => _stringLocalizer["Name.PersonalizedAdsModule"];

    /// <summary>
    /// NotificationSuggestions uses the same value name Enabled, so only Path keeps the two apart;
    /// with no key present this returns !true = false.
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
