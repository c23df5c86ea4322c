/*
 * Reads a page of clients with a count and deletes a client by id. The read throws on a failed
 * status and gives an empty ClientWithCount for a null body, while the delete ignores the status
 * code.
 */
using DashBoard.models;
using System.Net.Http.Json;

namespace DashBoard.web.Services.ClientServices
{
    public class ClientService : IClientService
    {
        private readonly HttpClient _httpClient;
        public ClientService(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }



        public async Task<ClientWithCount> GetAllClientsWithCount(int num, int size)
        {
            var Clients = await _httpClient.GetFromJsonAsync<ClientWithCount>($"api/Clients/GetAllClientsWithCount/{num}/{size}");
            return Clients ?? new ClientWithCount();
        }

        public async Task DeleteClient(int id)
        {
            try
            {
                // Only transport failures reach the caller here, not a refused status.
                await _httpClient.DeleteAsync($"api/Clients/DeleteClient/{id}");
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
