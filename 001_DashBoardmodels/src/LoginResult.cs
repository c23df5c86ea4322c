/*
 * Reports the outcome of a login attempt as a success flag, a token and error text.
 */
namespace DashBoard.models
{
    public class LoginResult
    {
        public bool successful { get; set; }
        public string token { get; set; }
        public string error { get; set; }
    }
}
