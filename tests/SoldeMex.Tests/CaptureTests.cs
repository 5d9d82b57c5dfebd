/*
 * Tests drive the app through Phone commands and check the screen text that Do returns: reading
 * the scanner serial, finger logon with a wrong and then the right print, switching to a security
 * question, finger enrolment with its verify re-scan, capturing two fingers into a row that gets
 * searched, and the scanner test screen. Which print the scanner delivers is chosen through
 * Finger, and the serial through SOLDEMEX_SCANNER_SERIAL, which Dispose clears. CaptureFlowTest
 * holds helpers that the swipe tests share.
 */
using System;
using System.Linq;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>Steps of the capture jobs that the swipe tests take too.</summary>
    public abstract class CaptureFlowTest : FlowTest
    {
        protected CaptureFlowTest(AppFixture server) : base(server) { }

        /// <summary>On the main screen: Capture, the association with this name, then the two default fingers.</summary>
        protected string CaptureRow(string name)
        {
            // Both captures deliver whatever print Finger last set. The returned screen is the one
            // after the second capture.
            return Do("tap btnCaptureOne", "type txtMoniker " + name, "tap btnOK", "tap btnCapture", "tap btnCapture");
        }

        /// <summary>Lets the app run, a second at a time, until the screen shows all the texts (at most 20 s).</summary>
        protected string WaitFor(params string[] texts)
        {
            // The first wait always happens, then up to 19 more, giving 1 to 20 waits in all. The
            // last screen is returned whether or not the texts appeared, so callers must assert on
            // it. With no texts, All is true and only one wait is done.
            string sScreen = Do("wait 1");
            for (int i = 0; i < 19 && !texts.All(sScreen.Contains); i++)
                sScreen = Do("wait 1");
            return sScreen;
        }
    }

    /// <summary>The jobs that capture a finger on the scanner (issue 5).</summary>
    public class CaptureTests : CaptureFlowTest
    {
        public CaptureTests(AppFixture server) : base(server) { }

        /// <summary>
        /// Types the name and password, then signs in; returns the screen that follows.
        /// </summary>
        string Login(string user, string password)
        {
            return Do("type etUserName " + user, "type etPassword " + password, "tap btnSignIn");
        }

        [Fact]
        public void FirstRun_ReadsTheSerialOfTheScanner()
        {
            // Set before ToLogin so the app reads this serial when it starts.
            Environment.SetEnvironmentVariable("SOLDEMEX_SCANNER_SERIAL", "IBSCAN-CAPT01");
            ToLogin();
            string sScreen = Do("menu action_capture_finger_details");
            Assert.Contains("txtDeviceId: EditText \"IBSCAN-CAPT01\"", sScreen);
            Assert.Contains("txtScannerSDK: TextView \"IBScanUltimate stand-in 1.0\"", sScreen);
        }

        [Fact]
        public void FingerLogin_AWrongFingerFailsAndAsksAgain_TheEnrolledFingerLogsIn()
        {
            ToLogin();
            string sScreen = Login("FINGERS", "fingers1");
            Assert.Contains("txtInstructions: TextView \"VERIFY: Capture user finger to login\"", sScreen);
            Assert.Contains("spinFinger: Spinner [Right Index | Left Index] selected=0", sScreen);
            // FINGERS has no questions to switch to.
            Assert.DoesNotContain("action_questionlogininstead", sScreen);
            Finger("finger7.bmp");
            Assert.Contains("txtInstructions: TextView \"VERIFY FAILED: Capture user finger to login\"", Do("tap btnCapture"));
            // The print is still finger7; under Left Index it gets past verify.
            sScreen = Do("select spinFinger 1", "tap btnCapture");
            // Next: question enrolment, or (if another test gave FINGERS questions) the device registration.
            Assert.Matches("activity: (EnrollQuestionsInstructions|Registration)Activity", sScreen);
        }

        [Fact]
        public void FingerLogin_QuestionInstead_AsksTheSecurityQuestion()
        {
            // DISABLED is the user with both fingers and questions; the switch happens before the server is asked.
            ToLogin();
            // Only the switch is tested, so the screen after login is not checked.
            Login("DISABLED", "disabled1");
            string sScreen = Do("menu action_questionlogininstead");
            Assert.Contains("activity: UserQuestionCaptureActivity", sScreen);
            Assert.Contains("txtVerifyInstructionsMessage: TextView \"VERIFY: Answer question to login\"", sScreen);
        }

        [Fact]
        public void Enrolment_TwoVerifiedFingers_ThenTheSecurityQuestions()
        {
            // NEWUSER is no other test's user: only this test enrols its fingers and questions.
            ToLogin();
            // Skipping is refused until two fingers have been attempted.
            Assert.Contains("activity: EnrollInstructionsActivity", Login("NEWUSER", "newuser1"));
            Assert.Contains("message: \"You must attempt to enroll at least two fingers before you can skip fingerprint enrollment.\"",
                Do("menu action_skip"));
            // A failed verify deletes the finger just enrolled; two attempted fingers allow the skip to the questions.
            Finger("finger2.bmp");
            // Right index is enrolled with finger2; the re-scan then uses finger7 and fails.
            Do("dialog positive", "tap imgri", "tap btnCapture");
            Finger("finger7.bmp");
            Assert.Contains("message: \"Verification not successful.\"", Do("tap btnCapture"));
            // Left index is enrolled with finger7; the re-scan with finger2 fails, which makes two
            // attempted fingers.
            Do("dialog positive", "tap imgli", "tap btnCapture");
            Finger("finger2.bmp");
            Assert.Contains("message: \"Verification not successful.\"", Do("tap btnCapture"));
            Assert.Contains("activity: EnrollQuestionsInstructionsActivity", Do("dialog positive", "menu action_skip"));
            // Going back from the question instructions leaves the app.
            Assert.Contains("activity: none", Do("back"));
            // The next login finds no finger enrolled.
            ToLogin();
            string sScreen = Login("NEWUSER", "newuser1");
            // Both red marks show that the failed fingers were deleted.
            Assert.Contains("enrollinstructions: TextView \"To get started,", sScreen);
            Assert.Contains("imgri: ImageView image=@drawable/btnRedExc", sScreen);
            Assert.Contains("imgli: ImageView image=@drawable/btnRedExc", sScreen);

            Finger("finger2.bmp");
            // Right index is enrolled and verified with the same print.
            Assert.Contains("message: \"Finger verify success!\"", Do("tap imgri", "tap btnCapture", "tap btnCapture"));
            // Going up with one verified finger is refused.
            Assert.Contains("message: \"You must enroll and verify at least 2 fingers for logging in.\"", Do("dialog positive", "up"));
            Finger("finger7.bmp");
            // Left index is enrolled and re-scanned with finger7, so it shows green.
            sScreen = Do("dialog positive", "tap imgli", "tap btnCapture", "tap btnCapture", "dialog positive");
            Assert.Contains("imgli: ImageView image=@drawable/btnGreenChk", sScreen);
            // Re-enrolling a verified finger and leaving its re-scan leaves one verified finger.
            Assert.Contains("message: \"You must enroll and verify at least 2 fingers for logging in.\"",
                Do("tap imgli", "tap btnCapture", "back", "tap enrollinstructions_btnnext"));
            // Enrols and verifies left index again, restoring two verified fingers.
            Do("dialog positive", "tap imgli", "tap btnCapture", "tap btnCapture", "dialog positive");
            // A third finger that fails its re-scan is deleted; the verified one stays the logon finger.
            Finger("finger2.bmp");
            // A third finger is enrolled with finger2; its re-scan below uses finger7.
            Do("tap imgrt", "tap btnCapture");
            Finger("finger7.bmp");
            Assert.Contains("message: \"Verification not successful.\"", Do("tap btnCapture"));
            Assert.Contains("activity: EnrollQuestionsInstructionsActivity", Do("dialog positive", "tap enrollinstructions_btnnext"));
            // Picks index 1 in each question spinner and answers all three; Next goes on to
            // registration.
            sScreen = Do("select spinQuestion1 1", "select spinQuestion2 1", "select spinQuestion3 1",
                "type txtQuestionAnswer1 Max", "type txtQuestionAnswer2 Paris", "type txtQuestionAnswer3 Green", "tap btnNext");
            Assert.Contains("activity: RegistrationActivity", sScreen);
            ToLogin();
            // The logon spinner now starts at index 1, Left Index.
            Assert.Contains("spinFinger: Spinner [Right Index | Left Index] selected=1", Login("NEWUSER", "newuser1"));
        }

        [Fact]
        public void CaptureTwoFingers_WithAssociationAndPhoto_GivesANewRowThatIsSearched()
        {
            ToMain();
            // Checking chkCapturePhoto raises the camera event, and four finger choices are
            // offered.
            string sScreen = Do("tap btnCaptureOne", "type txtMoniker Suspect One", "type txtDescription Red jacket",
                "check chkCapturePhoto", "tap btnOK");
            Assert.Contains("event: camera", sScreen);
            Assert.Contains("spinFinger: Spinner [Right Index | Right Middle | Left Index | Left Middle] selected=0", sScreen);
            Finger("RIDHIT_7.bmp");
            // After the first capture the spinner moves to index 2, "Left Index", for the second
            // finger.
            Assert.Contains("selected=2 \"Left Index\"", Do("tap btnCapture"));
            Finger("RIDHIT_8.bmp");
            Do("tap btnCapture");
            // Polls until the search result appears, then checks that the row carries the
            // association name.
            Assert.Contains("Hit (VALVARO) | Suspect One", WaitFor("Hit (VALVARO)"));
        }

        [Fact]
        public void CaptureTwoFingers_SameFingerTwice_IsRefusedAndNoRowIsAdded()
        {
            ToMain();
            Finger("finger2.bmp");
            // After the first capture the spinner moved on; selecting 0 picks the same finger
            // again.
            string sScreen = Do("tap btnCaptureOne", "tap btnOK", "tap btnCapture", "select spinFinger 0", "tap btnCapture");
            Assert.Contains("message: \"You may not capture the same finger twice.\"", sScreen);
            // Waiting 2 s shows that no row was added.
            Assert.Contains("list: ListView 0 rows", Do("dialog positive", "wait 2"));
        }

        [Fact]
        public void ScannerTest_FromTheLoginAndMainMenus_ShowsThePrint()
        {
            ToLogin();
            Finger(null);
            // With no image set, the capture reports that no finger was found.
            Assert.Contains("No finger detected on the scanner", Do("menu action_capture_finger", "tap btnCapture"));
            Finger("finger7.bmp");
            // The print is captured as Left Index and previewed at 96x128.
            string sScreen = Do("dialog positive", "select spinFinger 1", "tap btnCapture");
            Assert.Contains("txtInstructions: TextView \"Captured Left Index. Tap OK to use it or Capture to capture again.\"", sScreen);
            Assert.Contains("imgPreview: ImageView image=96x128", sScreen);
            Assert.Contains("activity: LoginActivity", Do("tap btnOK"));

            LoginWithQuestion("QUESTIONS", "questions1", "Rex", "Springfield", "Blue");
            sScreen = Do("tap btnPullRegistration", "menu menuMainFPScan", "tap btnCapture");
            Assert.Contains("imgPreview: ImageView image=96x128", sScreen);
            Assert.Contains("activity: MainActivity", Do("tap btnOK"));
        }

        public override void Dispose()
        {
            // Clears the serial first, then the base cleanup disposes the phone, clears the finger
            // and deletes the data folder.
            Environment.SetEnvironmentVariable("SOLDEMEX_SCANNER_SERIAL", null);
            base.Dispose();
        }
    }
}
