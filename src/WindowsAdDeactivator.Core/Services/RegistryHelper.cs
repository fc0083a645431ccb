/*
 * Extension helpers that store booleans as Int32 registry values, plus a shared writable handle to
 * HKCU CurrentVersion that most modules use as their base key.
 */
using Microsoft.Win32;

namespace WindowsAdDeactivator.Core.Services;

internal static class RegistryHelper
{
    private const string CurrentVersionPath = @"Software\Microsoft\Windows\CurrentVersion\";
    /// <summary>
    /// Opened writable once at type initialization; if the key cannot be opened, the exception
    /// surfaces as a TypeInitializationException on first use.
    /// </summary>
    public static readonly RegistryKey CurrentVersion =
        Registry.CurrentUser.OpenSubKey(CurrentVersionPath, true) ?? throw new InvalidOperationException();

    public static bool GetBoolFromInt32(this RegistryKey registryKey, string path, string key, bool defaultValue)
    {
        using var subKey = registryKey.OpenSubKey(path, false);
        if (subKey is null)
        {
            return defaultValue;
        }
        
        // A missing value also falls back; a present value goes through Convert.ToInt32, so 2
        // reads true and 0 reads false.
        if (subKey.GetValue(key) is not { } val) return defaultValue;
        
        return Convert.ToInt32(val) != 0;
    }

    public static void SetBoolFromInt32(this RegistryKey registryKey, string path, string key, bool value)
    {
        // Opens the subkey for writing, or creates the subkey chain when it is absent.
        using var subKey = registryKey.OpenSubKey(path, true) ?? registryKey.CreateSubKey(path, true);
        subKey.SetValue(key, value ? 1 : 0);
    }
}
