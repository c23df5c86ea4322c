/*
 * A delivery entry with English and Arabic names, optionally tied to a Service through serviceId.
 */
namespace DashBoard.models
{
    public class ServiceDelivery
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string nameAr { get; set; }
        public int? serviceId { get; set; }

    }
}
