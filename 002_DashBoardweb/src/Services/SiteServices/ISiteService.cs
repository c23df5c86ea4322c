/*
 * Contract for Service records: listing by num and size into a ServiceWithCount, and add, fetch by
 * id, update and delete.
 */
using DashBoard.models;

namespace DashBoard.web.Services.SiteServices
{
    public interface ISiteService
    {
        Task<ServiceWithCount> GetAllServicesWithCount(int num, int size);
        Task<Service> AddService(Service Service);
        Task DeleteService(int id);
        Task<Service> GetServiceById(int id);
        Task UpdateService(Service Service);
    }
}
