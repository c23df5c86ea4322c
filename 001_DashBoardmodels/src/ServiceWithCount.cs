/*
 * Wraps a list of Service, initialised empty, with a count that is set separately.
 */
namespace DashBoard.models
{
    public class ServiceWithCount
    {
        public ServiceWithCount()
        {
            Services = new List<Service>();
        }
        public List<Service> Services { get; set; }
        public int count { get; set; }
    }
}
