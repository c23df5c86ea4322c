/*
 * Lists vacancies eight per page. After the sign-in check, LoadData fetches the current page with
 * the total count and recomputes Pages. Each paging method changes PageNumber and then reloads.
 * Deleting goes through a JavaScript confirmation, the service call, a reload and a success toast.
 * Adding and editing navigate with a full reload to the AddVacancy page, which tells the two modes
 * apart by its id.
 */
using Blazored.Toast.Services;
using DashBoard.models;
using DashBoard.web.Services.VacancyServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.JSInterop;

namespace DashBoard.web.Pages.Vacancies
{
    public class VacanciesBase : ComponentBase
    {
        [Inject]
        public IVacancyService VacancyService { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public IToastService toastService { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        /// <summary>
        /// Eight per page; for example, 10 vacancies give 2 pages.
        /// </summary>
        public int PageSize { get; set; } = 8;
        public int PageNumber { get; set; } = 1;
        /// <summary>
        /// Assigned inside Calc_Pages each time LoadData runs; MoveToLastPage reads it.
        /// </summary>
        public int Pages;
        public VacancyWithCount VacancyWithCount { get; set; } = new VacancyWithCount();

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            if (!user.Identity.IsAuthenticated)
            {
                // A signed-out user is redirected before any vacancies are requested.
                NavigationManager.NavigateTo("/login", forceLoad: false, replace: false);
                return;
            }

            await LoadData();
        }

        private async Task LoadData()
        {
            VacancyWithCount = await VacancyService.GetAllVacanciesWithCount(PageNumber, PageSize);
            Pages = Calc_Pages(VacancyWithCount.count);
        }

        protected void AddNewVacancy()
        {
            // No id in the route leaves id at 0, which AddVacancy treats as create mode.
            NavigationManager.NavigateTo("/AddVacancy", true);
        }

        protected void EditVacancy(int id)
        {
            NavigationManager.NavigateTo($"/AddVacancy/{id}", true);
        }

        protected async Task DeleteVacancy(int id)
        {
            // The call waits for the user's choice; any answer other than true leaves the vacancy
            // in place.
            bool confirmed = await JsRuntime.InvokeAsync<bool>("showAlertWithResult", "Are you sure?",
                "This action cannot be undone.", "warning", "Yes", "No", "#d33");

            if (confirmed)
            {
                await VacancyService.DeleteVacancy(id);
                // Reloading after the delete refreshes the count and Pages, so the pager shrinks
                // when a page empties.
                await LoadData();
                toastService.ShowSuccess("تم الحذف بنجاح");
            }
        }

        /// <summary>
        /// Rounds up so a partial last page still counts; also stores the result in Pages.
        /// </summary>
        public int Calc_Pages(int count)
        {
            // Division in double avoids integer truncation: 10 vacancies / 8 = 1.25, which rounds
            // up to 2 pages, while exactly 8 vacancies give 1.
            return Pages = (int)Math.Ceiling((double)count / PageSize);
        }

        public async Task MoveToFirstPage()
        {
            PageNumber = 1;
            await LoadData();
        }

        public async Task MoveToLastPage()
        {
            // Uses Pages from the last load; it is 0 when there are no vacancies.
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
