/*
 * Drives the login page and the main layout's sign-out against the stub API. It checks where
 * navigation lands and what is written to or removed from local storage through bUnit's JS
 * interop. SubmitLogin is shared by the two login cases.
 */
using Bunit;
using DashBoard.web.Pages.Admin;
using DashBoard.web.Shared;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace DashBoard.Tests
{
    public class LoginTests : StubContext
    {
        private IRenderedComponent<Login> SubmitLogin(string password)
        {
            Navigation.NavigateTo("/login");
            var cut = Render<Login>();
            // The credentials come from the API host's configuration through Stored, not from the
            // test's own IConfiguration, which holds only BaseURL.
            cut.Find("#email").Change(Stored<IConfiguration>()["Admin:Email"]);
            cut.Find("#password").Change(password);
            cut.Find("form").Submit();
            return cut;
        }

        [Fact]
        public void RightPasswordStoresTheTokenAndGoesHome()
        {
            var cut = SubmitLogin(Stored<IConfiguration>()["Admin:Password"]!);

            cut.WaitForAssertion(() => Assert.Equal("http://localhost/", Navigation.Uri));
            var stored = JSInterop.VerifyInvoke("localStorage.setItem");
            Assert.Equal("authToken", stored.Arguments[0]);
        }

        [Fact]
        public async Task WrongPasswordShowsTheErrorAndStaysSignedOut()
        {
            var cut = SubmitLogin("wrong");

            cut.WaitForAssertion(() => Assert.Contains("Wrong e-mail or password.", cut.Markup));
            JSInterop.VerifyNotInvoke("localStorage.setItem");
            // SignIn is not called here, so getItem has no setup and loose interop answers with a
            // default value. The state provider must still report an anonymous user.
            var state = await Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync();
            Assert.False(state.User.Identity!.IsAuthenticated);
        }
    
        [Fact]
        public void LogoutClearsTheTokenAndGoesToLogin()
        {
            SignIn();
            // MainLayout is wrapped in CascadingAuthenticationState so that it receives the
            // signed-in state that SignIn set up.
            var cut = Render<CascadingAuthenticationState>(p => p.AddChildContent<MainLayout>());

            cut.WaitForElement("button").Click();

            cut.WaitForAssertion(() => Assert.Equal("http://localhost/login", Navigation.Uri));
            Assert.Equal("authToken", JSInterop.VerifyInvoke("localStorage.removeItem").Arguments[0]);
        }
    }
}
