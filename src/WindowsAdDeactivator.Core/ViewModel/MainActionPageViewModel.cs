/*
 * View model with only an empty parameterless constructor.
 */
namespace WindowsAdDeactivator.Core.ViewModel;

public sealed class MainActionPageViewModel
{
    public MainActionPageViewModel()
    {
    }
}
