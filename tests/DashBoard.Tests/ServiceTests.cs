/*
 * Tests the service form and list over the stub API, including the three child tables on the form.
 * AddRow fills the last row of a chosen table, which acts as the draft, and presses that row's
 * button to add it. The add test's saved service shows that tables 0, 1 and 2 hold features,
 * benefits and deliveries. SeedService places one service with Id 1 and one feature into the API's
 * store, and the edit and failure cases load it by that id.
 */
using AngleSharp.Dom;
using Bunit;
using DashBoard.api;
using DashBoard.models;
using DashBoard.web.Pages.SiteServices;
using Microsoft.AspNetCore.Components.Forms;

namespace DashBoard.Tests
{
    public class ServiceTests : StubContext
    {
        public ServiceTests() => SignIn();

        /// <summary>
        /// Uploaded as the service image and later compared byte for byte with what the API serves
        /// back.
        /// </summary>
        private static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        /// <summary>
        /// Types into the draft row of the form's table number `table` and presses its "+".
        /// </summary>
        private static void AddRow(IRenderedComponent<AddService> form, int table, params string[] values)
        {
            // Looked up again on every use, because each Change re-renders the form and rebuilds
            // the draft row.
            IElement Draft() => form.FindAll("table")[table].QuerySelectorAll("tr").Last();
            for (int i = 0; i < values.Length; i++)
            {
                Draft().QuerySelectorAll("input, textarea")[i].Change(values[i]);
            }
            Draft().QuerySelector("button")!.Click();
        }

        private Service StoredService(string name) => Stored<Store>().Services.Single(s => s.Name == name);

        [Fact]
        public async Task AddingAServiceWithChildrenAndAnImageListsIt()
        {
            var form = Render<AddService>();
            // The first textarea is the service name, which the later lookup by "Hosting" relies
            // on.
            var texts = new[] { "Hosting", "استضافة", "Managed hosting", "استضافة مُدارة" };
            for (int i = 0; i < texts.Length; i++)
            {
                form.FindAll("textarea")[i].Change(texts[i]);
            }
            AddRow(form, 0, "Backups", "نسخ", "Daily backups", "نسخ يومية");
            // Both unsaved features have Id 0; X on the second removes that one.
            AddRow(form, 0, "Support", "دعم", "Help desk", "مكتب مساعدة");
            // Removes the Support row, so Backups is the only feature saved.
            form.FindAll("table")[0].QuerySelectorAll("button.btn-danger")[1].Click();
            AddRow(form, 1, "Uptime", "توفر", "99.9%", "٩٩٫٩٪");
            // Delivery rows take only an English and an Arabic name.
            AddRow(form, 2, "Online", "عبر الإنترنت");
            form.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromBinary(Png, "logo.png", contentType: "image/png"));
            form.WaitForElement("img");
            form.Find("form").Submit();
            form.WaitForAssertion(() => Assert.Equal("http://localhost/services", Navigation.Uri));

            var list = Render<ServiceList>();
            list.WaitForAssertion(() => Assert.Contains("Hosting", list.Markup));
            var saved = StoredService("Hosting");
            Assert.Equal("http://localhost/" + saved.image, list.Find("img").GetAttribute("src"));
            Assert.Equal(Png, await Api.CreateClient().GetByteArrayAsync(saved.image));
            Assert.Equal(("Backups", "Daily backups"), (saved.features.Single().name, saved.features.Single().desctiption));
            Assert.Equal("99.9%", saved.benifits.Single().description);
            Assert.Equal("Online", saved.deliveries.Single().name);
            // Children start at Id 0 on the form, so positive ids show that the store assigned
            // them on save.
            Assert.All(new[] { saved.features.Single().Id, saved.benifits.Single().Id, saved.deliveries.Single().Id }, id => Assert.True(id > 0));
            Assert.Equal(saved.Id, saved.deliveries.Single().serviceId);
        }

        [Fact]
        public void SubmittingWithoutTheRequiredFieldsSavesNothing()
        {
            var form = Render<AddService>();

            form.Find("form").Submit();

            // An empty submit shows five validation messages, saves nothing and leaves navigation
            // at the start address.
            Assert.Equal(5, form.FindAll(".validation-message").Count);
            Assert.Empty(Stored<Store>().Services);
            Assert.Equal("http://localhost/", Navigation.Uri);
        }

        private Service SeedService()
        {
            var service = new Service { Id = 1, Name = "Design", NameAr = "تصميم", Description = "Logos", DescriptionAr = "شعارات", image = "images/design.png" };
            service.features.Add(new ServiceFeature { Id = 1, name = "Logo", desctiption = "A logo", serviceId = 1 });
            Stored<Store>().Services.Add(service);
            return service;
        }

        [Fact]
        public void EditingAServiceLoadsItAndSavesTheChange()
        {
            SeedService();
            var form = Render<AddService>(p => p.Add(c => c.id, 1));
            // The first textarea shows the loaded name once the fetch for id 1 completes.
            form.WaitForAssertion(() => Assert.Equal("Design", form.Find("textarea").GetAttribute("value")));

            form.Find("textarea").Change("Brand design");
            AddRow(form, 0, "Colours", "ألوان", "A palette", "لوحة");
            form.Find("form").Submit();

            form.WaitForAssertion(() => Assert.Equal("http://localhost/services", Navigation.Uri));
            var saved = StoredService("Brand design");
            // The seeded feature keeps Id 1 and the one added from the draft row gets 2. The image
            // path is kept because nothing was uploaded.
            Assert.Equal(new[] { 1, 2 }, saved.features.Select(f => f.Id));
            Assert.Equal("images/design.png", saved.image);
        }

        [Fact]
        public async Task SavingAServiceRemovedMeanwhileFailsAndStaysOnTheForm()
        {
            SeedService();
            var form = Render<AddService>(p => p.Add(c => c.id, 1));
            form.WaitForAssertion(() => Assert.Equal("Design", form.Find("textarea").GetAttribute("value")));
            // Emptying the store after the form has loaded makes the save request for id 1 fail.
            Stored<Store>().Services.Clear();

            form.Find("textarea").Change("Brand design");
            // The error comes out of the submit when the request completes at once, else through the renderer.
            var thrown = await Record.ExceptionAsync(() => form.Find("form").SubmitAsync());

            // The form does not move on to /services when the save fails.
            Assert.Equal("http://localhost/", Navigation.Uri);
            Assert.IsType<HttpRequestException>(thrown ?? await Renderer.UnhandledException);
        }

        [Fact]
        public async Task ListPagesByThreeAndTheLastPageButtonStopsThere()
        {
            // Four services at three a page give pages of 3 and 1.
            for (int i = 1; i <= 4; i++)
            {
                Stored<Store>().Services.Add(new Service { Id = i, Name = $"Service {i}" });
            }
            var list = Render<ServiceList>();
            list.WaitForAssertion(() => Assert.Equal(2, list.Instance.Pages));

            await list.FindAll(".pager button").Last().ClickAsync(new());
            // The second » press on the last page leaves the list there, so only the fourth
            // service shows, with its name in the second cell.
            await list.FindAll(".pager button").Last().ClickAsync(new());

            Assert.Equal(new[] { "Service 4" }, list.FindAll("tr").Skip(1).Select(row => row.Children[1].TextContent));
        }

        [Fact]
        public void DeleteAfterYesRemovesTheService()
        {
            SeedService();
            Confirm(true);
            var list = Render<ServiceList>();
            list.WaitForAssertion(() => Assert.Contains("Design", list.Markup));

            list.Find("button.btn-danger").Click();

            list.WaitForAssertion(() => Assert.DoesNotContain("Design", list.Markup));
            Assert.Empty(Stored<Store>().Services);
        }
    }
}
