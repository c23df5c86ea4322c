/*
 * Sends single calls to the vacancy endpoints, following the same pattern as the project client.
 * The read methods throw on a bad status and map a JSON null body to an empty Vacancy, list or
 * count object. Add, update and delete each report a refused request in their own way.
 */
using DashBoard.models;
using System.Net.Http.Json;

namespace DashBoard.web.Services.VacancyServices
{
    public class VacancyService : IVacancyService
    {
        private readonly HttpClient _httpClient;
        public VacancyService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        public async Task<Vacancy> AddVacancy(Vacancy Vacancy)
        {
            try
            {
                // The Vacancy is serialized as the JSON request body, and the route carries no id.
                var response = await _httpClient.PostAsJsonAsync("api/Vacancies/AddVacancy", Vacancy);
                if (response.IsSuccessStatusCode)
                {
                    // The returned object is the one in the server's response body, not the
                    // argument.
                    return await response.Content.ReadFromJsonAsync<Vacancy>();
                }
                else
                {
                    return new();
                }
            }
            catch (Exception)
            {
                // A network or JSON failure reaches the caller, unlike a non-success status, which
                // gives the empty object.
                throw;
            }

        }

        public async Task DeleteVacancy(int id)
        {
            try
            {
                // A 4xx or 5xx response from DeleteAsync is not checked, so the call completes
                // normally.
                await _httpClient.DeleteAsync($"api/Vacancies/DeleteVacancy/{id}");
            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<IEnumerable<Vacancy>> GetAllVacancies()
        {
            var Vacancies = await _httpClient.GetFromJsonAsync<IEnumerable<Vacancy>>("api/Vacancies");
            // Returns an empty list instead of null when the body is JSON null.
            return Vacancies ?? new List<Vacancy>();
        }

        public async Task<VacancyWithCount> GetAllVacanciesWithCount(int num, int size)
        {
            // num and size go into the route in that order; for example, 1 and 20 give
            // GetAllVacanciesWithCount/1/20.
            var Vacancies = await _httpClient.GetFromJsonAsync<VacancyWithCount>($"api/Vacancies/GetAllVacanciesWithCount/{num}/{size}");
            return Vacancies ?? new VacancyWithCount();
        }

        public async Task<Vacancy> GetVacancyById(int id)
        {
            var vacancies = await _httpClient.GetFromJsonAsync<Vacancy>($"api/Vacancies/GetVacancyById/{id}");
            return vacancies ?? new Vacancy();
        }

        public async Task UpdateVacancy(Vacancy Vacancy)
        {
            try
            {
                // Unlike delete, a failed status code throws too, so the caller does not go on as
                // if the change was saved.
                (await _httpClient.PutAsJsonAsync("api/Vacancies", Vacancy)).EnsureSuccessStatusCode();
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
