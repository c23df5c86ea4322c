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

app.MapGet("api/Vacancies", () => store.Vacancies);
app.MapGet("api/Vacancies/GetAllVacanciesWithCount/{num}/{size}", (int num, int size) =>
    new VacancyWithCount { Vacancies = Store.Page(store.Vacancies, num, size), count = store.Vacancies.Count });
app.MapGet("api/Vacancies/GetVacancyById/{id}", (int id) => Found(store.Vacancies.FirstOrDefault(v => v.Id == id)));
app.MapPost("api/Vacancies/AddVacancy", (Vacancy vacancy) =>
{
    vacancy.Date ??= DateTime.Today;
    return SaveVacancy(vacancy, true);
});
app.MapPut("api/Vacancies", (Vacancy vacancy) => SaveVacancy(vacancy, false));
app.MapDelete("api/Vacancies/DeleteVacancy/{id}", (int id) => Deleted(store.Vacancies.RemoveAll(v => v.Id == id)));

app.MapGet("api/Applicants/GetAllApplicantsWithCount/{num}/{size}/{val}", (int num, int size, int val) =>
{
    // val is a vacancy id; 0 lists the applicants of every vacancy.
    var matching = store.Applicants.Where(a => val == 0 || a.vacancyId == val).ToList();
    var page = Store.Page(matching, num, size);
    page.ForEach(NameVacancy);
    return new ApplicantWithCount { ApplicantFormDto = page, count = matching.Count };
});
app.MapGet("api/Applicants/GetApplicantById/{id}", (int id) =>
{
    var applicant = store.Applicants.FirstOrDefault(a => a.Id == id);
    if (applicant != null)
    {
        NameVacancy(applicant);
    }
    return Found(applicant);
});
app.MapGet("api/Applicants/GetApplicantJobRequirements/{id}", (int id) =>
{
    var applicant = store.Applicants.FirstOrDefault(a => a.Id == id);
    if (applicant == null)
    {
        return Results.NotFound();
    }
    var vacancy = store.Vacancies.FirstOrDefault(v => v.Id == applicant.vacancyId);
    return Results.Ok(new ApplicantJobQualifications
    {
        Id = applicant.Id,
        status = applicant.status,
        fullName = applicant.fullName,
        vacancyName = vacancy?.Name ?? string.Empty,
        JobRequirement = vacancy?.JobRequirements.Select(r => r.Name).ToList() ?? new List<string>(),
        ApplicantRequirement = applicant.applicantQualifications.Select(q => q.Name).ToList()
    });
});
// Answers whether the status was changed: false when there is no such applicant.
app.MapGet("api/Applicants/UpdateStatus/{id}/{sts}", (int id, int sts) =>
{
    var applicant = store.Applicants.FirstOrDefault(a => a.Id == id);
    if (applicant == null)
    {
        return false;
    }
    applicant.status = (applicantStatus)sts;
    return true;
});
app.MapDelete("api/Applicants/DeleteApplicant/{id}", (int id) => Deleted(store.Applicants.RemoveAll(a => a.Id == id)));

app.MapGet("api/Service/GetAllServicesWithCount/{num}/{size}", (int num, int size) =>
    new ServiceWithCount { Services = Store.Page(store.Services, num, size), count = store.Services.Count });
app.MapGet("api/Service/GetServiceById/{id}", (int id) => Found(store.Services.FirstOrDefault(s => s.Id == id)));
app.MapPost("api/Service/AddService", (Service service) => SaveService(service, true));
app.MapPut("api/Service", (Service service) => SaveService(service, false));
app.MapDelete("api/Service/DeleteService/{id}", (int id) => Deleted(store.Services.RemoveAll(s => s.Id == id)));

app.MapGet("api/Projects", () => store.Projects);
app.MapGet("api/Projects/GetAllProjectsWithCount/{num}/{size}", (int num, int size) =>
    new ProjectWithCount { projects = Store.Page(store.Projects, num, size), count = store.Projects.Count });
app.MapGet("api/Projects/GetProjectById/{id}", (int id) => Found(store.Projects.FirstOrDefault(p => p.Id == id)));
app.MapPost("api/Projects/AddProject", (Project project) => SaveProject(project, true));
app.MapPut("api/Projects", (Project project) => SaveProject(project, false));
app.MapDelete("api/Projects/DeleteProject/{id}", (int id) => Deleted(store.Projects.RemoveAll(p => p.Id == id)));

app.MapGet("api/Clients/GetAllClientsWithCount/{num}/{size}", (int num, int size) =>
    new ClientWithCount { Clients = Store.Page(store.Clients, num, size), count = store.Clients.Count });
app.MapDelete("api/Clients/DeleteClient/{id}", (int id) => Deleted(store.Clients.RemoveAll(c => c.Id == id)));

// Saves the file under wwwroot/images with a new name; the returned path is served from there.
app.MapPost("api/Upload/UploadImage", async (IFormFile imageFile) =>
{
    var name = Guid.NewGuid().ToString("N") + Path.GetExtension(imageFile.FileName);
    var folder = Path.Combine(app.Environment.WebRootPath, "images");
    Directory.CreateDirectory(folder);
    await using (var file = File.Create(Path.Combine(folder, name)))
    {
        await imageFile.CopyToAsync(file);
    }
    return new { path = "images/" + name, name };
}).DisableAntiforgery();

app.Run();

IResult SaveProject(Project project, bool isNew) =>
    Store.Save(store.Projects, project, p => p.Id, (p, id) => p.Id = id, isNew) ? Results.Ok(project) : Results.NotFound();

// The service's new features, benefits and deliveries get Ids too.
IResult SaveService(Service service, bool isNew)
{
    if (!Store.Save(store.Services, service, s => s.Id, (s, id) => s.Id = id, isNew))
    {
        return Results.NotFound();
    }
    Store.GiveIds(service.features, store.Services.SelectMany(s => s.features), f => f.Id, (f, id) => f.Id = id);
    Store.GiveIds(service.benifits, store.Services.SelectMany(s => s.benifits), b => b.Id, (b, id) => b.Id = id);
    Store.GiveIds(service.deliveries, store.Services.SelectMany(s => s.deliveries), d => d.Id, (d, id) => d.Id = id);
    service.features.ForEach(f => f.serviceId = service.Id);
    service.deliveries.ForEach(d => d.serviceId = service.Id);
    return Results.Ok(service);
}

void NameVacancy(ApplicantFormDto applicant) =>
    applicant.VacancyName = store.Vacancies.FirstOrDefault(v => v.Id == applicant.vacancyId)?.Name;

IResult Found<T>(T? item) => item is null ? Results.NotFound() : Results.Ok(item);
IResult Deleted(int removed) => removed > 0 ? Results.Ok() : Results.NotFound();

// The vacancy's new requirements get Ids too, and all of them point back at it.
IResult SaveVacancy(Vacancy vacancy, bool isNew)
{
    if (!Store.Save(store.Vacancies, vacancy, v => v.Id, (v, id) => v.Id = id, isNew))
    {
        return Results.NotFound();
    }
    Store.GiveIds(vacancy.JobRequirements, store.Vacancies.SelectMany(v => v.JobRequirements), r => r.Id, (r, id) => r.Id = id);
    vacancy.JobRequirements.ForEach(r => r.VacancyId = vacancy.Id);
    return Results.Ok(vacancy);
}

public partial class Program { }
