/*
 * Registers everything the pages inject. Every data service and the authentication state provider
 * take the HttpClient built by the factory Program.cs passes in. That is how the bearer header,
 * once set, travels with every request. Local storage and toasts are added for the provider and
 * the list pages.
 */
using Blazored.LocalStorage;
using Blazored.Toast;
using DashBoard.web.Services.AdminServices;
using DashBoard.web.Services.ApplicantServices;
using DashBoard.web.Services.ClientServices;
using DashBoard.web.Services.ProjectServices;
using DashBoard.web.Services.SiteServices;
using DashBoard.web.Services.VacancyServices;
using Microsoft.AspNetCore.Components.Authorization;

namespace DashBoard.web.Services
{
    public static class ServiceRegistration
    {
        /// <summary>
        /// Registers what the pages inject. One HttpClient serves every service, so the bearer
        /// header set at sign-in reaches all of them.
        /// </summary>
        public static IServiceCollection AddDashBoardServices(this IServiceCollection services, Func<IServiceProvider, HttpClient> httpClient)
        {
            // In Blazor WebAssembly a scoped service lives as long as the app, so every service
            // shares this one client.
            services.AddScoped(httpClient);
            services.AddScoped<IAuthService, AuthService>();
            services.AddScoped<IApplicantService, ApplicantService>();
            services.AddScoped<IVacancyService, VacancyService>();
            services.AddScoped<ISiteService, SiteService>();
            services.AddScoped<IProjectService, ProjectService>();
            services.AddScoped<IClientService, ClientService>();
            services.AddAuthorizationCore();
            // Registered under the base type, because pages inject AuthenticationStateProvider and
            // must receive this implementation.
            services.AddScoped<AuthenticationStateProvider, ApiAuthenticationStateProvider>();
            // ApiAuthenticationStateProvider reads authToken through the local storage service
            // registered here.
            services.AddBlazoredLocalStorage();
            services.AddBlazoredToast();
            return services;
        }
    }
}
