/*
 * Registers each toggle module as a transient Module service, so resolving IEnumerable<Module>
 * yields twelve new instances in the listed order on every resolution. A module class appears in
 * that list only once it is registered here.
 */
using Microsoft.Extensions.DependencyInjection;

namespace WindowsAdDeactivator.Core.Models;

public static class DependencyInjectionExtension
{
    public static IServiceCollection AddDeactivatorModules(this IServiceCollection services) =>
        services
            .AddTransient<Module, FileExplorerAdsModule>()
            .AddTransient<Module, LockScreenTipsAndAds>()
            .AddTransient<Module, SettingsAds>()
            .AddTransient<Module, GeneralTipsAndAds>()
            .AddTransient<Module, FinishSetupAds>()
            .AddTransient<Module, WelcomeExperienceAds>()
            .AddTransient<Module, StartMenuAds>()
            .AddTransient<Module, TailoredExperiences>()
            .AddTransient<Module, PersonalizedAds>()
            .AddTransient<Module, NotificationSuggestions>()
            .AddTransient<Module, EdgeSearchBarWidget>()
            .AddTransient<Module, BingResultsInSearch>();
}
