/*
 * Wraps the applicant endpoints: each method builds a route from its arguments, sends it through
 * the injected HttpClient and returns the parsed body. The read methods throw on a non-success
 * status and turn a JSON null body into an empty object. Delete ignores the status and passes on
 * only transport failures.
 */
using DashBoard.models;
using System.Net.Http.Json;


namespace DashBoard.web.Services.ApplicantServices
{
    public class ApplicantService : IApplicantService
    {
        private readonly HttpClient _httpClient;
        public ApplicantService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        public async Task DeleteApplicant(int id)
        {
            try
            {
                // DeleteAsync does not throw on a 4xx or 5xx response, so a refused delete looks
                // the same to the caller as a successful one.
                await _httpClient.DeleteAsync($"api/Applicants/DeleteApplicant/{id}");
            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<ApplicantWithCount> GetAllApplicantsWithCount(int num, int size, int val = 0)
        {
            // The arguments go into the route in order; for example, num 2, size 10 and the
            // default val give GetAllApplicantsWithCount/2/10/0.
            var Applicants = await _httpClient.GetFromJsonAsync<ApplicantWithCount>($"api/Applicants/GetAllApplicantsWithCount/{num}/{size}/{val}");
            return Applicants ?? new ApplicantWithCount();
        }

        public async Task<ApplicantJobQualifications> GetApplicantJobRequirements(int id)
        {
            var Applicants = await _httpClient.GetFromJsonAsync<ApplicantJobQualifications>($"api/Applicants/GetApplicantJobRequirements/{id}");
            return Applicants ?? new ApplicantJobQualifications();
        }

        public async Task<ApplicantForm> GetApplicantById(int id)
        {
            var Applicant = await _httpClient.GetFromJsonAsync<ApplicantForm>($"api/Applicants/GetApplicantById/{id}");
            return Applicant ?? new ApplicantForm();
        }

        /// <summary>
        /// Returns the bool in the response body: whether the server changed the status.
        /// </summary>
        public async Task<bool> UpdateStatus(int id, int sts)
        {
            try
            {
                // The change is sent as a GET, and a non-success status throws
                // HttpRequestException instead of returning false.
                return await _httpClient.GetFromJsonAsync<bool>($"api/Applicants/UpdateStatus/{id}/{sts}");
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
