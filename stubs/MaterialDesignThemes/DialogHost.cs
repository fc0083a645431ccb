// Stand-in for the MaterialDesignThemes package, which is not served here: only what this project uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf;

/// <summary>
/// Wraps a window's content; <see cref="Show"/> lays a dialog over it on a dimmed backdrop.
/// </summary>
public class DialogHost : Grid
{
    private static readonly List<DialogHost> _loadedHosts = [];

    public DialogHost()
    {
        Loaded += delegate { _loadedHosts.Add(this); };
        Unloaded += delegate { _loadedHosts.Remove(this); };
    }

    /// <summary>
    /// Shows the content on the last loaded host; the task completes when a click on the backdrop
    /// closes it.
    /// </summary>
    public static Task<object?> Show(object content)
    {
        var host = _loadedHosts.LastOrDefault() ?? throw new InvalidOperationException("No loaded DialogHost.");
        var closed = new TaskCompletionSource<object?>();
        var backdrop = new Grid { Background = new SolidColorBrush(Color.FromArgb(0x99, 0, 0, 0)) };
        backdrop.Children.Add(new Border
        {
            Background = Brushes.White,
            Padding = new Thickness(24),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Child = new ContentPresenter { Content = content }
        });
        backdrop.MouseLeftButtonDown += (_, e) =>
        {
            if (e.OriginalSource != backdrop) return;
            host.Children.Remove(backdrop);
            closed.TrySetResult(null);
        };
        host.Children.Add(backdrop);
        return closed.Task;
    }
}
