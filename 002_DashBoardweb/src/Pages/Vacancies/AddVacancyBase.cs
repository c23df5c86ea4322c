using DashBoard.models;
using DashBoard.web.Services.VacancyServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace DashBoard.web.Pages.Vacancies
{
    /// <summary>
    /// Create/edit page for a vacancy. Job requirements are edited in memory on _Vacancy and only
    /// sent when the form is submitted.
    /// </summary>
    public class AddVacancyBase : ComponentBase
    {
        [Inject]
        public IVacancyService VacancyService { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

        public Vacancy _Vacancy { get; set; } = new Vacancy();
        public JobRequirements JobRequirement { get; set; } = new JobRequirements();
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
                _Vacancy = await VacancyService.GetVacancyById(id);
            }
        }

        protected async Task HandleVaildSubmit()
        {
            if (id > 0)
            {
                await VacancyService.UpdateVacancy(_Vacancy);
            }
            else
            {
                await VacancyService.AddVacancy(_Vacancy);
                _Vacancy = new Vacancy();
            }
            NavigationManager.NavigateTo("/vacancies", true);
        }

        protected void AddJobRequirement()
        {
            // The draft is handed to the list and replaced, so the next one starts empty.
            _Vacancy.JobRequirements.Add(JobRequirement);
            JobRequirement = new JobRequirements();
        }

        protected void RemoveJobRequirement(JobRequirements item)
        {
            _Vacancy.JobRequirements.Remove(item);
            StateHasChanged();
        }
    }
}
