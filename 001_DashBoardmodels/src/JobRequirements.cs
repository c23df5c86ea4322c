/*
 * One named requirement, linked to its Vacancy through VacancyId.
 */
namespace DashBoard.models
{
    public class JobRequirements
    {
        public int Id { get; set; }
        public int VacancyId { get; set; }
        public string Name { get; set; }
    }
}
