/*
 * Empty marker type used as the IStringLocalizer type argument by every module.
 */
namespace WindowsAdDeactivator.Core.Localization;

public sealed record AppLocalization;
