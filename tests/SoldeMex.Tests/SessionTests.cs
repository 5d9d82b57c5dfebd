/*
 * Drives the app through first start, login with and without the security question, device
 * registration, password changes, URL and link changes, and exit, asserting on the text of each
 * screen that a step returns. Most tests reach their starting point through ToLogin or ToMain, and
 * LoginRover signs in a user who goes straight to the registration screen. One test sets the
 * scanner serial through an environment variable before the app starts, and Dispose clears it when
 * the test instance ends.
 */
using System;
using System.IO;
using SoldeMex.Host;
using Xunit;

namespace SoldeMex.Tests
{
    /// <summary>Setting up, logging in and keeping the session (issue 6).</summary>
    public class SessionTests : CaptureFlowTest
    {
        /// <summary>
        /// The full server address that the URL shortcut code should expand to. One test expects it
        /// in the URL field after a first-run login, and another expects it as the URL shown before
        /// a change.
        /// </summary>
        const string DemoURL = "http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx";

        public SessionTests(AppFixture server) : base(server) { }

        /// <summary>ROVER logs in without a second factor (RFP 002); ends on the registration screen.</summary>
        string LoginRover()
        {
            // Assumes the login screen is showing. All three steps go to a single Do call, which
            // returns the screen after the last step.
            return Do("type etUserName ROVERNOFP", "type etPassword rover1", "tap btnSignIn");
        }

        [Fact]
        public void FirstRun_UrlShortcutCode_IsTheServerKeptAfterLogin()
        {
            // On first start the app opens the URL screen rather than the login screen.
            Assert.Contains("activity: CheckURLActivity", Phone.Start());
            // The short code is typed instead of a full address, and the test only goes on if the
            // login screen follows.
            Assert.Contains("activity: LoginActivity", Do("type txtURL urlDemo", "tap btnOK"));
            Assert.Contains("activity: RegistrationActivity", LoginRover());
            // Pulling the registration reaches the main screen, and the check-URL menu then shows
            // the stored URL. That URL must be the expanded address, not the short code that was
            // typed.
            string sScreen = Do("tap btnPullRegistration", "menu menuMainCheckURL");
            Assert.Contains("txtURL: EditText \"" + DemoURL + "\"", sScreen);
        }

        [Fact]
        public void Login_PasswordThenQuestion_FirstRunReadsTheScannerSerial()
        {
            // ToLogin returns the screen after OK, which carries the toast from reading the
            // scanner serial during first start.
            Assert.Contains("toast: Connecting to scanner to acquire serial number...", ToLogin());
            string sScreen = Do("type etUserName QUESTIONS", "type etPassword wrong", "tap btnSignIn");
            // A wrong password leaves the user on the login screen with the error on a field.
            Assert.Contains("error=\"Invalid username or password.\"", sScreen);
            // Only the password is typed again, because the username from the failed attempt is
            // still in its field. A wrong answer keeps the question open and shows the failure
            // message.
            sScreen = Do("type etPassword questions1", "tap btnSignIn", "type txtQuestionAnswer Wrong", "tap btnNext");
            Assert.Contains("\"VERIFY FAILED: Answer question to login\"", sScreen);
            // The server may ask any of the three questions. AnswerTo reads the question text from
            // the failed screen and picks the matching answer from the array.
            sScreen = Do("type txtQuestionAnswer " + AnswerTo(sScreen, new[] { "Rex", "Springfield", "Blue" }), "tap btnNext");
            Assert.Contains("activity: RegistrationActivity", sScreen);
            // The serial read at first start is prefilled on the registration screen.
            Assert.Contains("txtScannerSerialNumber: EditText \"IBSCAN-00001\"", sScreen);
        }

        [Fact]
        public void Login_EmptyUsername_IsRefused()
        {
            ToLogin();
            // With nothing typed, the username field stays empty and carries the error.
            Assert.Contains("etUserName: EditText \"\" hint=\"Username\" error=\"Username is required to login.\"", Do("tap btnSignIn"));
        }

        [Fact]
        public void Login_EmptyQuestionAnswer_IsRefused()
        {
            ToLogin();
            Do("type etUserName QUESTIONS", "type etPassword questions1", "tap btnSignIn");
            // Next is tapped with the answer field left empty.
            Assert.Contains("message: \"You must answer the question to login.\"", Do("tap btnNext"));
        }

        [Fact]
        public void Login_Rovernofp_HasNoSecondFactor()
        {
            ToLogin();
            Assert.Contains("activity: RegistrationActivity", LoginRover());
        }

        [Fact]
        public void Login_Train_SaysTrainingIsNotSupported()
        {
            ToLogin();
            string sScreen = Do("type etUserName train", "type etPassword TRAIN", "tap btnSignIn");
            Assert.Contains("message: \"Training mode currently not supported.\"", sScreen);
        }

        [Fact]
        public void Login_Dwpchangeurl_OnARegisteredDevice_ErasesTheRowsAndTheNextLoginUsesTheNewUrl()
        {
            ToMain();
            Finger("finger7.bmp");
            CaptureRow("Alpha");
            WaitFor("| Alpha |");
            // The device is already set up, so the restart lands on login. This special user then
            // shows the URL screen, holding the current URL, instead of opening a session.
            Phone.Start();
            string sScreen = Do("type etUserName DWPCHANGEURL", "type etPassword dwpchangeurl", "tap btnSignIn");
            Assert.Contains("txtURL: EditText \"" + DemoURL + "\"", sScreen);
            sScreen = Do("type txtURL http://localhost/MUGRemoteServer/MUGRemoteService.asmx", "tap btnOK");
            // Changing the URL while stored rows exist must not crash the app.
            Assert.DoesNotContain("CRASH", sScreen);
            Assert.Contains("message: \"URL was changed.", sScreen);
            // Capture is disabled on the screen that follows the change.
            Assert.Contains("btnCaptureOne: Button \"Capture\" disabled", sScreen);

            Phone.Start();
            // The next login goes to the new URL. Its empty list shows that the row captured
            // earlier was erased.
            sScreen = LoginWithQuestion("QUESTIONS", "questions1", "Rex", "Springfield", "Blue");
            Assert.Contains("list: ListView 0 rows", sScreen);
            Assert.Contains("txtURL: EditText \"http://localhost/MUGRemoteServer/MUGRemoteService.asmx\"", Do("menu menuMainCheckURL"));
        }

        [Fact]
        public void Init_UserSettingsFromTheServer_ShowInDeviceSettings()
        {
            ToLogin();
            LoginRover();
            // The settings pulled along with the registration set the device settings mode to
            // Search and list this RFP.
            string sScreen = Do("tap btnPullRegistration", "menu menuMainDeviceSettings");
            Assert.Contains("rbSearch: RadioButton \"Search\" checked", sScreen);
            Assert.Contains("\"Sex Offender Re-Registration\"", sScreen);
        }

        [Fact]
        public void Registration_RegisterANewScanner_ThenAnotherPhonePullsIt()
        {
            // An eight-character hex suffix makes the serial unique, so each run registers a
            // scanner the server has not seen before.
            string sSerial = "IBSCAN-" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            // The app reads this serial at first start. Dispose clears the variable again.
            Environment.SetEnvironmentVariable("SOLDEMEX_SCANNER_SERIAL", sSerial);
            ToLogin();
            Assert.Contains("txtScannerSerialNumber: EditText \"" + sSerial + "\"", LoginRover());
            // Registering a new scanner ends on the main screen with a success toast.
            string sScreen = Do("type txtAgencyORI CA0999900", "type txtDeviceORI CA0999901", "type txtDeviceMnemonic evotest01", "tap btnOK");
            Assert.Contains("activity: MainActivity", sScreen);
            Assert.Contains("toast: Registration successful!", sScreen);

            // A second Phone with its own data directory acts as another device that uses the same
            // server.
            string sOtherDir = DataDir + "-other";
            using (Phone oOther = new Phone(sOtherDir))
            {
                oOther.Start();
                // Here each step goes through its own Do call, and the results are not checked
                // until the pull.
                oOther.Do("type txtURL DEMO");
                oOther.Do("tap btnOK");
                foreach (string s in new[] { "type etUserName ROVERNOFP", "type etPassword rover1", "tap btnSignIn" })
                    oOther.Do(s);
                Assert.Contains("toast: Registration pulled successfully!", oOther.Do("tap btnPullRegistration"));
                // The screen is kept so the assertions can run after the second phone is disposed
                // and its directory removed.
                sScreen = oOther.Do("menu menuMainRegistration");
            }
            // An IOException while deleting is ignored, so cleanup does not fail the test.
            try { Directory.Delete(sOtherDir, true); } catch (IOException) { }
            Assert.Contains("txtAgencyORI: EditText \"CA0999900\"", sScreen);
            // The mnemonic was typed in lowercase and comes back in uppercase.
            Assert.Contains("txtDeviceMnemonic: EditText \"EVOTEST01\"", sScreen);
            // The device identifier is assigned by the server, so only its pattern is checked.
            Assert.Matches("txtDeviceIdentifier: EditText \"DEV\\d+\"", sScreen);
        }

        [Fact]
        public void Registration_AgencyOriNot9Characters_IsRefused()
        {
            ToLogin();
            LoginRover();
            // The agency ORI here has 8 characters, one short of 9, while the device ORI has 9.
            string sScreen = Do("type txtAgencyORI CA012340", "type txtDeviceORI CA0123401", "type txtDeviceMnemonic EVOMOB001", "tap btnOK");
            Assert.Contains("message: \"Agency ORI must be 9 characters.\"", sScreen);
        }

        [Fact]
        public void ChangePassword_FromTheMenu_ThenBack()
        {
            ToMain();
            string sScreen = Do("menu menuMainChangePassword", "type txtOldPassword questions1", "type txtNewPassword session2",
                "type txtNewPasswordConfirm session2", "tap btnOK");
            Assert.Contains("toast: Password successfully changed.", sScreen);
            // The server checks the old password: changing back succeeds only if the first change was made.
            sScreen = Do("menu menuMainChangePassword", "type txtOldPassword session2", "type txtNewPassword questions1",
                "type txtNewPasswordConfirm questions1", "done txtNewPasswordConfirm");
            Assert.Contains("toast: Password successfully changed.", sScreen);
        }

        [Fact]
        public void ChangePassword_NewPasswordsDiffer_IsRefused()
        {
            ToMain();
            string sScreen = Do("menu menuMainChangePassword", "type txtOldPassword questions1", "type txtNewPassword abc1",
                "type txtNewPasswordConfirm abc2", "tap btnOK");
            Assert.Contains("error=\"Passwords entered do not match.\"", sScreen);
        }

        [Fact]
        public void ChangePassword_ForcedWhenThePasswordHasExpired()
        {
            // EXPIRED is no other test's user. The first login registers the device; the next one is forced to change.
            ToLogin();
            LoginWithQuestion("EXPIRED", "expired1", "Tom", "Shelbyville", "Red");
            // Pulling the registration reaches main. Back and the positive exit dialog then close
            // the app, so the next start asks for a login again.
            Do("tap btnPullRegistration", "back", "dialog positive");
            Phone.Start();
            string sScreen = LoginWithQuestion("EXPIRED", "expired1", "Tom", "Shelbyville", "Red");
            // The second login is sent to the password change screen with the expiry toast.
            Assert.Contains("activity: PasswordChangeActivity", sScreen);
            Assert.Contains("toast: Your password has expired. You must change it now.", sScreen);
            // Changing the password from the forced screen goes on to the main screen.
            sScreen = Do("type txtOldPassword expired1", "type txtNewPassword expired2", "type txtNewPasswordConfirm expired2", "tap btnOK");
            Assert.Contains("activity: MainActivity", sScreen);
            Assert.Contains("toast: Password successfully changed.", sScreen);
        }

        [Fact]
        public void CheckUrl_OnARegisteredDevice_ChangesTheUrlAndStopsCapture()
        {
            ToMain();
            string sScreen = Do("menu menuMainCheckURL", "type txtURL http://localhost:1/MUGRemoteServer/MUGRemoteService.asmx", "tap btnOK");
            Assert.Contains("URL was changed.", sScreen);
            // Capture is disabled after the URL change.
            Assert.Contains("btnCaptureOne: Button \"Capture\" disabled", sScreen);
            // The next start logs in at the new URL.
            Phone.Start();
            // Only the password is typed, so the username field must still hold the last user. The
            // screen after sign-in shows the new address, which means the login went there.
            Assert.Contains("http://localhost:1/MUGRemoteServer", Do("type etPassword questions1", "tap btnSignIn"));
        }

        [Fact]
        public void SexOffenderLink_ChangedFromTheMenuOfAnRfp002User()
        {
            ToLogin();
            LoginRover();
            // After the pull, the main screen's menu offers the entry for checking the SORWA link.
            Assert.Contains("menuMainSORScan \"Check SORWA URL\"", Do("tap btnPullRegistration"));
            string sScreen = Do("menu menuMainSORScan");
            Assert.Contains("txtURL: EditText \"http://offender.example/SexPred_Maintenance/\"", sScreen);
            sScreen = Do("type txtURL http://offender.example/other/", "tap btnOK");
            // The new link is confirmed with a toast and is shown when the menu is opened again.
            Assert.Contains("toast: Sex Offender Reg WebApp link changed.", sScreen);
            Assert.Contains("txtURL: EditText \"http://offender.example/other/\"", Do("menu menuMainSORScan"));
        }

        [Fact]
        public void Exit_WithBack_AsksFirst()
        {
            ToMain();
            // Back on the main screen asks before exiting.
            Assert.Contains("dialog: title=\"Exit SoldeMex?\"", Do("back"));
            // Negative keeps the app on the main screen.
            Assert.Contains("activity: MainActivity", Do("dialog negative"));
            // A second back and positive close the app, so no activity is left.
            Assert.Contains("activity: none", Do("back", "dialog positive"));
        }

        public override void Dispose()
        {
            // Clears the serial set by the registration test, then lets the base class clean up.
            Environment.SetEnvironmentVariable("SOLDEMEX_SCANNER_SERIAL", null);
            base.Dispose();
        }
    }
}
