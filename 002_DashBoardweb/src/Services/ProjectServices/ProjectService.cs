/*
 * Sends single calls through the injected HttpClient for the project endpoints: list, paged list
 * with count, get by id, add, update and delete. The read methods throw on a bad status and map a
 * JSON null body to an empty result. Update checks the status through EnsureSuccessStatusCode,
 * while delete never looks at it.
 */
using DashBoard.models;
using System.Net.Http.Json;

namespace DashBoard.web.Services.ProjectServices
{
    public class ProjectService : IProjectService
    {
        private readonly HttpClient _httpClient;
        public ProjectService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        public async Task<IEnumerable<Project>> GetAllProjects()
        {
            var Projects = await _httpClient.GetFromJsonAsync<IEnumerable<Project>>("api/Projects");
            // A JSON null body gives an empty list rather than null, so callers can enumerate the
            // result directly.
            return Projects ?? new List<Project>();
        }

        public async Task<ProjectWithCount> GetAllProjectsWithCount(int num, int size)
        {
            var Projects = await _httpClient.GetFromJsonAsync<ProjectWithCount>($"api/Projects/GetAllProjectsWithCount/{num}/{size}");
            return Projects ?? new ProjectWithCount();
        }

        public async Task<Project> AddProject(Project project)
        {
            try
            {
                var response = await _httpClient.PostAsJsonAsync("api/Projects/AddProject", project);
                if (response.IsSuccessStatusCode)
                {
                    // Returns the server's copy from the response body, not the object that was
                    // passed in.
                    return await response.Content.ReadFromJsonAsync<Project>();
                }
                else
                { 
                    // Empty Project on a non-success status; a thrown exception reaches the
                    // caller.
                    return new();
                }
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        public async Task DeleteProject(int id)
        {
            try
            {
                // As in the other clients, a refused delete does not throw.
                await _httpClient.DeleteAsync($"api/Projects/DeleteProject/{id}");
            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<Project> GetProjectById(int id)
        {
            var Projects = await _httpClient.GetFromJsonAsync<Project>($"api/Projects/GetProjectById/{id}");
            return Projects ?? new Project();
        }

        /// <summary>
        /// Throws on a failed status, unlike DeleteProject, so callers see a rejected update.
        /// </summary>
        public async Task UpdateProject(Project Project)
        {
            try
            {
                (await _httpClient.PutAsJsonAsync("api/Projects", Project)).EnsureSuccessStatusCode();
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
