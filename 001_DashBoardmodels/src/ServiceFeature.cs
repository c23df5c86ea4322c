/*
 * A feature with a name and description, optional Arabic versions of both, and an optional
 * serviceId link to its Service.
 */
namespace DashBoard.models
{
    public class ServiceFeature
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string desctiption { get; set; }
        public string? nameAr { get; set; }
        public string? desctiptionAr { get; set; }
        public int? serviceId { get; set; }
    }
}
