/*
 * Base for Blazor components that open and close modals by calling browser-side JavaScript
 * functions through the injected IJSRuntime, addressing each modal either by id string or by
 * ElementReference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace DashBoard.web.Custom
{
    public class CustomComponentBase : ComponentBase
    {
        [Inject] protected IJSRuntime JsRuntime { get; set; }

        protected async Task OpenModal(string id)
        {
            await JsRuntime.InvokeAsync<object>("showModal", id);
        }

        protected async Task CloseModal(string id)
        {
            await JsRuntime.InvokeAsync<object>("hideModal", id);
        }
        /// <summary>
        /// An ElementReference is only bound after the element renders, so call these variants
        /// after the first render.
        /// </summary>
        protected async Task OpenModalRef(ElementReference id)
        {
            await JsRuntime.InvokeAsync<object>("showModalRef", id);
        }

        protected async Task CloseModalRef(ElementReference id)
        {
            await JsRuntime.InvokeAsync<object>("hideModalRef", id);
        }
    }
}
