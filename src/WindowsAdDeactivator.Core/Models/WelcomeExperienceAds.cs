/*
 * Toggle over one ContentDeliveryManager flag under CurrentVersion; the stored value is the
 * inverse of IsEnabled.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class WelcomeExperienceAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "SubscribedContent-310093Enabled";
    private const bool DefaultValue = true;
    private const string Path = "ContentDeliveryManager";

    public override string Name => _stringLocalizer["Name.WelcomeExperienceModule"];

    protected override bool GetEnabled()
    {
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    /// <summary>
    /// Writes 0 for true and 1 for false; the subkey is created if it does not exist yet.
    /// </summary>
    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
