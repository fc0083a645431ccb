/*
 * Starts the WPF application: it builds the dependency-injection container, applies a display
 * language chosen on the command line, then resolves and shows the main window. The order matters.
 * The container must exist before ApplyArguments so the logger is available. The culture is set
 * before the main window is resolved, so localized text read while the window is built uses the
 * chosen language.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using WindowsAdDeactivator.Core;
using WindowsAdDeactivator.Core.Models;
using WindowsAdDeactivator.Core.ViewModel;
using WindowsAdDeactivator.Pages;

namespace WindowsAdDeactivator;

public partial class App : Application
{
    private IServiceProvider _serviceProvider;
    private ILogger<App> _logger;
    protected override void OnStartup(StartupEventArgs e)
    {
        ConfigureServices();
        ApplyArguments(e.Args);

        var mainWindow = _serviceProvider.GetRequiredService<MainWindow>();

        base.OnStartup(e);

        mainWindow.Show();
    }

    private void ApplyArguments(string[] args)
    {
        // With no arguments, nothing changes and the default culture stays.
        if (args.Length < 1) return;
        var arguments = args.Distinct();

        foreach (var arg in arguments)
        {
            // This is a substring test, so any argument containing the text qualifies. For
            // "/lang=de-DE", Split gives ["/lang", "de-DE"] and val is "de-DE"; a bare "/lang"
            // gives a null val and is skipped. When several language arguments differ, the last
            // valid one wins.
            if (!arg.Contains("/lang")) continue;
            var parts = arg.Split('=');
            var val = parts.Length > 1 ? parts[1] : null;

            if (!string.IsNullOrWhiteSpace(val))
            {
                _logger?.LogInformation($"Changing message to {val} via Arguments!");

                // A name that is not a known culture throws CultureNotFoundException; the argument
                // is then skipped and the default language stays.
                CultureInfo newCulture;
                try { newCulture = CultureInfo.GetCultureInfo(val); }
                catch (CultureNotFoundException) { continue; }
                // Setting both the current and the default thread cultures covers the UI thread
                // and any threads created later.
                CultureInfo.CurrentCulture = newCulture;
                CultureInfo.CurrentUICulture = newCulture;
                CultureInfo.DefaultThreadCurrentCulture = newCulture;
                CultureInfo.DefaultThreadCurrentUICulture = newCulture;
            }
        }
    }
    
    private void ConfigureServices()
    {
        _serviceProvider = new ServiceCollection()
            .AddSingleton<MainWindow>()
            .AddViewModels()
            .AddDeactivatorModules()
            .AddPages()
            .AddLogging(builder => builder.AddConsole())
            .AddLocalization()
            .BuildServiceProvider();
        
        // The logger is resolved here, which is why ApplyArguments can log only after this method
        // has run.
        _logger = _serviceProvider.GetRequiredService<ILogger<App>>();
    }
}
