/*
 * Registers the main page view model as transient, giving a new instance per resolution.
 */
using Microsoft.Extensions.DependencyInjection;

namespace WindowsAdDeactivator.Core.ViewModel;

public static class DependencyInjectionExtension
{
    public static IServiceCollection AddViewModels(this IServiceCollection services) =>
        services.AddTransient<MainActionPageViewModel>();
}
