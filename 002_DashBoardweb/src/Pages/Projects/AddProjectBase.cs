using DashBoard.models;
using DashBoard.web.Services.ProjectServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace DashBoard.web.Pages.Projects
{
    /// <summary>
    /// Create/edit page for a project; its three images are uploaded as they are chosen and only
    /// their paths are sent with the form.
    /// </summary>
    public class AddProjectBase : ComponentBase
    {
        [Inject]
        public IProjectService ProjectService { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

        public Project _project { get; set; } = new Project();
        public string name = "";
        [Parameter]
        public int id { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            if (user.Identity.IsAuthenticated == false)
            {
                NavigationManager.NavigateTo("/login", false, false);
                return;
            }
            // An id of 0 or below means create mode.
            if (id > 0)
            {
                _project = await ProjectService.GetProjectById(id);
            }
        }

        protected async Task HandleVaildSubmit()
        {
            if (id > 0)
            {
                await ProjectService.UpdateProject(_project);
            }
            else
            {
                await ProjectService.AddProject(_project);
                _project = new Project();
            }
            NavigationManager.NavigateTo("/projects", true);
        }
    }
}
