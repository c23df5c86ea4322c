/*
 * Contract for logging in, which yields a LoginResult, and for logging out.
 */
using DashBoard.models;

namespace DashBoard.web.Services.AdminServices
{
    public interface IAuthService
    {
        Task<LoginResult> Login(LoginModel loginModel);
        Task Logout();
    }
}
