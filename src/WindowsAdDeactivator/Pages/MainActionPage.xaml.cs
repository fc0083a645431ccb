/*
 * Builds one row per module passed in: a switch bound to the module's IsEnabled and a label with
 * its name. It also exposes a select-all property over those modules. The constructor copies the
 * modules, loads the XAML and then adds the rows, because the rows go into a container defined in
 * that markup. Every switch change raises a change notification for the select-all property, so
 * the select-all control re-reads the combined state of all modules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Extensions.Localization;
using WindowsAdDeactivator.Core.Localization;
using WindowsAdDeactivator.Core.Models;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;
using Module = WindowsAdDeactivator.Core.Models.Module;

namespace WindowsAdDeactivator.Pages;

public sealed partial class MainActionPage : Page, INotifyPropertyChanged
{
    #region Members

    private readonly List<Module> _modules;
    private readonly IStringLocalizer<AppLocalization> _stringLocalizer;

    public string SelectAllText => _stringLocalizer["Label.SelectAll"];
    public string DisableInformation => _stringLocalizer["Label.DisableInformation"];

    /// <summary>
    /// The getter is true only when every ToggleModule is enabled; with no ToggleModules at all,
    /// All returns true. The setter writes the same value to each ToggleModule and then raises the
    /// change notification.
    /// </summary>
    public bool IsAllSelectedChecked
    {
        get => _modules.OfType<ToggleModule>().All(tm => tm.IsEnabled);
        set
        {
            foreach (var toggleModule in _modules.OfType<ToggleModule>())
            {
                toggleModule.IsEnabled = value;
            }
            OnPropertyChanged(nameof(IsAllSelectedChecked));
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion
    /// <summary>
    /// InitializeComponent must run before InitModules, because ComponentContainer is created by
    /// the XAML.
    /// </summary>
    public MainActionPage(IEnumerable<Module> modules, IStringLocalizer<AppLocalization> localizer)
    {
        _modules = modules.ToList();
        _stringLocalizer = localizer;
        InitializeComponent();
        
        InitModules();
    }
    
    private void InitModules()
    {
        foreach (var module in _modules)
        {
            ComponentContainer.Children.Add(CreateFromModule(module));
        }
    }

    private UIElement CreateFromModule(Module module)
    {
        // Only ToggleModule is handled. Any other Module type throws, which aborts construction of
        // the whole page.
        return module switch
        {
            ToggleModule toggleModule => CreateToggleModuleUiElement(toggleModule),
            _ => throw new ArgumentOutOfRangeException(nameof(module), module, null)
        };
    }
    

    /// <summary>
    /// Creates a checkbox for on and off activation support for an Module.
    /// </summary>
    private UIElement CreateToggleModuleUiElement(ToggleModule toggleModule)
    {
        var grid = new Grid
        {
            Margin = new Thickness(0, 20, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Center,
        };
        // The first column sizes to the switch, and the second takes the remaining width so a long
        // name can wrap.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

        var toggleSwitch = new ToggleButton
        {
            Style = FindResource("MaterialDesignSwitchLightToggleButton") as System.Windows.Style,
            Background = Brushes.White
        };
        // IsChecked binds two-way by default, so flipping the switch writes IsEnabled back to the
        // module.
        toggleSwitch.SetBinding(ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding("IsEnabled") { Source = toggleModule });
        // Clearing OnContent leaves the switch without content in its on state.
        toggleSwitch.SetValue(MaterialDesignThemes.Wpf.ToggleButtonAssist.OnContentProperty, null);
        // Each check or uncheck re-raises the select-all notification so the select-all control
        // reflects the new combination.
        toggleSwitch.Checked += delegate { OnPropertyChanged(nameof(IsAllSelectedChecked)); };
        toggleSwitch.Unchecked += delegate { OnPropertyChanged(nameof(IsAllSelectedChecked)); };
        grid.Children.Add(toggleSwitch);
        
        var toggleText = new TextBlock
        {
            Text = toggleModule.Name,
            FontSize = 18,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(20, 0, 0, 0),
            TextWrapping = TextWrapping.Wrap,
            Foreground = Brushes.White
        };

        Grid.SetColumn(toggleSwitch, 0);
        Grid.SetColumn(toggleText, 1);

        grid.Children.Add(toggleText);
            
        return grid;
    }

    /// <summary>
    /// CallerMemberName fills in the caller's name when none is given, but the calls here pass the
    /// property name explicitly.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
