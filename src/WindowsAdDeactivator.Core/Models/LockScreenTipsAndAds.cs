using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

/// <summary>
/// Covers two flags; reading reports enabled only when both are 0.
/// </summary>
internal sealed class LockScreenTipsAndAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "RotatingLockScreenOverlayEnabled";
    private const string KeyName2 = "SubscribedContent-338387Enabled";
    private const bool DefaultValue = true;
    private const string Path = "ContentDeliveryManager";

    public override string Name => _stringLocalizer["Name.LockScreenModule"];

    protected override bool GetEnabled()
    {
        // A partly set state reads as not enabled, so setting true writes both flags again.
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue) &&
               !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName2, DefaultValue);
    }

    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
        // Both flags are always written together, so after a set they match.
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName2, !enabled);
    }
}
