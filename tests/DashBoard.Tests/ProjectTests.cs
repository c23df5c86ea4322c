/*
 * Exercises adding, editing, listing and deleting projects through the real pages over the stub
 * API. FillForm types the English and Arabic name and description, uploads a given number of
 * images and submits, so each caller chooses whether the form passes validation. SeedProject puts
 * one project with Id 1 straight into the API's store for the edit and delete cases.
 */
using Bunit;
using DashBoard.api;
using DashBoard.models;
using DashBoard.web.Pages.Projects;
using Microsoft.AspNetCore.Components.Forms;

namespace DashBoard.Tests
{
    public class ProjectTests : StubContext
    {
        public ProjectTests() => SignIn();

        private static IRenderedComponent<AddProject> FillForm(IRenderedComponent<AddProject> form, int images)
        {
            var texts = new[] { "Clinic app", "تطبيق عيادة" };
            for (int i = 0; i < texts.Length; i++)
            {
                form.FindAll("input[type=text]")[i].Change(texts[i]);
            }
            form.FindAll("textarea")[0].Change("Bookings for a clinic");
            form.FindAll("textarea")[1].Change("حجوزات عيادة");
            // Each upload waits for one more preview img before the next, so file i lands in its
            // own InputFile and its bytes end in i.
            for (int i = 0; i < images; i++)
            {
                form.FindComponents<InputFile>()[i].UploadFiles(InputFileContent.CreateFromBinary(new byte[] { 1, 2, (byte)i }, $"shot{i}.png", contentType: "image/png"));
                form.WaitForAssertion(() => Assert.Equal(i + 1, form.FindAll("img").Count));
            }
            form.Find("form").Submit();
            return form;
        }

        [Fact]
        public async Task AddingAProjectWithThreeImagesListsIt()
        {
            var form = FillForm(Render<AddProject>(), 3);
            form.WaitForAssertion(() => Assert.Equal("http://localhost/projects", Navigation.Uri));

            var list = Render<ProjectList>();
            list.WaitForAssertion(() => Assert.Contains("Clinic app", list.Markup));
            var saved = Stored<Store>().Projects.Single();
            // The list builds each image URL from the configured BaseURL plus the stored relative
            // path.
            Assert.Equal("http://localhost/" + saved.Image, list.Find("img").GetAttribute("src"));
            Assert.Equal(3, new[] { saved.Image, saved.Image2, saved.Image3 }.Distinct().Count());
            // Image3 came from the third upload, where i = 2, so its bytes were { 1, 2, 2 }.
            Assert.Equal(new byte[] { 1, 2, 2 }, await Api.CreateClient().GetByteArrayAsync(saved.Image3));
            Assert.Equal("حجوزات عيادة", saved.DescriptionAr);
        }

        [Fact]
        public void AMissingImageKeepsTheFormFromSaving()
        {
            var form = FillForm(Render<AddProject>(), 2);

            // Only two of the three images were given, so one validation message shows and nothing
            // reaches the store.
            Assert.Single(form.FindAll(".validation-message"));
            Assert.Empty(Stored<Store>().Projects);
        }

        private void SeedProject() => Stored<Store>().Projects.Add(new Project
        {
            Id = 1, Name = "Shop", NameAr = "متجر", Description = "An online shop", DescriptionAr = "متجر إلكتروني",
            Image = "images/a.png", Image2 = "images/b.png", Image3 = "images/c.png"
        });

        [Fact]
        public void EditingAProjectLoadsItAndSavesTheChange()
        {
            SeedProject();
            var form = Render<AddProject>(p => p.Add(c => c.id, 1));
            form.WaitForAssertion(() => Assert.Equal("Shop", form.Find("input[type=text]").GetAttribute("value")));

            form.Find("input[type=text]").Change("Online shop");
            form.Find("form").Submit();

            form.WaitForAssertion(() => Assert.Equal("http://localhost/projects", Navigation.Uri));
            var saved = Stored<Store>().Projects.Single();
            // Only the name changed, and Image3 keeps its seeded path because no new file was
            // uploaded.
            Assert.Equal(("Online shop", "images/c.png"), (saved.Name, saved.Image3));
        }

        [Fact]
        public void DeleteAfterYesRemovesTheProject()
        {
            SeedProject();
            Confirm(true);
            var list = Render<ProjectList>();
            // Waits for the seeded project to load before its delete button is clicked.
            list.WaitForAssertion(() => Assert.Contains("Shop", list.Markup));

            list.Find("button.btn-danger").Click();

            list.WaitForAssertion(() => Assert.DoesNotContain("Shop", list.Markup));
            Assert.Empty(Stored<Store>().Projects);
        }
    }
}
