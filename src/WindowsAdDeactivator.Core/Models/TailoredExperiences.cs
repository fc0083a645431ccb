/*
 * Toggle over TailoredExperiencesWithDiagnosticDataEnabled under CurrentVersion\Privacy, holding
 * the inverse of IsEnabled.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Services;

namespace WindowsAdDeactivator.Core.Models;

internal sealed class TailoredExperiences(IStringLocalizer<AppLocalization> localizer) : ToggleModule(localizer)
{
    private const string KeyName = "TailoredExperiencesWithDiagnosticDataEnabled";
    private const bool DefaultValue = true;
    private const string Path = "Privacy";

    public override string Name => _stringLocalizer["Name.TailoredExperienceModule"];

    /// <summary>
    /// A missing key or value gives the default true, negated to false; a stored 0 gives true.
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
