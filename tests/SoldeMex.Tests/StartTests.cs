/*
 * Checks the very first start: the app opens the URL screen, and OK with an empty URL is refused
 * with a toast.
 */
using Xunit;

namespace SoldeMex.Tests
{
    public class StartTests : AppTest
    {
        public StartTests(AppFixture server) : base(server) { }

        [Fact]
        public void FirstStart_OpensTheUrlScreen_AndAnEmptyUrlIsRefused()
        {
            Assert.Contains("activity: CheckURLActivity", Phone.Start());
            string sScreen = Do("tap btnOK");
            Assert.Contains("toast: URL cannot be empty.", sScreen);
        }
    }
}
