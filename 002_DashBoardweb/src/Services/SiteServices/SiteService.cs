using DashBoard.models;
using System.Net.Http.Json;

namespace DashBoard.web.Services.SiteServices
{
    /// <summary>
    /// Same contract as the vacancy client: empty object on rejected add, null on exceptions,
    /// status ignored on delete and update.
    /// </summary>
    public class SiteService : ISiteService
    {
        private readonly HttpClient _httpClient;
        public SiteService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        public async Task<Service> AddService(Service Service)
        {
            try
            {
                // Callers cannot tell a rejected request from a bad payload except by checking for
                // null versus an empty Service.
                var response = await _httpClient.PostAsJsonAsync("api/Service/AddService", Service);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadFromJsonAsync<Service>();
                }
                else
                {
                    return new();
                }
            }
            catch (Exception)
            {
                return null!;
            }

        }

        public async Task DeleteService(int id)
        {
            try
            {
                await _httpClient.DeleteAsync($"api/Service/DeleteService/{id}");
            }
            catch (Exception)
            {

                throw;
            }
        }

        public async Task<ServiceWithCount> GetAllServicesWithCount(int num, int size)
        {
            // Throws on non-success status; the empty ServiceWithCount only replaces a JSON null
            // body.
            var Services = await _httpClient.GetFromJsonAsync<ServiceWithCount>($"api/Service/GetAllServicesWithCount/{num}/{size}");
            return Services ?? new ServiceWithCount();
        }

        public async Task<Service> GetServiceById(int id)
        {
            var Services = await _httpClient.GetFromJsonAsync<Service>($"api/Service/GetServiceById/{id}");
            return Services ?? new Service();
        }

        public async Task UpdateService(Service Service)
        {
            try
            {
                // The PUT result is discarded, so a rejected update looks identical to a
                // successful one.
                await _httpClient.PutAsJsonAsync("api/Service", Service);
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
