namespace DashBoard.models
{
    /// <summary>
    /// A request left on the public site; the panel only lists and deletes clients.
    /// </summary>
    public class Client
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string Message { get; set; } = string.Empty;
    }
}
