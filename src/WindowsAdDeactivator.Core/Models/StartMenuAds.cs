/*
 * Toggle over Start_IrisRecommendations under CurrentVersion\Explorer\Advanced, storing the
 * inverse of IsEnabled.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class StartMenuAds(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "Start_IrisRecommendations";
    private const bool DefaultValue = true;
    private const string Path = @"Explorer\Advanced";

    public override string Name => _stringLocalizer["Name.StartMenuModule"];

    protected override bool GetEnabled()
    {
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    /// <summary>
    /// Enabled true writes 0, which a later GetEnabled reads back as true; false writes 1 and reads
    /// back as false.
    /// </summary>
    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
