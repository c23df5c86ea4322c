/*
 * Contract for listing clients by num and size into a ClientWithCount, and deleting by id.
 */
using DashBoard.models;

namespace DashBoard.web.Services.ClientServices
{
    public interface IClientService
    {
        Task<ClientWithCount> GetAllClientsWithCount(int num, int size);
        Task DeleteClient(int id);
    }
}
