/*
 * Pairs an initially empty Vacancy list with a count that is set separately.
 */
namespace DashBoard.models;

public class VacancyWithCount
{
    public VacancyWithCount()
    {
        Vacancies = new List<Vacancy>();
    }
    public List<Vacancy> Vacancies { get; set; }
    public int count { get; set; }


}
