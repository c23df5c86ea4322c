/*
 * Backs a Blazor form for creating or editing a Service together with its feature, delivery and
 * benefit rows. On initialization it sends unauthenticated users to /login. When the id route
 * parameter is positive, it loads the existing service to edit. The add methods move a draft row
 * into the service's lists, and the remove methods drop a row by reference. Submitting then
 * updates or adds the service, depending on id, and reloads the /services page.
 */
using DashBoard.models;
using DashBoard.web.Custom;
using DashBoard.web.Services.SiteServices;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using static System.Net.Mime.MediaTypeNames;
using System.Net.Http;
using Microsoft.JSInterop;
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components.Authorization;

namespace DashBoard.web.Pages.SiteServices
{
    public class AddServiceBase : CustomComponentBase
    {
        [Inject]
        protected IJSRuntime JsRuntime { get; set; }

        [Inject]
        protected IConfiguration _Configuration { get; set; }
        public int proId;
        [Inject]
        public ISiteService SiteService { get; set; }
        [Inject]
        public IToastService toastService { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }
        [Inject]
        public NavigationManager Navigation { get; set; }
        [Inject]
        public AuthenticationStateProvider AuthenticationStateProvider { get; set; }

        public ElementReference AddProduct { get; set; }
        public string ModalId => "AddService";

        public Service _Service { get; set; } = new Service();
        public ServiceFeature feature { get; set; } = new ServiceFeature();
        public ServiceDelivery delivery { get; set; } = new ServiceDelivery();
        public ServiceBenifits benifit { get; set; } = new ServiceBenifits();
        public string name = "";
        public List<ServiceFeature> features { get; set; } = new List<ServiceFeature>();
        public List<ServiceDelivery> deliveries { get; set; } = new List<ServiceDelivery>();
        public List<ServiceBenifits> benifits { get; set; } = new List<ServiceBenifits>();
        protected bool Saving { get; set; }
        [Parameter]
        public int id { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();

            var user = authState.User;

            // The early return means no service is loaded for anonymous users; with id 0 the blank
            // Service created at field initialization stays as the form model.
            if (user.Identity.IsAuthenticated == false)
            {
                Navigation.NavigateTo("/login", false, false);
                return;
            }
            if (id > 0)
            {
                _Service = await SiteService.GetServiceById(id);
            }
        }





        protected async Task HandleVaildSubmit()
        {
            // id picks the operation: id 5 updates the service loaded at startup, while id 0 adds
            // a new one. The navigation below passes true to force a full page reload.
            if (id > 0)
            {
                await SiteService.UpdateService(_Service);
            }
            else
            {
                await SiteService.AddService(_Service);
                _Service= new Service();
            }
            NavigationManager.NavigateTo("/services", true);
        }
        protected async Task AddFeature()
        {
            _Service.features.Add(feature);
            // The draft is replaced after being added, because editing the same instance again
            // would silently change the row already in the list; deliveries and benefits follow
            // the same pattern.
            feature= new ServiceFeature();
        }
        protected async Task RemoveFeature(ServiceFeature item)
        {
            // Removes the row itself: unsaved rows all have Id 0, so an Id would not tell them apart.
            _Service.features.Remove(item);
            StateHasChanged();
        }
        /// <summary>
        /// Removal is by reference here too, so only the exact row instance is dropped.
        /// </summary>
        protected async Task RemoveDelivery(ServiceDelivery item)
        {
            _Service.deliveries.Remove(item);
            StateHasChanged();
        }
        protected async Task RemoveBenifit(ServiceBenifits item)
        {
            _Service.benifits.Remove(item);
            StateHasChanged();
        }

        protected async Task AddDelivery()
        {
            _Service.deliveries.Add(delivery);
            delivery = new ServiceDelivery();
        }
        protected async Task AddBenifit()
        {
            _Service.benifits.Add(benifit);
            benifit = new ServiceBenifits();
        }









        public async Task ShowModal()
        {
            // Any failure while opening the modal is caught and ignored, so callers never see an
            // error from this method.
            try
            {
                await OpenModal(ModalId);
            }
            catch (Exception)
            {

          
            }
        }

        public async Task CloseModal()
        {
            // Calls the CloseModal overload that takes a modal id, passing the fixed "AddService"
            // id.
            await CloseModal(ModalId);
        }
    }
}
