/*
 * Logs a user in and out against the API and keeps three pieces of client state in step: the token
 * in local storage under "authToken", the authentication state provider, and the bearer
 * Authorization header on the shared HttpClient. Login sets all three only when the server answers
 * with a success status and the body says successful. Logout clears all three in the same order.
 */
using Blazored.LocalStorage;
using DashBoard.models;
using Microsoft.AspNetCore.Components.Authorization;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace DashBoard.web.Services.AdminServices
{
    public class AuthService : IAuthService
    {

        /// <summary>
        /// Changing DefaultRequestHeaders here affects every later request sent through this
        /// HttpClient instance, not only the ones from this class.
        /// </summary>
        private readonly HttpClient _httpClient;
        private readonly ILocalStorageService _localStorage;
        private readonly AuthenticationStateProvider _authenticationStateProvider;

        public AuthService(HttpClient httpClient, ILocalStorageService localStorage,
            AuthenticationStateProvider authenticationStateProvider)
        {
            _httpClient = httpClient;
            _localStorage = localStorage;
            _authenticationStateProvider = authenticationStateProvider;
        }

        public async Task<LoginResult> Login(LoginModel loginModel)
        {
            var response = await _httpClient.PostAsJsonAsync("api/Authentication_/login", loginModel);

            // A non-success status throws with the status code and body text. A success status
            // whose body is not valid JSON returns null instead, so callers must handle both
            // outcomes.
            if (response.IsSuccessStatusCode)
            {
                var responseContent = await response.Content.ReadAsStringAsync();
                try
                {
                    var result = JsonSerializer.Deserialize<LoginResult>(responseContent);
                    // When successful is false, the result is returned without storing the token
                    // or setting the header.
                    if (result.successful)
                    {
                        // The cast on the next line throws InvalidCastException if the registered
                        // provider is not an ApiAuthenticationStateProvider.
                        await _localStorage.SetItemAsync("authToken", result.token);
                        ((ApiAuthenticationStateProvider)_authenticationStateProvider).MarkUserAsAuthenticated(result.token);
                        _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", result.token);
                    }
                    return result;
                }
                catch (JsonException ex)
                {
                    Console.WriteLine("Deserialization failed: " + ex.Message);
                    return null;
                }
            }
            else
            {
                var errorContent = await response.Content.ReadAsStringAsync();
                Console.WriteLine("Error: " + errorContent);
                throw new Exception($"Login failed: {response.StatusCode} - {errorContent}");
            }
        }

        public async Task Logout()
        {
            await _localStorage.RemoveItemAsync("authToken");
            ((ApiAuthenticationStateProvider)_authenticationStateProvider).MarkUserAsLoggedOut();
            _httpClient.DefaultRequestHeaders.Authorization = null;
        }
    }
}
