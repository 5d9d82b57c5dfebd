/*
 * Captures rows with the scanner fed a fingerprint image and swipes one away. It then checks which
 * rows remain, their order, and that the deletion survives a restart. A second test checks that
 * tapping and long-pressing a row still work after a swipe. Rows list newest first, so swipe
 * indexes count from the newest capture.
 */
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>Deleting a transaction by swiping its row (issue 8).</summary>
    public class SwipeTests : CaptureFlowTest
    {
        public SwipeTests(AppFixture server) : base(server) { }

        [Fact]
        public void Swipe_DeletesThatRowOnly_AndItIsGoneAfterARestart()
        {
            ToMain();
            Finger("finger7.bmp");
            CaptureRow("Alpha");
            CaptureRow("Bravo");
            CaptureRow("Charlie");
            Assert.Contains("list: ListView 3 rows", WaitFor("| Alpha |", "| Bravo |", "| Charlie |"));
            // Row 1 is Bravo: Charlie, the newest, is row 0.
            string sScreen = Do("swipe 1");
            Assert.Contains("list: ListView 2 rows", sScreen);
            Assert.Matches("row 0 [^\n]*\\| Charlie \\|[^\n]*\n *row 1 [^\n]*\\| Alpha \\|", sScreen);

            // The device stays registered, so a restart opens the login screen.
            Assert.Contains("activity: LoginActivity", Phone.Start());
            sScreen = LoginWithQuestion("QUESTIONS", "questions1", "Rex", "Springfield", "Blue");
            Assert.Matches("row 0 [^\n]*\\| Charlie \\|[^\n]*\n *row 1 [^\n]*\\| Alpha \\|", sScreen);
            Assert.Contains("list: ListView 2 rows", sScreen);
        }

        [Fact]
        public void AfterASwipe_TapAndLongPress_StillOpenTheRecordAndTheContextMenu()
        {
            ToMain();
            Finger("finger7.bmp");
            CaptureRow("Alpha");
            CaptureRow("Bravo");
            WaitFor("No Hit | Alpha", "No Hit | Bravo");
            Do("swipe 0");
            // After Bravo at row 0 is swiped, Alpha moves to row 0, and tapping it opens its
            // record.
            string sScreen = Do("row 0");
            Assert.Contains("activity: DisplayRecordActivity", sScreen);
            Assert.Contains("AssociationNameGivenView: TextView \"Name Given:  Alpha\"", sScreen);
            sScreen = Do("back", "context 0 menuContextMainDateInfo");
            Assert.Contains("activity: MainActivity", sScreen);
            Assert.Contains("message: \"Captured: ", sScreen);
        }
    }
}
