/*
 * Registers the navigation pages with the service container so windows can resolve them.
 */
using Microsoft.Extensions.DependencyInjection;

namespace WindowsAdDeactivator.Pages;

public static class DependencyInjectionExtension
{
    public static IServiceCollection AddPages(this IServiceCollection services)
    {
        return services
            .AddTransient<MainActionPage>();
    }
}
