/*
 * Contract for project operations: an unpaged list, listing by num and size into a
 * ProjectWithCount, and add, fetch, update and delete.
 */
using DashBoard.models;

namespace DashBoard.web.Services.ProjectServices
{
    public interface IProjectService
    {
        Task<IEnumerable<Project>> GetAllProjects();
        Task<ProjectWithCount> GetAllProjectsWithCount(int num, int size);
        Task<Project> AddProject(Project Project);
        Task DeleteProject(int id);
        Task<Project> GetProjectById(int id);
        Task UpdateProject(Project Project);
    }
}
