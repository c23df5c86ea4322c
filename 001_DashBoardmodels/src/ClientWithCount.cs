/*
 * Wraps a list of Client with a count that is set separately from the list's length.
 */
namespace DashBoard.models
{
    public class ClientWithCount
    {
        public ClientWithCount()
        {
            Clients = new List<Client>();
        }
        public List<Client> Clients { get; set; }
        public int count { get; set; }
    }
}
