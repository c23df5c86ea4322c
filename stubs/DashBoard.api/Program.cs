// Stand-in for the site's back-end API, which is not part of this code: a small working API with
// only the routes the panel's services call, over data kept in memory and loaded at start from
// seed.json. Its sign-in accepts the one admin account in appsettings.json.
using System.Security.Cryptography;
using System.Text.Json;
using DashBoard.api;
using DashBoard.models;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors();
var seed = File.ReadAllText(Path.Combine(builder.Environment.ContentRootPath, "seed.json"));
var store = JsonSerializer.Deserialize<Store>(seed, JsonSerializerOptions.Web)!;
builder.Services.AddSingleton(store);

var app = builder.Build();
app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod());
app.UseStaticFiles();

app.MapPost("api/Authentication_/login", (LoginModel login, IConfiguration configuration) =>
    login.Email == configuration["Admin:Email"] && login.Password == configuration["Admin:Password"]
        ? new LoginResult { successful = true, token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32)) }
        : new LoginResult { successful = false, error = "Wrong e-mail or password." });

app.Run();

public partial class Program { }
