/*
 * Blazor page served at /AddVacancy with or without an integer id, open only to authorized users,
 * shown in the main layout and extending AddVacancyBase.
 */
using DashBoard.models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System.Net.Http.Json;

namespace DashBoard.web.Pages.Vacancies
{
    [Route("/AddVacancy")]
    [Route("/AddVacancy/{id:int}")]
    [Authorize]
    [Layout(typeof(Shared.MainLayout))]
    public  partial class AddVacancy:AddVacancyBase
    {
        /// <summary>
        /// Blazor sets this property after construction, so it is still null in the constructor and
        /// only usable from lifecycle methods onward.
        /// </summary>
        [Inject]
        HttpClient Http { get; set; }
    }
}
