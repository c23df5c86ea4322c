/*
 * Renders the client list against the stub API and checks its paging and its confirmed delete.
 * Names reads the first cell of each body row, so the asserts compare the displayed names in
 * order.
 */
using Bunit;
using DashBoard.api;
using DashBoard.web.Pages.Clients;

namespace DashBoard.Tests
{
    public class ClientTests : StubContext
    {
        public ClientTests() => SignIn();

        /// <summary>
        /// Skip(1) drops the header row, and each remaining row's first cell holds the client name.
        /// </summary>
        private static string[] Names(IRenderedComponent<ClientList> list) =>
            list.FindAll("tr").Skip(1).Select(row => row.Children[0].TextContent).ToArray();

        [Fact]
        public async Task ListShowsEightClientsAPageAndMovesToPageTwo()
        {
            var list = Render<ClientList>();
            // The store holds 11 clients, as the delete test's count shows. At eight a page that
            // gives 8 rows here, 3 on page two and two pages.
            list.WaitForAssertion(() => Assert.Equal(8, Names(list).Length));
            Assert.Equal("Mahmoud Salah", Names(list)[0]);
            Assert.Equal(2, list.Instance.Pages);

            // Index 2 is the page "2" button, with « and 1 before it.
            list.FindAll(".pager button")[2].Click();

            list.WaitForAssertion(() => Assert.Equal(new[] { "Sherif Lotfy", "Nada Kamal", "Ayman Zaki" }, Names(list)));

            // » goes to the last page, so from there it stays.
            await list.FindAll(".pager button").Last().ClickAsync(new());
            Assert.Equal(3, Names(list).Length);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DeleteRemovesTheClientOnlyAfterYes(bool yes)
        {
            Confirm(yes);
            var list = Render<ClientList>();
            list.WaitForAssertion(() => Assert.Equal("Mahmoud Salah", Names(list)[0]));

            list.Find("button.btn-danger").Click();

            list.WaitForAssertion(() => Assert.Equal(!yes, Names(list).Contains("Mahmoud Salah")));
            Assert.Equal(yes ? 10 : 11, Stored<Store>().Clients.Count);
        }
    }
}
