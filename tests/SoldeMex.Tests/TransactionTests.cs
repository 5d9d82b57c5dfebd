/*
 * Submits transactions from the main screen and checks what the background submission turns each
 * row into. It then covers the record screens, review, retry, retention, device settings, match
 * mode and device info. Until and ServerSaid let the app's timer run through repeated wait steps.
 * Until stops once the screen shows the given texts and no row is waiting or sending; ServerSaid
 * stops once the server output after a mark holds a text. A test takes the mark as the output's
 * length just before an action, so only what followed that action is searched.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>Transactions: submission in the background, results, review, and the settings and device screens (issue 7).</summary>
    public class TransactionTests : FlowTest
    {
        public TransactionTests(AppFixture server) : base(server) { }

        /// <summary>On the main screen: the bundled test transaction of that radio button.</summary>
        string TestTransaction(string radio)
        {
            // Opens the test menu, checks the radio button and submits. The row is sent in the
            // background, so callers wait for it with Until.
            return Do("menu menuMainTestTransaction", "check " + radio, "tap btnOK");
        }

        /// <summary>Lets the app run, a second at a time, until the screen shows all the texts and no row waits or is
        /// being sent (at most 20 s); returns every screen seen, so that the events of each second are kept.</summary>
        string Until(params string[] texts)
        {
            var oSeen = new StringBuilder();
            // Starting as "Waiting" makes the loop run at least once.
            string sScreen = "Waiting";
            // Each pass waits one second and keeps that screen. The loop goes on while a text is
            // missing or any row shows Waiting or Sending, for 20 passes at most. For example,
            // with texts {"No Hit"}, a screen showing No Hit but another row Sending loops again.
            // If the texts never appear, the loop just ends and the caller's asserts fail.
            for (int i = 0; i < 20 && (!texts.All(sScreen.Contains) || sScreen.Contains("Waiting") || sScreen.Contains("Sending")); i++)
                oSeen.Append(sScreen = Do("wait 1"));
            // All screens are joined, so events that show for only one second are still found by
            // the caller.
            return oSeen.ToString();
        }

        /// <summary>The stand-in server's console output after mark, once it holds text (the app runs meanwhile, at most 10 s).</summary>
        string ServerSaid(int mark, string text)
        {
            // Substring(mark) keeps only output written after the mark, and mark must not exceed
            // the output's length. Each try lets the app run half a second, with 20 tries at most.
            for (int i = 0; i < 20 && !Server.Output().Substring(mark).Contains(text); i++)
                Do("wait 0.5");
            // Returned even when the text never appeared, so the caller's assert fails.
            return Server.Output().Substring(mark);
        }

        /// <summary>Device settings: Match, and Capture without the association screen; ends on the match screen.</summary>
        string ToMatchData()
        {
            ToMain();
            // The check step on chkCaptureAssociation leaves it unchecked, as the settings test
            // shows, so Capture opens the match screen directly.
            return Do("menu menuMainDeviceSettings", "check rbMatch", "check chkCaptureAssociation", "tap btnOK", "tap btnCaptureOne");
        }

        [Fact]
        public void TestTransaction_EachVisibleChoice_GetsTheOutcomeItsNameSays()
        {
            ToMain();
            string sScreen = Do("menu menuMainTestTransaction");
            // Two choices on the screen are hidden, so the loop below submits only the five
            // visible ones.
            Assert.Contains("radioMickeyMouse: RadioButton gone", sScreen);
            Assert.Contains("radioRIDAMBIGUOUS: RadioButton gone", sScreen);
            Do("back");
            // Five submissions in a row. Since rows list newest first, the last choice ends up as
            // row 0.
            foreach (string sRadio in new[] { "radioRIDHIT", "radioRISCHITRIDHIT", "radioRISCHITRIDNoHIT", "radioRISCNOHITRIDHIT", "radioFBINOMATCH" })
                TestTransaction(sRadio);
            Until("list: ListView 5 rows");
            // Rows are expected in the reverse order of submission: FBINOMATCH at row 0 down to
            // RIDHIT at row 4. Phone.Screen reads the current screen without taking a step.
            Assert.Matches("row 0 [^\n]* ! No Hit \\|[^\n]*\n *row 1 [^\n]* ! Hit \\(VALVARO\\) \\|[^\n]*\n *row 2 [^\n]* ! Hit \\(RISC\\) \\|"
                + "[^\n]*\n *row 3 [^\n]* ! Hit \\(RISC, VALVARO\\) \\|[^\n]*\n *row 4 [^\n]* ! Hit \\(VALVARO\\) \\|", Phone.Screen());
        }

        [Fact]
        public void TestTransaction_NothingSelected_IsRefused()
        {
            ToMain();
            // Going up from the test menu with no choice selected is refused.
            Assert.Contains("message: \"You must select a test to submit.\"", Do("menu menuMainTestTransaction", "up"));
        }

        [Fact]
        public void Association_TestFingers_SubmitsTheBundledPrintsWithoutTheScanner()
        {
            ToMain();
            // No Finger image is set in this test, and no capture step follows the association
            // screen's OK; the moniker TestFingers submits the bundled prints.
            string sScreen = Do("tap btnCaptureOne", "type txtMoniker TestFingers", "type txtDescription testfingers", "tap btnOK");
            Assert.Contains("activity: MainActivity", sScreen);
            Until("No Hit | TestFingers");
            Assert.Contains(" ! No Hit | TestFingers |", Phone.Screen());
            // The prints of row 0 are opened from its context menu.
            sScreen = Do("context 0 menuContextMainViewPrints");
            Assert.Contains("txtFinger1: TextView \"Right Index\"", sScreen);
            Assert.Contains("txtFinger2: TextView \"Left Index\"", sScreen);
        }

        [Fact]
        public void BackgroundSubmission_TurnsTheRowIntoItsResult_WithBeepAndVibrateOnlyWhenTheyAreOn()
        {
            ToMain();
            TestTransaction("radioRIDHIT");
            // The alerts may come with the next tick of the timer.
            string sSeen = Until("Hit (VALVARO)") + Do("wait 1");
            // Until returns every screen it saw, so the one-second event lines are still present.
            Assert.Contains("event: vibrate 500ms", sSeen);
            Assert.Contains("event: sound: notification", sSeen);

            // Each menu tap turns its option off, and both check marks then show empty.
            string sScreen = Do("menu menuMainResponseBeep", "menu menuMainResponseVibrate");
            Assert.Contains("menuMainResponseBeep \"Response Beep\" [ ]", sScreen);
            Assert.Contains("menuMainResponseVibrate \"Response Vibrate\" [ ]", sScreen);
            TestTransaction("radioFBINOMATCH");
            sSeen = Until("No Hit");
            Assert.Contains("row 0 bg=#FFFFFFFF:  ! No Hit |", sSeen);
            // With both options off, no event line appears in any screen seen.
            Assert.DoesNotContain("event: ", sSeen);
        }

        [Fact]
        public void OpenRecord_HitsPhotoPrintsTextBlobTimingAndRefresh()
        {
            ToMain();
            TestTransaction("radioRISCHITRIDHIT");
            Until("Hit (RISC, VALVARO)");
            string sScreen = Do("row 0");
            // The record has two hits, and the first one shown carries the name.
            Assert.Contains("HitCountView: TextView \"Hit 1 of 2\"", sScreen);
            Assert.Contains("NameTextView: TextView \"ROE, RICHARD\"", sScreen);
            Assert.Contains("HitPhotoView: ImageView image=48x64", sScreen);
            // Previous is disabled on the first hit.
            Assert.Contains("prevbttn: ImageView image=@drawable/previous disabled", sScreen);
            sScreen = Do("tap nextbttn");
            Assert.Contains("HitCountView: TextView \"Hit 2 of 2\"", sScreen);
            // The RISC hit carries no name.
            Assert.Contains("NameTextView: TextView \"Unknown\"", sScreen);
            Assert.Contains("-: TextView \"POSSIBLE MATCH - VERIFY IDENTITY\"", sScreen);
            Assert.Contains("HitCountView: TextView \"Hit 1 of 2\"", Do("tap prevbttn"));

            Assert.Contains("activity: DisplayImageActivity title=\"SoldeMex\" subtitle=\"ROE, RICHARD\"", Do("tap HitPhotoView"));
            // Back returns from the photo, and tapping the ">" button opens the text attached to
            // the hit.
            sScreen = Do("back", "tap \">\"");
            Assert.Contains("activity: TextBlobActivity title=\"SoldeMex\" subtitle=\"Rap Sheet\"", sScreen);
            Assert.Contains("txt_TextBlob: TextView \"2009-02-11 ARREST: ASSAULT\\n2009-05-02 DISPOSITION: DISMISSED\"", sScreen);
            // The plus menu item raises the text size to 15.
            Assert.Contains("size=15", Do("menu menuPlus"));
            sScreen = Do("back", "menu action_view_prints");
            Assert.Contains("txtFinger1: TextView \"Right Index\"", sScreen);
            Assert.Contains("txtFinger2: TextView \"Right Middle\"", sScreen);
            // Tapping the first print opens it at full size.
            Assert.Contains("imgBarcode: ImageView image=96x128", Do("tap imgFP1"));
            // Two back steps return to the record, and the timing menu shows captured, sent and
            // response times.
            Assert.Matches("message: \"Captured: [^\"]*\\\\nSent: [^\"]*\\\\nResponse: [^\"]* end-to-end\"", Do("back", "back", "menu action_trantimes"));

            // The mark is taken before the refresh, so only the server calls it makes are
            // searched.
            int iMark = Server.Output().Length;
            // The timing dialog is closed before refreshing.
            sScreen = Do("dialog positive", "menu action_refresh");
            Assert.Contains("MUG RetrieveHitResults: ok", ServerSaid(iMark, "MUG RetrieveHitResults"));
            Assert.Contains("NameTextView: TextView \"ROE, RICHARD\"", sScreen);
            // The record offers no SORWA action here, unlike the RFP 002 user in the next test.
            Assert.DoesNotContain("action_sorwa", sScreen);
            // Opened, the row is no longer new.
            Assert.Contains("row 0 bg=#FFFFFFFF: Hit (RISC, VALVARO) |", Do("tap btnCancel"));
        }

        [Fact]
        public void OpenRecord_HitWithAnSidForRfp002_OpensTheSexOffenderLink()
        {
            ToLogin();
            // This user signs in without a question and pulls the registration to reach the main
            // screen.
            Do("type etUserName ROVERNOFP", "type etPassword rover1", "tap btnSignIn", "tap btnPullRegistration");
            // The scanner is fed this print image, which a search matches to a record.
            Finger("MickeyMouse_RI.BMP");
            Do("tap btnCaptureOne", "type txtMoniker Mickey", "tap btnOK", "tap btnCapture", "tap btnCapture");
            Until("Hit (VALVARO) | Mickey");
            string sScreen = Do("row 0");
            Assert.Contains("NameTextView: TextView \"MOUSE, MICHAEL\"", sScreen);
            Assert.Contains("action_sorwa \"SORWA\"", sScreen);
            // The SORWA action opens the browser at the link with the record's SID appended.
            Assert.Contains("event: browser: http://offender.example/SexPred_Maintenance/S0020020", Do("menu action_sorwa"));
        }

        [Fact]
        public void Review_AHit_IsSentToTheServerWithTheNextSubmissionRun()
        {
            ToMain();
            TestTransaction("radioRIDHIT");
            Until("Hit (VALVARO)");
            string sScreen = Do("context 0 menuContextMainReview");
            // A new review starts at Needs Review, index 0.
            Assert.Contains("spinReviewStatus: Spinner [Needs Review | No Match | Other | Arrest Made] selected=0 \"Needs Review\"", sScreen);
            // A random case number lets ServerSaid match only this run's review.
            string sCase = "C" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int iMark = Server.Output().Length;
            // Index 3 is Arrest Made.
            Do("select spinReviewStatus 3", "type txtCaseNumber " + sCase, "type txtRefNumber R-17", "type txtComment Arrested at the scene", "tap btnOK");
            // The review reaches the server with the next submission run, so ServerSaid lets the
            // timer run until the server logs it.
            Assert.Matches("REVIEW TCN\\d+: Arrest Made, case " + sCase + ", ref R-17, comment Arrested at the scene",
                ServerSaid(iMark, "case " + sCase));
            // Opening the review again shows the saved status and case number.
            sScreen = Do("context 0 menuContextMainReview");
            Assert.Contains("selected=3 \"Arrest Made\"", sScreen);
            Assert.Contains("txtCaseNumber: EditText \"" + sCase + "\"", sScreen);
        }

        [Fact]
        public void Review_ARowThatIsNotAHit_IsRefused()
        {
            ToMain();
            TestTransaction("radioFBINOMATCH");
            Until("No Hit");
            // This row's result is No Hit, so the review menu refuses it.
            Assert.Contains("message: \"Review is only allowed for transactions that result in a HIT.\"", Do("context 0 menuContextMainReview"));
        }

        [Fact]
        public void Retry_SubmitsTheRowAgainWithTheCurrentRfp()
        {
            ToMain();
            TestTransaction("radioRISCHITRIDNoHIT");
            // RFP 003 is not a RISC RFP: the row keeps its plain colour.
            Assert.Contains("row 0 bg=#FFFFFFFF:  ! Hit (RISC) |", Until("Hit (RISC)"));
            // Index 7 of the RFP spinner selects the RFP 009 that the server log must show.
            Do("menu menuMainDeviceSettings", "select spinRFP 7", "tap btnOK");
            int iMark = Server.Output().Length;
            // The mark is taken just before the retry, so the SUBMIT found is this resubmission.
            Do("context 0 menuContextMainRetry");
            // RFP 009 (Domestic Security) is a RISC RFP: the RISC result R colours the row red.
            Assert.Contains("row 0 bg=#FFFF8A80:  ! Hit (RISC) |", Until("bg=#FFFF8A80"));
            // The resubmission carries the newly selected RFP, not the one the row was first sent
            // with.
            Assert.Contains("RFP 009", ServerSaid(iMark, "SUBMIT"));
        }

        [Fact]
        public void ContextMenu_DetailsTimingAndPrints()
        {
            ToMain();
            TestTransaction("radioRIDHIT");
            Until("Hit (VALVARO)");
            // No error: the details show nothing.
            Assert.DoesNotContain("dialog:", Do("context 0 menuContextMainDetails"));
            // The timing message lists captured, sent and response times.
            Assert.Matches("message: \"Captured: [^\"]*\\\\nSent: [^\"]*\\\\nResponse: [^\"]* end-to-end\"", Do("context 0 menuContextMainDateInfo"));
            // Positive closes the timing dialog before the prints open.
            string sScreen = Do("dialog positive", "context 0 menuContextMainViewPrints");
            // This test transaction's prints begin with the left index finger.
            Assert.Contains("txtFinger1: TextView \"Left Index\"", sScreen);
            Assert.Contains("imgFP2: ImageView image=96x128", sScreen);
            // Tapping the second print opens it full size, titled with its finger.
            Assert.Contains("activity: DisplayImageActivity title=\"SoldeMex\" subtitle=\"Left Middle\"", Do("tap imgFP2"));
        }

        [Fact]
        public void Rows_SavedUnderOneLocale_AreListedAfterARestartUnderAnother()
        {
            // The test thread's culture is saved so the finally block can restore it.
            CultureInfo oCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Locale("en-US");
                ToMain();
                TestTransaction("radioRIDHIT");
                Until("Hit (VALVARO)");
                // The German culture formats numbers and dates differently from the one the row
                // was saved under, and the app restarts under it.
                Locale("de-DE");
                Phone.Start();
                // The row saved under en-US must still be listed.
                Assert.Contains("list: ListView 1 rows", LoginWithQuestion("QUESTIONS", "questions1", "Rex", "Springfield", "Blue"));
            }
            finally
            {
                // Clears the default for new threads and restores this thread's culture, so the
                // culture change does not outlive this test.
                CultureInfo.DefaultThreadCurrentCulture = null;
                Thread.CurrentThread.CurrentCulture = oCulture;
            }
        }

        /// <summary>The device's locale, for the UI thread and the background work.</summary>
        static void Locale(string name)
        {
            // Sets both this thread's culture and the default for threads created later, so
            // background work uses the same locale as the UI thread.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        }

        [Fact]
        public void Retention_SetTo10Transactions_KeepsTheNewest10()
        {
            ToMain();
            Assert.Contains("spinRetention: Spinner [12 Hours | 10 Transactions | 20 Transactions]", Do("menu menuMainRetention"));
            // Index 1 is "10 Transactions".
            Do("select spinRetention 1", "tap btnOK");
            // Eleven submissions: one hit first, then ten with no match. Keeping 10 drops only the
            // first.
            for (int i = 0; i < 11; i++)
                TestTransaction(i == 0 ? "radioRIDHIT" : "radioFBINOMATCH");
            // The first transaction, the only hit, was the oldest: it is gone.
            Until("list: ListView 10 rows");
            Assert.Contains("list: ListView 10 rows", Phone.Screen());
            // The hit was the oldest row, so its result no longer appears anywhere on the screen.
            Assert.DoesNotContain("Hit (VALVARO)", Phone.Screen());
            // The retention choice is kept and shown when the menu opens again.
            Assert.Contains("selected=1 \"10 Transactions\"", Do("menu menuMainRetention"));
        }

        [Fact]
        public void DeviceSettings_AreKept_AndSentWithTheNextSubmission()
        {
            ToMain();
            // Index 11 of the RFP spinner is Road-Side Stop. The settings are saved with OK and
            // then reopened.
            string sScreen = Do("menu menuMainDeviceSettings", "check rbMatch", "select spinRFP 11", "check chkWantsWarrants",
                "check chkCaptureAssociation", "tap btnOK", "menu menuMainDeviceSettings");
            Assert.Contains("rbMatch: RadioButton \"Match\" checked", sScreen);
            // Both boxes touched by a check step read unchecked afterwards.
            Assert.Contains("chkCaptureAssociation: CheckBox \"Capture association\" unchecked", sScreen);
            Assert.Contains("selected=11 \"Road-Side Stop\"", sScreen);
            Assert.Contains("chkWantsWarrants: CheckBox \"Wants / warrants\" unchecked", sScreen);
            // The mark is taken before the next submission, so the SUBMIT found carries the saved
            // settings.
            int iMark = Server.Output().Length;
            Do("back");
            TestTransaction("radioRIDHIT");
            Until("Hit (VALVARO)");
            // The server logs RFP 013, which is spinner index 11, and a settings value. The whole
            // string is compared as it stands.
            Assert.Contains(": RFP 013, settings 2100011 -> RIDHIT", ServerSaid(iMark, "SUBMIT"));
        }

        [Fact]
        public void DeviceSettings_NoRfpChosen_IsRefused()
        {
            // JROVER (logged in without a second factor) may use no RFP at all: the spinner is empty.
            ToLogin();
            // This user signs in without a question and pulls the registration.
            Do("type etUserName JROVERNOFP", "type etPassword jrover1", "tap btnSignIn", "tap btnPullRegistration");
            string sScreen = Do("menu menuMainDeviceSettings", "tap btnOK");
            // The RFP spinner is empty, so OK is refused.
            Assert.Contains("spinRFP: Spinner []", sScreen);
            Assert.Contains("message: \"You must select a Reason Fingerprinted.\"", sScreen);
        }

        [Fact]
        public void MatchMode_OneFingerIsComparedWithTheRecordNamedOnly()
        {
            // ToMatchData ends on the match screen.
            Assert.Contains("activity: MatchDataActivity", ToMatchData());
            Finger("MickeyMouse_RI.BMP");
            // The SID of another record: no hit, though a search would find this print.
            string sScreen = Do("type txtSID A1234567", "tap btnOK", "tap btnCapture");
            Assert.Contains("activity: MainActivity", sScreen);
            Until("No Hit");
            // The second capture names the matching SID. Rows list newest first, so its hit is row
            // 0.
            Do("tap btnCaptureOne", "type txtSID S0020020", "tap btnOK", "tap btnCapture");
            Until("Hit (VALVARO)");
            Assert.Matches("row 0 [^\n]* ! Hit \\(VALVARO\\) \\|[^\n]*\n *row 1 [^\n]* ! No Hit \\|", Phone.Screen());
        }

        [Fact]
        public void MatchMode_SidTooShort_IsRefused()
        {
            ToMatchData();
            // A two-character SID is refused.
            Assert.Contains("message: \"Invalid SID entered.\"", Do("type txtSID AB", "tap btnOK"));
        }

        [Fact]
        public void MatchMode_TwoValues_AreRefused()
        {
            ToMatchData();
            // Only one of SID and FBI may be filled.
            Assert.Contains("message: \"Two values are filled in.  Only one match value can be filled in.\"",
                Do("type txtSID S0020020", "type txtFBI 200200EE5", "tap btnOK"));
        }

        [Fact]
        public void DeviceInfo_ShowsBarcodes_AndSubmitsTheDeviceDataOnce()
        {
            ToMain();
            string sScreen = Do("menu menuMainDeviceInfo");
            // The device ID shows the scanner serial the app read at first start.
            Assert.Contains("txtDeviceId: EditText \"IBSCAN-00001\"", sScreen);
            Assert.Contains("txtApplication: TextView \"Android.SoldeMex v1\"", sScreen);
            sScreen = Do("tap txtDeviceId");
            // Tapping the device ID opens a barcode of the serial, whose size is only checked by
            // pattern.
            Assert.Contains("subtitle=\"Scanner Serial Number: IBSCAN-00001\"", sScreen);
            Assert.Matches("imgBarcode: ImageView image=\\d+x\\d+", sScreen);

            // A random shell number lets the server's stored list be matched to this run.
            string sShell = "SHELL-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            sScreen = Do("back", "tap btnSubmitData", "type txtSerialNumber " + sShell, "tap btnShellNumSubmit");
            Assert.Contains("message: \"" + sShell + " has been successfully submitted\"", sScreen);
            // The server's list of submissions is read over HTTPS, to check that the shell number
            // and scanner serial were stored together.
            using (var oClient = new WebClient())
                Assert.Contains("\"shellNumber\":\"" + sShell + "\",\"scannerSerialNumber\":\"IBSCAN-00001\"",
                    oClient.DownloadString("https://submit.example:444/submissions"));
            // After the dialog is dismissed, a second submit is refused.
            Assert.Contains("message: \"Device Info has already been submitted.\"", Do("dialog positive", "tap btnSubmitData"));
        }

        [Fact]
        public void DeviceInfo_EmptySerialNumber_IsRefused()
        {
            ToLogin();
            // Device info is reachable from the login screen's menu, before any login.
            string sScreen = Do("menu action_capture_finger_details", "tap btnSubmitData", "tap btnShellNumSubmit");
            Assert.Contains("toast: Serial Number is required to submit", sScreen);
        }
    }
}
