/*
 * Starts the WebAssembly app, mounts App on #app and registers the services with an HttpClient
 * whose base address comes from BaseURL.
 */
using DashBoard.web;
using DashBoard.web.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

builder.Services.AddDashBoardServices(sp => new HttpClient { BaseAddress = new Uri(builder.Configuration["BaseURL"]!) });

await builder.Build().RunAsync();
