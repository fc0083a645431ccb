// Stand-in for the MaterialDesignThemes package, which is not served here: only what this project uses.
using System.Windows;
using System.Windows.Controls.Primitives;

namespace MaterialDesignThemes.Wpf;

public static class ToggleButtonAssist
{
    /// <summary>
    /// Content drawn on the switch's thumb while it is checked.
    /// </summary>
    public static readonly DependencyProperty OnContentProperty = DependencyProperty.RegisterAttached(
        "OnContent", typeof(object), typeof(ToggleButtonAssist), new PropertyMetadata(null));

    public static object? GetOnContent(ToggleButton element) => element.GetValue(OnContentProperty);

    public static void SetOnContent(ToggleButton element, object? value) => element.SetValue(OnContentProperty, value);
}
