/*
 * Single-value toggle over ShowSyncProviderNotifications under CurrentVersion\Explorer\Advanced,
 * stored as the inverse of the toggle.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class FileExplorerAdsModule(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "ShowSyncProviderNotifications";
    private const bool DefaultValue = true;
    private const string Path = @"Explorer\Advanced\";

    public override string Name => _stringLocalizer["Name.FileExplorerModule"];

    protected override bool GetEnabled()
    {
        return !RegistryHelper.CurrentVersion.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    /// <summary>
    /// Setting true writes 0 and false writes 1; an absent value reads as the default true, so the
    /// toggle starts false.
    /// </summary>
    protected override void SetEnabled(bool enabled)
    {
        RegistryHelper.CurrentVersion.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
