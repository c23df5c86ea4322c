/*
 * Lists projects one page at a time. After the sign-in check, LoadData fetches the current page
 * and the total count, then recomputes Pages. Every paging method sets PageNumber first and then
 * reloads, so the page shown always matches PageNumber. Deleting asks for confirmation through
 * JavaScript, then deletes, reloads and shows a toast. Adding and editing leave this page with a
 * full reload to the AddProject page.
 */
using Blazored.Toast.Services;
using DashBoard.models;
using DashBoard.web.Services.ProjectServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;

namespace DashBoard.web.Pages.Projects
{
    public class ProjectsBase : ComponentBase
    {
        [Inject]
        public IProjectService ProjectService { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public IToastService toastService { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        /// <summary>
        /// Three projects per page; for example, 7 projects give 3 pages.
        /// </summary>
        public int PageSize { get; set; } = 3;
        public int PageNumber { get; set; } = 1;
        /// <summary>
        /// Set by LoadData through Calc_Pages; MoveToLastPage relies on the value from the most
        /// recent load.
        /// </summary>
        public int Pages;
        public ProjectWithCount ProjectWithCount { get; set; } = new ProjectWithCount();

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            if (!user.Identity.IsAuthenticated)
            {
                // Returning here means LoadData is never called for a signed-out user.
                NavigationManager.NavigateTo("/login", forceLoad: false, replace: false);
                return;
            }

            await LoadData();
        }

        private async Task LoadData()
        {
            ProjectWithCount = await ProjectService.GetAllProjectsWithCount(PageNumber, PageSize);
            Pages = Calc_Pages(ProjectWithCount.count);
        }

        protected void AddNewProject()
        {
            // With no id in the route, the AddProject page gets id 0 and opens in create mode.
            NavigationManager.NavigateTo("/AddProject", true);
        }

        protected void EditProject(int id)
        {
            // The id in the route puts the AddProject page into edit mode for that project.
            NavigationManager.NavigateTo($"/AddProject/{id}", true);
        }

        protected async Task DeleteProject(int id)
        {
            // showAlertWithResult must be defined in the page's scripts; only a true answer leads
            // to the delete.
            bool confirmed = await JsRuntime.InvokeAsync<bool>("showAlertWithResult", "Are you sure?",
                "This action cannot be undone.", "warning", "Yes", "No", "#d33");

            if (confirmed)
            {
                await ProjectService.DeleteProject(id);
                // The reload brings both the list and Pages up to date with the smaller count
                // before the toast appears.
                await LoadData();
                toastService.ShowSuccess("تم الحذف بنجاح");
            }
        }

        /// <summary>
        /// Rounds up so a partial last page still counts; also stores the result in Pages.
        /// </summary>
        public int Calc_Pages(int count)
        {
            // The cast to double keeps the division from truncating: with 7 projects and a page
            // size of 3, 7/3 = 2.33, which rounds up to 3. A count of 0 gives 0 pages.
            return Pages = (int)Math.Ceiling((double)count / PageSize);
        }

        public async Task MoveToFirstPage()
        {
            PageNumber = 1;
            await LoadData();
        }

        public async Task MoveToLastPage()
        {
            // With no projects, Pages is 0, so this requests page 0.
            PageNumber = Pages;
            await LoadData();
        }

        public async Task ChangePaging(int pageNumber)
        {
            PageNumber = pageNumber;
            await LoadData();
        }
    }
}
