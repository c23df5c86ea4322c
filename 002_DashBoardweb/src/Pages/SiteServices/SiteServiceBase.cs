/*
 * Backs a Blazor page that lists services one page at a time. On first render it checks the
 * authentication state: signed-out users are sent to the login page, and everyone else gets the
 * first page of services. Each paging action sets PageNumber and then calls LoadData, which
 * fetches that page and its total count and recomputes Pages. Deleting asks for confirmation
 * through a JavaScript dialog, then reloads and shows a toast. Adding and editing navigate to the
 * form page with a full page reload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DashBoard.models;
using DashBoard.web.Pages.Projects;
using DashBoard.web.Services.SiteServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using Blazored.Toast.Services;

namespace DashBoard.web.Pages.SiteServices
{
    public class SiteServiceBase:ComponentBase
    {
        [Inject]
        public ISiteService SiteService { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public IToastService toastService { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        /// <summary>
        /// Items per request. Calc_Pages divides the total count by this value.
        /// </summary>
        public int PageSize { get; set; } = 3;

        public int PageNumber { get; set; } = 1;

        public int Pages;

        public List<Service> Services { get; set; } = new List<Service>();

        public ServiceWithCount ServiceWithCount { get; set; } = new ServiceWithCount();

        public AddProject AddProject { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            // Returning here skips LoadData, so no service call is made for a signed-out user.
            if (!user.Identity.IsAuthenticated)
            {
                Navigation.NavigateTo("/login", forceLoad: false, replace: false);
                return;
            }

            await LoadData();
        }
        private async Task LoadData()
        {
            // Only the requested page comes back, along with the total count across all pages, and
            // Pages is derived from that count.
            ServiceWithCount = await SiteService.GetAllServicesWithCount(PageNumber, PageSize);
            this.Pages = Calc_Pages(ServiceWithCount.count);
        }
        protected async Task EditService(int id)
        {
            NavigationManager.NavigateTo($"/AddService/{id}",true);
        }

        protected async Task DeleteService(int proId)
        {
            // The result is true only when the dialog is confirmed, so cancelling leaves the data
            // untouched.
            bool confirmed = await JsRuntime.InvokeAsync<bool>("showAlertWithResult",
            "Are you sure?",
            "This action cannot be undone.",
            "warning",
            "Yes",
            "No",
            "#d33"
            );

            if (confirmed)
            {
                await SiteService.DeleteService(proId);
                // Reloading after the delete keeps the displayed rows and Pages in line with the
                // new total.
                await LoadData();
                toastService.ShowSuccess("تم الحذف بنجاح");

            }
            else
            {
                // User canceled the action
                Console.WriteLine("User canceled the action.");
            }
        }
        protected async Task AddNewService()
        {
            NavigationManager.NavigateTo("/AddService", true);
        }
        /// <summary>
        /// Rounds up so a partial last page counts as a page. For example, a count of 7 with
        /// PageSize 3 gives 2.33, which becomes 3, and a count of 0 gives 0.
        /// </summary>
        public int Calc_Pages(int count)
        {
            double result = ((double)count / (double)PageSize);
            return this.Pages = (int)Math.Ceiling(result);

        }
        public async Task MoveToFirstPage()
        {
            this.PageNumber = 1;
            await LoadData();
        }
        public async Task MoveToLastPage()
        {
            // Uses the Pages value from the most recent LoadData.
            this.PageNumber = this.Pages;
            await LoadData();
        }
        public async Task ChangePaging(int pageNumber)
        {
            this.PageNumber = pageNumber;
            await LoadData();
        }


    }
}
