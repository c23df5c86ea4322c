using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Authorization;
using System.Net.Http.Headers;
using System.Security.Claims;

namespace DashBoard.web.Services.AdminServices
{
    /// <summary>
    /// A user is signed in while local storage holds authToken; the token is then put on the
    /// shared HttpClient, so a reloaded page keeps sending it.
    /// </summary>
    public class ApiAuthenticationStateProvider : AuthenticationStateProvider
    {
        private readonly HttpClient _httpClient;
        private readonly ILocalStorageService _localStorage;

        public ApiAuthenticationStateProvider(HttpClient httpClient, ILocalStorageService localStorage)
        {
            _httpClient = httpClient;
            _localStorage = localStorage;
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            var savedToken = await _localStorage.GetItemAsync<string>("authToken");

            if (string.IsNullOrWhiteSpace(savedToken))
            {
                return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));
            }

            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", savedToken);
            return new AuthenticationState(AuthenticatedUser());
        }

        public void MarkUserAsAuthenticated(string token)
        {
            NotifyAuthenticationStateChanged(Task.FromResult(new AuthenticationState(AuthenticatedUser())));
        }

        public void MarkUserAsLoggedOut()
        {
            var anonymousUser = new ClaimsPrincipal(new ClaimsIdentity());
            NotifyAuthenticationStateChanged(Task.FromResult(new AuthenticationState(anonymousUser)));
        }

        /// <summary>
        /// The token is opaque to the panel, so the identity carries no claims of its own.
        /// </summary>
        private static ClaimsPrincipal AuthenticatedUser()
        {
            return new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "admin") }, "apiauth"));
        }
    }
}
