/*
 * Exercises the toggle modules against the current-user registry. Each test starts with every
 * listed value removed, builds fresh modules, flips IsEnabled and reads the raw values back. The
 * _values table drives most checks: for each module it lists the values the module owns and the
 * number that blocks the feature. Switching a module on writes that number and switching it off
 * writes one minus it. The tests cover round trips, missing or unusual numbers, change
 * notification, and modules that span several values.
 */
using System.ComponentModel;
using Microsoft.Win32;
using WindowsAdDeactivator.Core.Models;
using Xunit;

namespace WindowsAdDeactivator.Core.Tests;

/// <summary>
/// Runs on Mono's registry; paths keep each module's own spelling, since Mono caches each spelling
/// apart.
/// </summary>
public class ModuleTests
{
    /// <summary>
    /// The trailing backslash lets subkey names be appended directly, which ContentDelivery relies
    /// on.
    /// </summary>
    private const string CurrentVersion = @"Software\Microsoft\Windows\CurrentVersion\";
    private const string ContentDelivery = CurrentVersion + "ContentDeliveryManager";

    /// <summary>
    /// Every value a module writes, in registration order, with the number that blocks the feature.
    /// </summary>
    private static readonly (string Module, string Path, string Name, int Blocked)[] _values =
    [
        ("FileExplorerAdsModule", CurrentVersion + @"Explorer\Advanced\", "ShowSyncProviderNotifications", 0),
        ("LockScreenTipsAndAds", ContentDelivery, "RotatingLockScreenOverlayEnabled", 0),
        ("LockScreenTipsAndAds", ContentDelivery, "SubscribedContent-338387Enabled", 0),
        ("SettingsAds", ContentDelivery, "SubscribedContent-338393Enabled", 0),
        ("SettingsAds", ContentDelivery, "SubscribedContent-353694Enabled", 0),
        ("SettingsAds", ContentDelivery, "SubscribedContent-353696Enabled", 0),
        ("GeneralTipsAndAds", ContentDelivery, "SubscribedContent-338389Enabled", 0),
        ("FinishSetupAds", CurrentVersion + "UserProfileEngagement", "ScoobeSystemSettingEnabled", 0),
        ("WelcomeExperienceAds", ContentDelivery, "SubscribedContent-310093Enabled", 0),
        ("StartMenuAds", CurrentVersion + @"Explorer\Advanced", "Start_IrisRecommendations", 0),
        ("TailoredExperiences", CurrentVersion + "Privacy", "TailoredExperiencesWithDiagnosticDataEnabled", 0),
        ("PersonalizedAds", CurrentVersion + "AdvertisingInfo", "Enabled", 0),
        ("NotificationSuggestions", CurrentVersion + @"Notifications\Settings\Windows.ActionCenter.SmartOptOut", "Enabled", 0),
        ("EdgeSearchBarWidget", @"Software\Policies\Microsoft\Edge", "WebWidgetAllowed", 0),
        ("BingResultsInSearch", CurrentVersion + "Search", "BingSearchEnabled", 0),
        ("BingResultsInSearch", @"Software\Policies\Microsoft\Windows\Explorer", "DisableSearchBoxSuggestions", 1),
    ];

    /// <summary>
    /// xUnit creates a new class instance for every fact, so each test gets its own modules and no
    /// IsEnabled state carries over.
    /// </summary>
    private readonly List<Module> _modules;

    public ModuleTests()
    {
        // Windows always has this key; a fresh Mono registry does not.
        Registry.CurrentUser.CreateSubKey(CurrentVersion);
        // Leaves every listed value missing, which the modules read as not enabled.
        Clear(_values);
        _modules = Services.Modules();
    }

    private static void Clear(IEnumerable<(string Module, string Path, string Name, int Blocked)> values)
    {
        // A missing key gives null and skips the delete, and passing false makes DeleteValue
        // ignore a missing value.
        foreach (var v in values) Registry.CurrentUser.OpenSubKey(v.Path, true)?.DeleteValue(v.Name, false);
    }

    /// <summary>
    /// Single throws unless exactly one module has this class name, and the cast fails for any
    /// module that is not a ToggleModule.
    /// </summary>
    private ToggleModule Get(string name) => (ToggleModule)_modules.Single(m => m.GetType().Name == name);

    private static object? Read(string path, string name) => Registry.CurrentUser.OpenSubKey(path)?.GetValue(name);

    /// <summary>
    /// CreateSubKey creates any missing keys along the path, so writes also work on a fresh
    /// registry.
    /// </summary>
    private static void Write(string path, string name, int value) =>
        Registry.CurrentUser.CreateSubKey(path).SetValue(name, value);

    [Fact]
    public void EachModuleWritesItsBlockedValuesAndReadsThemBack()
    {
        // Distinct keeps first-seen order, so this also asserts that the modules come out in table
        // order, one instance per class.
        Assert.Equal(_values.Select(v => v.Module).Distinct(), _modules.Select(m => m.GetType().Name));
        foreach (var module in _modules.Cast<ToggleModule>())
        {
            var values = _values.Where(v => v.Module == module.GetType().Name).ToList();

            module.IsEnabled = true;
            Assert.All(values, v => Assert.Equal(v.Blocked, Read(v.Path, v.Name)));
            Assert.True(module.IsEnabled);

            module.IsEnabled = false;
            // Off writes the opposite number: 1 − 0 = 1 for most values, and 1 − 1 = 0 for
            // DisableSearchBoxSuggestions.
            Assert.All(values, v => Assert.Equal(1 - v.Blocked, Read(v.Path, v.Name)));
            Assert.False(module.IsEnabled);
        }
    }

    [Fact]
    public void MissingValueReadsAsDefaultAndAnyNonzeroNumberAsSet()
    {
        var bing = Get("BingResultsInSearch");
        Assert.False(bing.IsEnabled);

        // 0 is the blocked value here, and 2 on the next line counts as set just like the blocked
        // 1, so both values block and the module reads enabled.
        Write(CurrentVersion + "Search", "BingSearchEnabled", 0);
        Write(@"Software\Policies\Microsoft\Windows\Explorer", "DisableSearchBoxSuggestions", 2);
        Assert.True(bing.IsEnabled);
    }

    [Fact]
    public void OnlyAChangeWritesAndRaisesPropertyChanged()
    {
        var module = Get("PersonalizedAds");
        var raised = new List<string?>();
        ((INotifyPropertyChanged)module).PropertyChanged += (_, e) => raised.Add(e.PropertyName);

        // Everything is already missing and reads false, so this assignment must neither create
        // the value nor raise an event.
        module.IsEnabled = false;
        Assert.Null(Read(CurrentVersion + "AdvertisingInfo", "Enabled"));
        Assert.Empty(raised);

        module.IsEnabled = true;
        // The repeated assignment changes nothing, so exactly one notification is expected.
        module.IsEnabled = true;
        Assert.Equal(["IsEnabled"], raised);
    }

    [Fact]
    public void MultiKeyModulesReadEnabledOnlyWhenEveryKeyBlocksAndEnablingBlocksThemAll()
    {
        // In the table, only LockScreenTipsAndAds, SettingsAds and BingResultsInSearch own more
        // than one value.
        foreach (var group in _values.GroupBy(v => v.Module).Where(g => g.Count() > 1))
        {
            foreach (var (_, path, name, blocked) in group)
            {
                // Each pass blocks just one value of the group. That must still read as not
                // enabled, and enabling must then write every value in the group.
                Clear(group);
                Write(path, name, blocked);
                var module = Get(group.Key);
                Assert.False(module.IsEnabled);

                module.IsEnabled = true;
                Assert.All(group, v => Assert.Equal(v.Blocked, Read(v.Path, v.Name)));
            }
        }
    }
}
