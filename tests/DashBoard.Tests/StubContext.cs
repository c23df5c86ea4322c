using Bunit;
using DashBoard.web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace DashBoard.Tests
{
    /// <summary>
    /// Renders the panel's pages with the services the program registers (AddDashBoardServices),
    /// over the stub API served in-process with fresh seed data for each test. Local storage and
    /// the host page's functions are answered by bUnit's JS interop.
    /// </summary>
    public abstract class StubContext : BunitContext
    {
        protected readonly WebApplicationFactory<Program> Api;
        protected readonly string WebRoot = Directory.CreateTempSubdirectory().FullName;

        protected StubContext()
        {
            Api = new WebApplicationFactory<Program>().WithWebHostBuilder(host => host.UseWebRoot(WebRoot));
            Services.AddDashBoardServices(sp => Api.CreateClient());
            // bUnit puts a placeholder in the place of the authorization service; the real one decides.
            Services.AddSingleton<IAuthorizationService, DefaultAuthorizationService>();
            Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["BaseURL"] = "http://localhost/" }).Build());
            JSInterop.Mode = JSRuntimeMode.Loose;
            // Each test starts its own in-process API; under load its first answers take a while.
            DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        }

        protected NavigationManager Navigation => Services.GetRequiredService<NavigationManager>();

        protected T Stored<T>() => Api.Services.GetRequiredService<T>();

        /// <summary>
        /// Local storage holds a token, as after a sign-in.
        /// </summary>
        protected void SignIn() => JSInterop.Setup<string>("localStorage.getItem", "authToken").SetResult("\"token\"");

        /// <summary>
        /// The user's answer to the confirmation before a delete.
        /// </summary>
        protected void Confirm(bool yes) => JSInterop.Setup<bool>("showAlertWithResult", _ => true).SetResult(yes);

        protected override void Dispose(bool disposing)
        {
            Api.Dispose();
            base.Dispose(disposing);
        }
    }
}
