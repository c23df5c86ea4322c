using Blazored.LocalStorage;
using Blazored.Toast;
using DashBoard.web;
using DashBoard.web.Services.AdminServices;
using DashBoard.web.Services.ApplicantServices;
using DashBoard.web.Services.ClientServices;
using DashBoard.web.Services.ProjectServices;
using DashBoard.web.Services.SiteServices;
using DashBoard.web.Services.VacancyServices;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

// One HttpClient for every service, so the bearer header set at sign-in reaches all of them.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.Configuration["BaseURL"]!) });
builder.Services.AddScoped<IAuthService, AuthService>();
builder.Services.AddScoped<IApplicantService, ApplicantService>();
builder.Services.AddScoped<IVacancyService, VacancyService>();
builder.Services.AddScoped<ISiteService, SiteService>();
builder.Services.AddScoped<IProjectService, ProjectService>();
builder.Services.AddScoped<IClientService, ClientService>();
builder.Services.AddAuthorizationCore();
builder.Services.AddScoped<AuthenticationStateProvider, ApiAuthenticationStateProvider>();
builder.Services.AddBlazoredLocalStorage();
builder.Services.AddBlazoredToast();

await builder.Build().RunAsync();
