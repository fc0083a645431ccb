/*
 * Registers the modules with logging and localization, then resolves every Module from a new
 * provider, so each call gets its own container.
 */
using Microsoft.Extensions.DependencyInjection;
using WindowsAdDeactivator.Core.Models;

namespace WindowsAdDeactivator.Core.Tests;

/// <summary>
/// The modules as App.ConfigureServices joins them.
/// </summary>
internal static class Services
{
    public static List<Module> Modules() => new ServiceCollection()
        .AddDeactivatorModules()
        .AddLogging()
        .AddLocalization()
        .BuildServiceProvider()
        .GetServices<Module>()
        .ToList();
}
