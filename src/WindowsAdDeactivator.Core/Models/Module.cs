/*
 * Abstract base for modules that supply their own Name, get a string localizer from the
 * constructor, and raise change notifications for data binding.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;

namespace WindowsAdDeactivator.Core.Models;

public abstract class Module(IStringLocalizer<AppLocalization> localizer) : INotifyPropertyChanged
{
    public abstract string Name { get; }

    protected IStringLocalizer<AppLocalization> _stringLocalizer { get; } = localizer;

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills caller with the calling member's name, so a property setter can call
    /// OnPropertyChanged() with no argument.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string? caller = "")
    {
        // With no subscribers the event is null and nothing is raised.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
    }
}
