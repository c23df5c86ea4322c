using DashBoard.models;
using System.Net.Http.Json;

namespace DashBoard.web.Services.SiteServices
{
    /// <summary>
    /// Same contract as the vacancy client: empty object on rejected add, exceptions passed on,
    /// status ignored on delete and thrown on a rejected update.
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
                // A rejected request gives an empty Service; a network or JSON failure throws.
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
                throw;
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
                // A rejected update throws, so it does not look like a successful one.
                (await _httpClient.PutAsJsonAsync("api/Service", Service)).EnsureSuccessStatusCode();
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
