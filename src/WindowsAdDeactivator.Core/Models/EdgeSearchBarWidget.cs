/*
 * Single-value toggle over the Edge policy value WebWidgetAllowed under HKCU, stored as the
 * inverse of IsEnabled.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Win32;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class EdgeSearchBarWidget(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "WebWidgetAllowed";
    private const bool DefaultValue = true;
    private const string Path = @"Software\Policies\Microsoft\Edge";

    public override string Name => _stringLocalizer["Name.EdgeSearchBarWidgetModule"];

    /// <summary>
    /// A missing key or value reads as the default true, so the toggle reports false until written;
    /// a stored 0 reports true.
    /// </summary>
    protected override bool GetEnabled()
    {
        return !Registry.CurrentUser.GetBoolFromInt32(Path, KeyName, DefaultValue);
    }

    protected override void SetEnabled(bool enabled)
    {
        Registry.CurrentUser.SetBoolFromInt32(Path, KeyName, !enabled);
    }
}
