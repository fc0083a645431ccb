/*
 * Toggle over one ContentDeliveryManager flag under CurrentVersion; IsEnabled true corresponds to
 * a stored 0.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class GeneralTipsAndAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "SubscribedContent-338389Enabled";
    private const bool DefaultValue = true;
    private const string Path = "ContentDeliveryManager";

    public override string Name => _stringLocalizer["Name.GeneralTipsAndAdsModule"];

    /// <summary>
    /// Any nonzero stored value, not only 1, reads as true and is negated here to false; a missing
    /// value behaves the same way.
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
