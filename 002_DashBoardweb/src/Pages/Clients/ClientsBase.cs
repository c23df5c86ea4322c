/*
 * Backs a Blazor client list page with server-side paging. On initialization it checks the
 * authentication state and either redirects to the login route or loads the first page. Each
 * paging action and each confirmed delete sets PageNumber and then calls LoadData, which fetches
 * that page with the total count and recomputes Pages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Toast.Services;
using DashBoard.models;
using DashBoard.web.Pages.Projects;
using DashBoard.web.Services.ClientServices;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace DashBoard.web.Pages.Clients
{
    public class ClientsBase : ComponentBase
    {
        [Inject]
        public IClientService ClientService { get; set; }
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public IToastService toastService { get; set; }
        [Inject]
        public IConfiguration configuration { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

        public AddProject AddProject { get; set; }
        public string ApiUrl { get; set; }
        /// <summary>
        /// Rows requested per fetch, and the divisor used to compute the page count.
        /// </summary>
        public int PageSize { get; set; } = 8;
        public int PageNumber { get; set; } = 1;
        public List<Client> Clients { get; set; } = new List<Client>();
        public ClientWithCount ClientWithCount { get; set; } = new ClientWithCount();
        /// <summary>
        /// Total page count, written by Calc_Pages after each load; MoveToLastPage reads it.
        /// </summary>
        public int Pages;

        protected override async Task OnInitializedAsync()
        {
            // make sure user loginned
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
            var user = authState.User;
            // An unauthenticated user is sent to the login page and no data is loaded.
            if (!user.Identity.IsAuthenticated)
            {
                Navigation.NavigateTo("/login", false, false);
                return;
            }

            await LoadData();
        }

        private async Task LoadData()
        {
            // One call returns both the requested page of clients and the total client count; the
            // count drives Pages.
            ClientWithCount = await ClientService.GetAllClientsWithCount(PageNumber, PageSize);
            Pages = Calc_Pages(ClientWithCount.count);
        }

        protected async Task DeleteClient(int Id)
        {
            // Awaits a JavaScript confirmation dialog whose boolean result decides whether the
            // delete goes ahead.
            var result = await JsRuntime.InvokeAsync<bool>("showAlertWithResult", "Are you sure?", "This action cannot be undone.", "warning", "Yes", "No", "#d33");
            if (result) // result true == user press yes button.
            {
                await ClientService.DeleteClient(Id);
                // Reloads the same page so the list and the page count reflect the deletion.
                await LoadData();
                toastService.ShowSuccess("تم الحذف بنجاح");
            }
            else
            {
                Console.WriteLine("User canceled the action.");
            }
        }

        public int Calc_Pages(int count)
        {
            double intoo = (double)count / PageSize;
            // Rounds up so a partial last page counts, e.g. 17 clients at 8 per page gives 2.125,
            // then 3; the result is also stored in Pages.
            return Pages = (int)Math.Ceiling(intoo);
        }

        public async Task MoveToFirstPage()
        {
            PageNumber = 1;
            await LoadData();
        }

        public async Task MoveToLastPage()
        {
            // Uses Pages from the last load, so the target page reflects the count as last
            // fetched.
            PageNumber = Pages;
            await LoadData();
        }

        public async Task ChangePaging(int pageNumber)
        {
            PageNumber = pageNumber;
            await LoadData();
        }
    }
}
