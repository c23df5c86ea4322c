using DashBoard.models;
using DashBoard.web.Services.AdminServices;
using Microsoft.AspNetCore.Components;

namespace DashBoard.web.Pages.Admin
{
    /// <summary>
    /// Sign-in page. AuthService reports a refused sign-in in the result, a malformed answer as
    /// null and a failed request by throwing; each ends in a message here.
    /// </summary>
    public class LoginBase : ComponentBase
    {
        [Inject]
        public IAuthService AuthService { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }

        public LoginModel loginModel { get; set; } = new LoginModel();
        public string error { get; set; }

        protected async Task HandleLogin()
        {
            error = null;
            try
            {
                var result = await AuthService.Login(loginModel);
                if (result == null)
                {
                    error = "The server gave no answer that could be read.";
                }
                else if (result.successful)
                {
                    NavigationManager.NavigateTo("/");
                }
                else
                {
                    error = result.error;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }
    }
}
