/*
 * Base for on/off modules: IsEnabled reads live registry state through GetEnabled on every access
 * and writes through SetEnabled, raising change notification only on an actual change.
 */
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;

namespace WindowsAdDeactivator.Core.Models;

public abstract class ToggleModule : Module
{
    protected ToggleModule(IStringLocalizer<AppLocalization> localizer) : base(localizer)
    {
    }

    protected abstract bool GetEnabled();

    protected abstract void SetEnabled(bool enabled);
    public bool IsEnabled
    {
        get => GetEnabled();
        set
        {
            // Skipping equal values avoids a redundant write and a spurious notification.
            if (GetEnabled() == value) return;

            SetEnabled(value);

            OnPropertyChanged();
        }
    }
}
