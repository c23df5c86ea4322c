/*
 * Shows one applicant's details, compares them with the vacancy's requirements and lets the user
 * change the applicant's status. A signed-out user is sent to /login before anything loads, so
 * Applicant and Qualifications keep their empty defaults. Otherwise the page loads the applicant
 * and the requirement comparison by the route id. MarkStatus then turns the status into CSS
 * classes stored on Qualifications. Because those classes live on that object, MarkStatus has to
 * run again whenever the object is replaced or its status changes.
 */
using DashBoard.models;
using DashBoard.web.Services.ApplicantServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;

namespace DashBoard.web.Pages.Applicants
{
    /// <summary>
    /// Shows one applicant against the vacancy's requirements and sets the applicant's status.
    /// </summary>
    public class EditApplicantBase : ComponentBase
    {
        [Inject]
        public IApplicantService ApplicantService { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject]
        private IConfiguration Configuration { get; set; }
        [Parameter]
        public int id { get; set; }

        /// <summary>
        /// Start as empty objects so the markup has something to bind to before the awaits in
        /// OnInitializedAsync finish.
        /// </summary>
        public ApplicantForm Applicant { get; set; } = new ApplicantForm();
        public ApplicantJobQualifications Qualifications { get; set; } = new ApplicantJobQualifications();
        public string ApiUrl { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;

            if (!user.Identity.IsAuthenticated)
            {
                Navigation.NavigateTo("/login", false, false);
                return;
            }

            // Reads the same BaseURL key that Program.cs uses for the HttpClient's base address.
            ApiUrl = Configuration["BaseURL"];
            Applicant = await ApplicantService.GetApplicantById(id);
            Qualifications = await ApplicantService.GetApplicantJobRequirements(id);
            // A freshly loaded Qualifications carries none of the button classes, so they are set
            // here.
            MarkStatus();
        }

        protected async Task UpdateStatus(applicantStatus status)
        {
            // The buttons change only when the server reports the status changed.
            if (await ApplicantService.UpdateStatus(id, (int)status))
            {
                // The status is set locally instead of reloading, because the server has just
                // confirmed this exact change.
                Qualifications.status = status;
                MarkStatus();
            }
        }

        /// <summary>
        /// btnActive1 to btnActive4 style the buttons of the four statuses in their order; only the
        /// current status's button is marked.
        /// </summary>
        private void MarkStatus()
        {
            Qualifications.btnActive1 = ButtonClass(applicantStatus.جديد);
            Qualifications.btnActive2 = ButtonClass(applicantStatus.إنتظار);
            Qualifications.btnActive3 = ButtonClass(applicantStatus.مقبول);
            Qualifications.btnActive4 = ButtonClass(applicantStatus.مرفوض);
            // Two statuses have their own colour; any other status, such as جديد or إنتظار, falls
            // to the warning arm.
            Qualifications.Sclass = Qualifications.status switch
            {
                applicantStatus.مقبول => "text-success",
                applicantStatus.مرفوض => "text-danger",
                _ => "text-warning"
            };
        }

        /// <summary>
        /// For example, when the status is مقبول, btnActive3 gets "btn-primary active" and the
        /// other three get the outline class.
        /// </summary>
        private string ButtonClass(applicantStatus status) =>
            Qualifications.status == status ? "btn-primary active" : "btn-outline-primary";
    }
}
