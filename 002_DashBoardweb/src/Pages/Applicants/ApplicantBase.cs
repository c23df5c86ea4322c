/*
 * Backs a Blazor page that lists applicants one page at a time, with an optional vacancy filter
 * and deletion after a confirmation dialog. On start-up it checks that the user is signed in, then
 * loads the vacancy list and the first page of applicants. Every paging, filter and delete handler
 * first updates the shared PageNumber and VacancyId state. Each then calls LoadData, which fetches
 * that page and the total count and recomputes Pages.
 */
using DashBoard.models;
using DashBoard.web.Pages.Projects;
using DashBoard.web.Services.ApplicantServices;
using DashBoard.web.Services.VacancyServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace DashBoard.web.Pages.Applicants
{
    public class ApplicantBase : ComponentBase
    {
        [Inject]
        public IApplicantService ApplicantService { get; set; }
        [Inject]
        public IVacancyService VacancyService { get; set; }


        [Inject] protected IJSRuntime JsRuntime { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject]
        public Blazored.Toast.Services.IToastService toastService { get; set; }
        [Inject]
        public Microsoft.Extensions.Configuration.IConfiguration configuration { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject]
        private Microsoft.Extensions.Configuration.IConfiguration Configuration { get; set; }
        public int PageSize { get; set; } = 8;
        public int PageNumber { get; set; } = 1;
        public int Pages;
        // The vacancy chosen in the filter, 0 for all; every reload keeps to it.
        private int VacancyId;
        public List<Vacancy> Vacancies { get; set; } = new List<Vacancy>();
        public ApplicantWithCount ApplicantWithCount { get; set; } = new ApplicantWithCount();
        public AddProject AddProject { get; set; }

        public string ApiUrl { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            // A signed-out user is sent to the login page, and the early return skips loading any
            // data.
            if (!user.Identity.IsAuthenticated)
            {
                Navigation.NavigateTo("/login", false, false);
                return;
            }

            ApiUrl = Configuration["BaseURL"];
            Vacancies = (await VacancyService.GetAllVacancies()).ToList();
            await LoadData();
        }

        /// <summary>
        /// val is the vacancy id passed to the service; the default of 0 is what the first load
        /// uses. Both the page contents and the total count come from a single call.
        /// </summary>
        private async Task LoadData(int val = 0)
        {
            ApplicantWithCount = await ApplicantService.GetAllApplicantsWithCount(PageNumber, PageSize, val);
            Pages = Calc_Pages(ApplicantWithCount.count);
        }


        protected async Task FilterByVacancy(Microsoft.AspNetCore.Components.ChangeEventArgs args)
        {
            // int.Parse throws if the selected option value is not numeric.
            int selectedId = int.Parse(args.Value.ToString());
            // The filtered list may have fewer pages than the old one, so paging restarts at page
            // 1.
            PageNumber = 1;
            VacancyId = selectedId;
            await LoadData(selectedId);
        }


        protected async Task EditProject(int id)
        {
            // Passing true forces a full browser load of the target page instead of client-side
            // routing.
            NavigationManager.NavigateTo($"/AddProject/{id}", true);
        }



        protected async Task EditApplicant(int id)
        {
            NavigationManager.NavigateTo($"/EditApplicant/{id}", true);
        }

        protected async Task DeleteApplicant(int Id)
        {
            // The delete runs only when the JavaScript dialog resolves to true.
            bool confirmed = await JsRuntime.InvokeAsync<bool>("showAlertWithResult", "Are you sure?",
                "This action cannot be undone.", "warning", "Yes", "No", "#d33");

            if (confirmed)
            {
                await ApplicantService.DeleteApplicant(Id);
                // Reloads at the current PageNumber with the vacancy filter still applied.
                await LoadData(VacancyId);
                toastService.ShowSuccess("تم الحذف بنجاح");
            }
            else
            {
                Console.WriteLine("User canceled the action.");
            }

        }

        protected async Task AddNewProject()
        {
            NavigationManager.NavigateTo($"/AddProject", true);
        }


        /// <summary>
        /// With PageSize 8, a count of 17 gives 2.125, which rounds up to 3 pages. A count of 0
        /// gives 0 pages. The result is stored in Pages and also returned.
        /// </summary>
        public int Calc_Pages(int count)
        {
            double pages = (double)count / PageSize;
            return Pages = (int)Math.Ceiling(pages);
        }

        public async Task MoveToFirstPage()
        {
            PageNumber = 1;
            await LoadData(VacancyId);
        }

        public async Task MoveToLastPage()
        {
            // Pages comes from the most recent load, so this jumps to the last page known at that
            // time.
            PageNumber = Pages;
            await LoadData(VacancyId);
        }

        public async Task ChangePaging(int pageNumber)
        {
            PageNumber = pageNumber;
            await LoadData(VacancyId);
        }

    }
}
