/*
 * bUnit tests for the applicant list and edit pages, running against the in-memory store and
 * signed in by the constructor. The list test checks the first page, paging, and filtering by
 * vacancy. The edit test checks the requirement comparison and the status buttons, including when
 * the server refuses a change. The delete theory checks that only a yes answer removes an
 * applicant from the store.
 */
using Bunit;
using DashBoard.api;
using DashBoard.models;
using DashBoard.web.Pages.Applicants;

namespace DashBoard.Tests
{
    public class ApplicantTests : StubContext
    {
        public ApplicantTests() => SignIn();

        /// <summary>
        /// Subtracts the header row; 9 tr elements mean 8 applicants.
        /// </summary>
        private static int Rows(IRenderedComponent<ApplicantList> list) => list.FindAll("tr").Count - 1;

        [Fact]
        public async Task ListShowsTheFirstPageAndFiltersByVacancy()
        {
            var list = Render<ApplicantList>();
            list.WaitForAssertion(() => Assert.Equal(8, Rows(list)));
            // 10 applicants at 8 per page give 2 pages.
            Assert.Equal(2, list.Instance.Pages);
            Assert.Equal("Ahmed Ali", list.Find("tr:nth-child(2) td").TextContent);
            Assert.Equal("Backend Developer", list.Find("tr:nth-child(2) td:nth-child(2)").TextContent);
            Assert.Equal("http://localhost/cv/ahmed-ali.txt", list.Find("a").GetAttribute("href"));

            // This button leads to the second page, which holds the remaining 10 − 8 = 2
            // applicants.
            list.FindAll(".pager button")[2].Click();
            list.WaitForAssertion(() => Assert.Equal(2, Rows(list)));
            // » goes to the last page, so from there it stays.
            await list.FindAll(".pager button").Last().ClickAsync(new());
            Assert.Equal(2, Rows(list));
            // Choosing vacancy 2 reloads the list with only that vacancy's applicants.
            list.Find("select").Change("2");

            list.WaitForAssertion(() => Assert.Equal(4, Rows(list)));
            Assert.All(list.FindAll("tr").Skip(1), row => Assert.Equal("Frontend Developer", row.Children[1].TextContent));
            // 4 applicants fit on one page.
            Assert.Equal(1, list.Instance.Pages);

            // Paging keeps to the chosen vacancy.
            await list.FindAll(".pager button")[0].ClickAsync(new());
            Assert.Equal(4, Rows(list));
        }

        [Fact]
        public async Task EditPageComparesRequirementsAndSetsTheStatus()
        {
            // Renders the page for applicant 2 through its id parameter.
            var page = Render<EditApplicant>(p => p.Add(c => c.id, 2));
            page.WaitForAssertion(() => Assert.Equal("Sara Hassan", page.Find("h3").TextContent));
            Assert.Equal(new[] { "C#", "SQL Server", "REST APIs" }, page.FindAll("ul.job li").Select(li => li.TextContent));
            Assert.Equal(new[] { "C#", "REST APIs" }, page.FindAll("ul.applicant li").Select(li => li.TextContent));
            // The second button is marked, which matches the second status in the order MarkStatus
            // uses.
            Assert.Contains("active", page.FindAll(".status-buttons button")[1].ClassName);

            // The third button corresponds to مقبول.
            page.FindAll(".status-buttons button")[2].Click();

            page.WaitForAssertion(() => Assert.Equal("مقبول", page.Find("p span").TextContent));
            // Reading the store shows that the change reached the server, not just the page.
            Assert.Equal(applicantStatus.مقبول, Stored<Store>().Applicants.Single(a => a.Id == 2).status);
            Assert.Equal(new[] { false, false, true, false },
                page.FindAll(".status-buttons button").Select(b => b.ClassList.Contains("active")));

            // An applicant removed meanwhile: the server answers false and the marking stays.
            Stored<Store>().Applicants.RemoveAll(a => a.Id == 2);
            await page.FindAll(".status-buttons button")[3].ClickAsync(new());
            Assert.Equal(new[] { false, false, true, false },
                page.FindAll(".status-buttons button").Select(b => b.ClassList.Contains("active")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeleteRemovesTheApplicantOnlyAfterYes(bool yes)
        {
            // Sets the answer the confirmation dialog will give before the list renders.
            Confirm(yes);
            var list = Render<ApplicantList>();
            list.WaitForAssertion(() => Assert.Contains("Ahmed Ali", list.Markup));

            list.Find("button.btn-danger").Click();

            list.WaitForAssertion(() => Assert.Equal(!yes, list.Markup.Contains("Ahmed Ali")));
            // The store starts with 10 applicants, so a yes leaves 9 and a no leaves all 10.
            Assert.Equal(yes ? 9 : 10, Stored<Store>().Applicants.Count);
        }
    }
}
