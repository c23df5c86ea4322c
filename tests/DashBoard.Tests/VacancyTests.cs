/*
 * Covers the vacancy form and list over the stub API and its seeded vacancies. These include id 2,
 * "Frontend Developer", and "Graphic Designer" in the last row. Requirements are added one at a
 * time through the last #inputText field and the primary button, and removed with the red X. The
 * list pages by eight, which the last test checks with ten vacancies.
 */
using Bunit;
using DashBoard.api;
using DashBoard.models;
using DashBoard.web.Pages.Vacancies;

namespace DashBoard.Tests
{
    public class VacancyTests : StubContext
    {
        public VacancyTests() => SignIn();

        [Fact]
        public void AddingAVacancyWithTwoRequirementsListsIt()
        {
            var form = Render<AddVacancy>();
            form.Find("input").Change("Data Analyst");
            // Picks status option "1", which the list shows as "availble", spelled as the page
            // renders it.
            form.Find("select").Change("1");
            foreach (var requirement in new[] { "Python", "Statistics", "Excel" })
            {
                // The last #inputText takes a new requirement before the primary button adds it.
                form.FindAll("input#inputText").Last().Change(requirement);
                form.Find("button.btn-primary").Click();
            }
            // All three are unsaved (Id 0); X on the last removes that one.
            form.FindAll("button.btn-danger").Last().Click();
            form.Find("form").Submit();
            form.WaitForAssertion(() => Assert.Equal("http://localhost/vacancies", Navigation.Uri));

            var list = Render<VacancyList>();
            list.WaitForAssertion(() => Assert.Contains("Data Analyst", list.Markup));
            Assert.Equal("availble", list.FindAll("tr").Last().Children[2].TextContent);
            // Requirements appear in the list joined by a comma and a space, without Excel, which
            // was removed.
            Assert.Contains("Python, Statistics", list.Markup);
            var saved = Stored<Store>().Vacancies.Single(v => v.Name == "Data Analyst");
            Assert.Equal(DateTime.Today, saved.Date);
            // Both new requirements get distinct ids above 8 from the store, so neither is left at
            // 0.
            Assert.Equal(2, saved.JobRequirements.Select(r => r.Id).Where(id => id > 8).Distinct().Count());
            Assert.All(saved.JobRequirements, r => Assert.Equal(saved.Id, r.VacancyId));
        }

        [Fact]
        public void EditingAVacancyLoadsItAndSavesTheChange()
        {
            var form = Render<AddVacancy>(p => p.Add(c => c.id, 2));
            form.WaitForAssertion(() => Assert.Equal("Frontend Developer", form.Find("input").GetAttribute("value")));
            // Three loaded requirements plus the entry field make four #inputText inputs.
            Assert.Equal(4, form.FindAll("input#inputText").Count);

            form.Find("input").Change("Senior Frontend Developer");
            form.Find("form").Submit();

            form.WaitForAssertion(() => Assert.Equal("http://localhost/vacancies", Navigation.Uri));
            var saved = Stored<Store>().Vacancies.Single(v => v.Id == 2);
            Assert.Equal("Senior Frontend Developer", saved.Name);
            // Requirements 4, 5 and 6 stay unchanged by an edit that only renames the vacancy.
            Assert.Equal(new[] { 4, 5, 6 }, saved.JobRequirements.Select(r => r.Id));
        }

        [Fact]
        public async Task SavingAVacancyRemovedMeanwhileFailsAndStaysOnTheForm()
        {
            var form = Render<AddVacancy>(p => p.Add(c => c.id, 2));
            form.WaitForAssertion(() => Assert.Equal("Frontend Developer", form.Find("input").GetAttribute("value")));
            // Removing vacancy 2 after it has loaded makes the save request fail.
            Stored<Store>().Vacancies.RemoveAll(v => v.Id == 2);

            form.Find("input").Change("Senior Frontend Developer");
            // The error comes out of the submit when the request completes at once, else through the renderer.
            var thrown = await Record.ExceptionAsync(() => form.Find("form").SubmitAsync());

            Assert.Equal("http://localhost/", Navigation.Uri);
            Assert.IsType<HttpRequestException>(thrown ?? await Renderer.UnhandledException);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeleteRemovesTheVacancyOnlyAfterYes(bool yes)
        {
            Confirm(yes);
            var list = Render<VacancyList>();
            list.WaitForAssertion(() => Assert.Contains("Graphic Designer", list.Markup));

            // The last row's delete button belongs to Graphic Designer.
            list.FindAll("button.btn-danger").Last().Click();

            list.WaitForAssertion(() => Assert.Equal(!yes, list.Markup.Contains("Graphic Designer")));
            // There are three seeded vacancies, so 2 remain after yes and 3 after no.
            Assert.Equal(yes ? 2 : 3, Stored<Store>().Vacancies.Count);
        }

        [Fact]
        public async Task ListPagesByEightAndCountsThePartialLastPage()
        {
            var vacancies = Stored<Store>().Vacancies;
            // Ids 4 to 10 add seven vacancies to the three seeded, ten in all: 8 on page one and 2
            // on page two.
            for (int i = 4; i <= 10; i++)
            {
                vacancies.Add(new Vacancy { Id = i, Name = $"Vacancy {i}" });
            }

            var list = Render<VacancyList>();
            list.WaitForAssertion(() => Assert.Equal(8, list.FindAll("tr").Count - 1));
            Assert.Equal(2, list.Instance.Pages);
            Assert.Equal(new[] { "«", "1", "2", "»" }, list.FindAll(".pager button").Select(b => b.TextContent));

            // Index 2 is the "2" button in « 1 2 ».
            list.FindAll(".pager button")[2].Click();

            list.WaitForAssertion(() => Assert.Equal(2, list.FindAll("tr").Count - 1));
            Assert.Contains("Vacancy 10", list.Markup);

            // » goes to the last page, so from there it stays.
            await list.FindAll(".pager button").Last().ClickAsync(new());
            Assert.Equal(2, list.FindAll("tr").Count - 1);
        }
    }
}
