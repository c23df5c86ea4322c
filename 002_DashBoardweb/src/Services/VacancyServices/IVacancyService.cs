/*
 * Contract for vacancy operations: an unpaged list, listing by num and size into a
 * VacancyWithCount, and add, fetch, update and delete.
 */
using DashBoard.models;

namespace DashBoard.web.Services.VacancyServices
{
    public interface IVacancyService
    {
        Task<IEnumerable<Vacancy>> GetAllVacancies();
        Task<VacancyWithCount> GetAllVacanciesWithCount(int num, int size);
        Task<Vacancy> AddVacancy(Vacancy Vacancy);
        Task DeleteVacancy(int id);
        Task<Vacancy> GetVacancyById(int id);
        Task UpdateVacancy(Vacancy Vacancy);
    }
}
