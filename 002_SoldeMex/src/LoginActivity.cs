/*
 * Runs a sign-in screen that checks a username and password against a remote service and returns
 * the outcome to the calling activity. OnCreate reads the service URL and options from the intent
 * and wires up the form. A sign-in from the button or the keyboard Done key goes through
 * btnSignIn_Click and attemptLogin, which start a UserLoginTask. The task logs in on a background
 * thread, then reads the user's enrolled fingers and security questions, storing everything in the
 * activity's fields. OnPostExecute then either finishes with those values as intent extras or
 * shows the error on the password field.
 */
using System;

using Android.App;
using Android.Content;
using Android.Animation;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.InputMethods;
using System.Collections.Generic;
using Android.Graphics;
using Android.Text;

namespace SoldeMex
{
    /// <summary>
    /// The activity is locked to portrait and declares orientation and keyboard changes as handled
    /// itself, so those events do not recreate it or lose the typed fields or a running task.
    /// </summary>
    [Activity(Label = "LoginActivity", ParentActivity = typeof(MainActivity),
        Theme = "@style/AppTheme", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class LoginActivity : Activity, Animator.IAnimatorListener
    {
        private AppPreferences m_oAppPreferences;
        /// <summary>
        /// Non-null only while a login task runs. attemptLogin returns early while it is set, so a
        /// second tap cannot start a parallel login. OnPostExecute and OnCancelled reset it to
        /// null.
        /// </summary>
        private UserLoginTask m_oAuthTask;
        /// <summary>
        /// Remembers the last showProgress request so OnAnimationEnd knows which view stays visible
        /// once the fades finish.
        /// </summary>
        private bool m_bShow;
        private string m_sNewDeviceId = string.Empty;
        private string m_sURL = "";
        private string m_sFPSURL = "";
        /// <summary>
        /// Starts true and is cleared only by the two special usernames handled in doLogin. It is
        /// returned to the caller as RequireUserFinger.
        /// </summary>
        private bool m_bRequireUserFinger = true;
        private string m_sUsername;
        private string m_sPassword;
        /// <summary>
        /// Sent to the server in argument slot 2 of LoginEx and overwritten from that slot on
        /// success.
        /// </summary>
        private string m_sU_ID;
        private bool m_bNewDeviceId;
        private EditText m_txtUsername;
        private EditText m_txtPassword;
        private TextView m_txtPasswordPeek;
        private bool m_bPasswordPeek;
        private View m_oLoginFormView;
        private View m_oLoginStatusView;
        private Button m_btnSignIn;
        private TextView m_txtInstructions;
        private bool m_bRememberLastUsername;
        private bool m_bAllowPasswordChange;
        private bool m_bPasswordExpired;
        private bool m_bPasswordExpireWarning;
        private string m_sPasswordExpiredMsg = "";
        private bool m_bWarning;
        private string m_sWarningMsg = "";
        private int[] m_iUserEnrolledFingers;
        private int m_iNumUserEnrolledFingers;
        private string m_sUserEnrolledFingers = string.Empty;
        private string m_sLastError = "";
        private string m_sLoginError = "";
        /// <summary>
        /// Set whenever an error is placed on a field, so the next attemptLogin clears the old
        /// error icons before validating again.
        /// </summary>
        private bool m_bClearError;
        private int[] m_iQuestionNumbers;
        private string[] m_sQuestions;
        private int m_iQuestionTotal;
        private bool m_bUserQuestionsEnrolled;
        private string m_sQuestion;
        private string m_sFP1FileNameBMP = "";
        private string m_sFP1FileNameWSQ = "";
        private Java.IO.File m_oFilesDir;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.title_activity_login);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_login);

            m_oAppPreferences = new AppPreferences(this);

            m_sURL = Intent.GetStringExtra("URL");
            m_sFPSURL = m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx");
            Common.logMsg("Login: m_sURL = " + m_sURL);
            Common.logMsg("Login: m_sFPSURL = " + m_sFPSURL);
            m_bRememberLastUsername = Intent.GetBooleanExtra("RememberLastUsername", false);
            m_oFilesDir = FilesDir;
            // Capture files live in the app's private files directory. These absolute paths are
            // handed to the scanner screen opened from the options menu.
            m_sFP1FileNameBMP = new Java.IO.File(m_oFilesDir, "fp1.bmp").AbsolutePath;
            m_sFP1FileNameWSQ = new Java.IO.File(m_oFilesDir, "fp1.wsq").AbsolutePath;

            #region login
            // Set up the login form.
            m_txtUsername = FindViewById<EditText>(Resource.Id.etUserName);
            m_oLoginFormView = FindViewById(Resource.Id.login_form);
            m_oLoginStatusView = FindViewById(Resource.Id.login_status);

            m_txtPassword = FindViewById<EditText>(Resource.Id.etPassword);
            m_txtPasswordPeek = FindViewById<TextView>(Resource.Id.txtPeek);
            m_txtPassword.EditorAction += HandleEditorAction;

            Common.setText(this, m_txtPasswordPeek, "Show Password");
            m_bPasswordPeek = false;
            m_txtPasswordPeek.PaintFlags = PaintFlags.UnderlineText;

            m_btnSignIn = FindViewById<Button>(Resource.Id.btnSignIn);
            m_txtInstructions = FindViewById<TextView>(Resource.Id.txtInstructions);

            // Changing InputType resets the cursor, so the caret position is saved first and
            // restored afterwards. Each tap flips between masked and visible text and swaps the
            // link label to match.
            m_txtPasswordPeek.Click += (object s, EventArgs e) =>
            {
                int iSelectionStart = m_txtPassword.SelectionStart;
                if (m_bPasswordPeek)
                {
                    m_txtPassword.InputType = (InputTypes.ClassText | InputTypes.TextVariationPassword);
                    Common.setText(this, m_txtPasswordPeek, "Show Password");
                    m_bPasswordPeek = false;
                }
                else
                {
                    m_txtPassword.InputType = (InputTypes.ClassText | InputTypes.TextVariationVisiblePassword);
                    Common.setText(this, m_txtPasswordPeek, "Hide Password");
                    m_bPasswordPeek = true;
                }
                m_txtPassword.SetSelection(iSelectionStart);
            };

            // The stored username is used only when the caller asked for it and one exists. Focus
            // then moves to the password field so the user can type straight away.
            if (m_bRememberLastUsername && !string.IsNullOrEmpty(m_oAppPreferences.getLastUsername()))
            {
                Common.setText(this, m_txtUsername, m_oAppPreferences.getLastUsername());
                m_txtPassword.RequestFocus();
            }
            #endregion login
        }

        /// <summary>
        /// The keyboard Done action on the password field runs the same path as the sign-in button.
        /// Other actions stay unhandled so the system applies its default behaviour.
        /// </summary>
        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                btnSignIn_Click(null);
                e.Handled = true;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.capture_finger_for_enroll_fragment_actions, menu);

            return true;
        }

        /// <summary>
        /// Home behaves like Cancel, returning a Canceled result. The two other items open device
        /// details or the fingerprint capture screen. Anything else is passed to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;
            switch (id)
            {
                case Android.Resource.Id.Home:
                    btnCancel_Click(null);
                    return true;
                case Resource.Id.action_capture_finger_details:
                    Intent oDeviceInfo = new Intent(this, typeof(DeviceInfoActivity));
                    StartActivity(oDeviceInfo);
                    return true;
                // The capture screen gets the service URL, the allowed fingers "RI,LI", the finger
                // value 2 as a string, and the two file paths built in OnCreate.
                case Resource.Id.action_capture_finger:
                    // Explicit Intent for launching FP screen
                    Intent oFPActivity = new Intent(this, typeof(ScannerCaptureIBActivity));
                    oFPActivity.PutExtra("URL", m_sURL);
                    oFPActivity.PutExtra("AllowedFingers", "RI,LI");
                    oFPActivity.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                    oFPActivity.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                    oFPActivity.PutExtra("Finger", 2.ToString());
                    StartActivity(oFPActivity);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Exported so a layout onClick attribute can bind to it. It returns an empty username with
        /// a Canceled result and closes the screen.
        /// </summary>
        [Java.Interop.Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent result = new Intent();
            result.PutExtra("Username", "");
            SetResult(Result.Canceled, result);
            Finish();
        }

        /// <summary>
        /// Checks the raw text before any trimming. Whitespace-only input passes this check, but
        /// attemptLogin trims it and rejects it there.
        /// </summary>
        [Java.Interop.Export("btnSignIn_Click")]
        public void btnSignIn_Click(View view)
        {
            if (string.IsNullOrEmpty(m_txtUsername.Text.ToString()))
            {
                m_bClearError = true;
                m_txtUsername.SetError("Username is required to login.", null);
                m_txtUsername.RequestFocus();
                return;
            }

            attemptLogin();
        }

        /// <summary>
        /// Validates the form and starts the background login. It does nothing while a task is
        /// already running.
        /// </summary>
        public void attemptLogin()
        {
            if (m_oAuthTask != null)
            {
                return;
            }

            if (m_bClearError)
            {
                m_txtUsername.SetError((string)null, null);
                m_txtPassword.SetError((string)null, null);
                m_bClearError = false;
            }

            Common.setText(this, m_txtInstructions, "");

            // The trimmed username is written back into the field, so the field shows exactly what
            // is sent to the server.
            Common.setText(this, m_txtUsername, m_txtUsername.Text.ToString().Trim());

            // Text is copied into fields here because the background task reads these strings
            // rather than the views, which it must not touch off the UI thread.
            m_sUsername = m_txtUsername.Text.ToString();
            m_sPassword = m_txtPassword.Text.ToString();

            View focusView = null;
            bool cancel = false;

            // Check for a valid username.
            if (string.IsNullOrEmpty(m_sUsername))
            {
                m_bClearError = true;
                m_txtUsername.SetError("Username is required to login.", null);
                focusView = m_txtUsername;
                cancel = true;
            }

            // On a validation failure, focus moves to the offending field and no task starts.
            // Otherwise the form fades out, the keyboard hides and the task runs.
            if (cancel)
            {
                focusView.RequestFocus();
            }
            else
            {
                showProgress(true);

                Common.hideKeyboard(this, m_txtPassword);

                m_oAuthTask = new UserLoginTask(this);
                m_oAuthTask.Execute();
            }
        }

        /// <summary>
        /// Shows the progress UI and hides the login form.
        /// </summary>
        private void showProgress(bool bShow)
        {
            // Both views are made visible first so each can fade. One goes to full opacity and the
            // other to zero. OnAnimationEnd then hides whichever one should not show.
            int iShortAnimTime = Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);

            m_bShow = bShow;
            Common.setVisible(this, m_oLoginStatusView, true);
            m_oLoginStatusView.Animate()
                .SetDuration(iShortAnimTime)
                .Alpha(bShow ? 1 : 0)
                .SetListener(this);

            Common.setVisible(this, m_oLoginFormView, true);
            m_oLoginFormView.Animate()
                .SetDuration(iShortAnimTime)
                .Alpha(bShow ? 0 : 1)
                .SetListener(this);
        }

        #region anim
        public void OnAnimationStart(Animator animation)
        {
        }

        public void OnAnimationRepeat(Animator animation)
        {
        }

        public void OnAnimationCancel(Animator animation)
        {
        }

        /// <summary>
        /// This runs once for each of the two fades. Both calls apply the same final state taken
        /// from m_bShow, so the order in which they end does not matter.
        /// </summary>
        public void OnAnimationEnd(Animator animation)
        {
            Common.setVisible(this, m_oLoginStatusView, m_bShow);
            Common.setVisible(this, m_oLoginFormView, !m_bShow);
        }
        #endregion anim

        /// <summary>
        /// Background login that returns 0 for success and 1 for failure. It reads and writes the
        /// owning activity's fields directly. RunInBackground runs on a worker thread, and
        /// OnPostExecute and OnCancelled run on the UI thread.
        /// </summary>
        public class UserLoginTask : AsyncTask<string, int, int>
        {
            private LoginActivity m_oActivity;

            public UserLoginTask(LoginActivity oActivity)
            {
                this.m_oActivity = oActivity;
            }

            /// <summary>
            /// Steps run in a fixed order and the first failure stops the chain: special usernames,
            /// network check, server reachability, login, then finger enrolment. Question lookup
            /// runs last and cannot fail the login.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iRetCode = 0;

                // Username TRAIN returns success without any network call when the password also
                // equals TRAIN, ignoring case. In that case U_ID, fingers and questions keep their
                // existing values. A mismatch returns 1 while m_sLoginError keeps its previous
                // text.
                if (m_oActivity.m_sUsername.Equals("TRAIN", StringComparison.OrdinalIgnoreCase))
                {
                    if (m_oActivity.m_sPassword.Equals("TRAIN", StringComparison.OrdinalIgnoreCase))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }

                // The DWPCHANGEURL username follows the same local rule as TRAIN. It is also
                // decided without contacting the server.
                if (m_oActivity.m_sUsername.Equals("DWPCHANGEURL", StringComparison.OrdinalIgnoreCase))
                {
                    if (m_oActivity.m_sPassword.Equals("DWPCHANGEURL", StringComparison.OrdinalIgnoreCase))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }

                // Connectivity is checked before the server URL, so an offline device reports the
                // network message rather than the server message.
                if (!Common.IsNetworkConnected(m_oActivity))
                {
                    m_oActivity.m_sLoginError = "Network is not connected.";
                    return 1;
                }

                if (!Common.IsURLAvailable(m_oActivity, m_oActivity.m_sURL))
                {
                    m_oActivity.m_sLoginError = "RapidID server is not available; please check connectivity." + Environment.NewLine + m_oActivity.m_sURL;
                    return 1;
                }

                // Each failing step leaves its text in m_sLastError. That text is copied to
                // m_sLoginError, which OnPostExecute shows on the password field.
                iRetCode = doLogin();
                if (iRetCode != 0)
                {
                    m_oActivity.m_sLoginError = m_oActivity.m_sLastError;
                    return 1;
                }

                iRetCode = getUserEnrolledFingers();
                if (iRetCode != 0)
                {
                    m_oActivity.m_sLoginError = m_oActivity.m_sLastError;
                    return 1;
                }

                // A question lookup failure is deliberately not fatal. The question fields are
                // reset to "no questions" and the login still succeeds.
                iRetCode = getUserQuestions();
                if (iRetCode != 0)
                {
                    m_oActivity.m_iQuestionTotal = 0;
                    m_oActivity.m_sQuestion = string.Empty;
                    m_oActivity.m_bUserQuestionsEnrolled = false;
                }
                return 0;
            }

            /// <summary>
            /// Calls the remote LoginEx handler with an argument array of in/out values. It returns
            /// 0 on success or 1 with m_sLastError set.
            /// </summary>
            private int doLogin()
            {
                object[] oArgs = null;
                string sStep = "begin";
                int iRet = 0;

                // These two usernames are matched ignoring case, then cut to their first 5 or 6
                // characters in the user's own casing. For example, "rovernofp" is sent as "rover"
                // and "JRoverNoFP" as "JRover". Either one turns off the finger requirement.
                if (m_oActivity.m_sUsername.Equals("ROVERNOFP", StringComparison.OrdinalIgnoreCase))
                {
                    m_oActivity.m_sUsername = m_oActivity.m_sUsername.Substring(0, 5);
                    m_oActivity.m_bRequireUserFinger = false;
                }
                else if (m_oActivity.m_sUsername.Equals("JROVERNOFP", StringComparison.OrdinalIgnoreCase))
                {
                    m_oActivity.m_sUsername = m_oActivity.m_sUsername.Substring(0, 6);
                    m_oActivity.m_bRequireUserFinger = false;
                }

                // sStep tracks progress so an exception message shows how far the call got, for
                // example "Error (doLogin - call LoginEx): ...".
                sStep = "setup1";
                // Flags are reset before the call so values from an earlier attempt are not sent
                // or returned.
                m_oActivity.m_bWarning = false;
                m_oActivity.m_bPasswordExpired = false;
                m_oActivity.m_bPasswordExpireWarning = false;
                try
                {
                    sStep = "setup2";
                    SoldeMex.MUGRemoteServer.MUGRemoteService oMR = new SoldeMex.MUGRemoteServer.MUGRemoteService();
                    oMR.Url = m_oActivity.m_sURL;
                    oMR.Timeout = -1;
                    sStep = "setup args";
                    // The slot order is part of the call contract. Slots 2 to 6 carry U_ID and the
                    // password flags and message out, and the handler returns updated values in
                    // the same slots.
                    oArgs = new object[7];
                    oArgs[0] = m_oActivity.m_sUsername;
                    oArgs[1] = m_oActivity.m_sPassword;
                    oArgs[2] = m_oActivity.m_sU_ID;
                    oArgs[3] = m_oActivity.m_bAllowPasswordChange;
                    oArgs[4] = m_oActivity.m_bPasswordExpired;
                    oArgs[5] = m_oActivity.m_bPasswordExpireWarning;
                    oArgs[6] = m_oActivity.m_sPasswordExpiredMsg;
                    sStep = "call LoginEx";
                    iRet = oMR.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex",
                        "LoginEx", ref oArgs, ref m_oActivity.m_sLastError);
                    // Output slots are read back only on success. On failure the activity's fields
                    // keep the values sent.
                    if (iRet == 0)
                    {
                        sStep = "return == 0";
                        m_oActivity.m_sU_ID = ((string)oArgs[2]);
                        m_oActivity.m_bAllowPasswordChange = ((bool)oArgs[3]);
                        m_oActivity.m_bPasswordExpired = ((bool)oArgs[4]);
                        m_oActivity.m_bPasswordExpireWarning = ((bool)oArgs[5]);
                        m_oActivity.m_sPasswordExpiredMsg = (string)oArgs[6];
                    }
                    else
                    {
                        sStep = "return != 0";
                        // The prefix is removed along with one following character. For example,
                        // "Server Error Msg: Bad password" becomes "Bad password".
                        if (m_oActivity.m_sLastError.StartsWith("Server Error Msg:", StringComparison.Ordinal))
                        {
                            m_oActivity.m_sLastError = m_oActivity.m_sLastError.Substring("Server Error Msg:".Length + 1);
                        }

                        return 1;
                    }
                }
                catch (Exception oEx)
                {
                    m_oActivity.m_sLastError = "Error (doLogin - " + sStep + "): " + oEx.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Asks the service about each finger number from 1 to 10, one call each, and stops at
            /// the first call that fails. It fills the enrolled finger array, its count, and a
            /// comma-joined string of two-character finger labels. For example, if fingers 2 and 7
            /// are found, the array is {2,7}, the count is 2 and the string holds the two labels
            /// joined by a comma.
            /// </summary>
            private int getUserEnrolledFingers()
            {
                int iRetCode = 0;
                bool bFound = false;
                List<int> iTempUserEnrolledFingers;
                int iNumUserEnrolledFingers;

                try
                {
                    // The service URL is derived from m_sURL in the same way as in OnCreate.
                    FPS.clsFPS oFPS = new FPS.clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"), 0);

                    iTempUserEnrolledFingers = new List<int>();
                    m_oActivity.m_sUserEnrolledFingers = string.Empty;
                    iNumUserEnrolledFingers = 0;
                    for (int iFinger = 1; iFinger <= 10; ++iFinger)
                    {
                        Common.logMsg("getUserEnrolledFingers: iFinger = " + iFinger.ToString());
                        iRetCode = oFPS.UserEnrollCheck(m_oActivity.m_sUsername, iFinger, ref bFound);
                        if (iRetCode != 0)
                        {
                            m_oActivity.m_sLastError = oFPS.LastError();
                            return iRetCode;
                        }
                        Common.logMsg("getUserEnrolledFingers: iFinger = " + iFinger.ToString() + ", bFound = " + bFound.ToString());

                        if (bFound)
                        {
                            iTempUserEnrolledFingers.Add(iFinger);
                            // The first found finger starts the string and each later one is
                            // appended after a comma, so no leading or trailing comma appears.
                            if (iNumUserEnrolledFingers == 0)
                            {
                                m_oActivity.m_sUserEnrolledFingers = Common.getFingerLabelTwoCharacter(iFinger);
                            }
                            else
                            {
                                m_oActivity.m_sUserEnrolledFingers += "," + Common.getFingerLabelTwoCharacter(iFinger);
                            }
                            ++iNumUserEnrolledFingers;
                        }
                    }
                    m_oActivity.m_iUserEnrolledFingers = new int[iTempUserEnrolledFingers.Count];
                    m_oActivity.m_iUserEnrolledFingers = iTempUserEnrolledFingers.ToArray();
                    m_oActivity.m_iNumUserEnrolledFingers = iTempUserEnrolledFingers.Count;
                    Common.logMsg("getUserEnrolledFingers: m_oActivity.m_sUserEnrolledFingers = " + m_oActivity.m_sUserEnrolledFingers);
                }
                catch (Exception oEx)
                {
                    m_oActivity.m_sLastError = "Error (getUserEnrolledFingers): " + oEx.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Loads the full question list, checks whether this user has enrolled answers, and
            /// fetches the user's own question only if so. The fields are reset first, and a
            /// failure partway through leaves whatever the service had already written.
            /// </summary>
            private int getUserQuestions()
            {
                int iRetCode = 0;

                try
                {
                    m_oActivity.m_iQuestionTotal = 0;
                    m_oActivity.m_sQuestion = string.Empty;
                    m_oActivity.m_bUserQuestionsEnrolled = false;

                    FPS.clsFPS oFPS = new FPS.clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"), 0);

                    iRetCode = oFPS.UserQuestionList(ref m_oActivity.m_iQuestionTotal, ref m_oActivity.m_iQuestionNumbers, ref m_oActivity.m_sQuestions);
                    if (iRetCode != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iRetCode;
                    }
                    iRetCode = oFPS.UserQuestionFound(m_oActivity.m_sUsername, ref m_oActivity.m_bUserQuestionsEnrolled);
                    if (iRetCode != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iRetCode;
                    }
                    Common.logMsg("getUserQuestions: m_oActivity.m_iQuestionTotal = " + m_oActivity.m_iQuestionTotal.ToString());
                    Common.logMsg("getUserQuestions: m_oActivity.m_bUserQuestionsEnrolled = " + m_oActivity.m_bUserQuestionsEnrolled.ToString());
                    if (m_oActivity.m_bUserQuestionsEnrolled)
                    {
                        // The question text is fetched only for enrolled users. Otherwise
                        // m_sQuestion stays empty from the reset above.
                        iRetCode = oFPS.UserQuestionRetrieve(m_oActivity.m_sUsername, ref m_oActivity.m_sQuestion);
                        if (iRetCode != 0)
                        {
                            m_oActivity.m_sLastError = oFPS.LastError();
                            return iRetCode;
                        }
                        Common.logMsg("getUserQuestions: m_oActivity.m_sQuestion = " + m_oActivity.m_sQuestion);
                    }
                }
                catch (Exception oEx)
                {
                    m_oActivity.m_sLastError = "Error (getUserQuestions): " + oEx.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// The task reference is cleared first so the user can retry, and the form is shown
            /// again in both outcomes.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                m_oActivity.m_oAuthTask = null;
                m_oActivity.showProgress(false);

                if (result == 0)
                {
                    // The username is saved only on success, and only when the caller enabled
                    // remembering it.
                    if (m_oActivity.m_bRememberLastUsername)
                    {
                        m_oActivity.m_oAppPreferences.putLastUsername(m_oActivity.m_sUsername);
                    }

                    Intent oResult = new Intent();
                    oResult.PutExtra("Username", m_oActivity.m_sUsername);
                    oResult.PutExtra("U_ID", m_oActivity.m_sU_ID);
                    oResult.PutExtra("AllowPasswordChange", m_oActivity.m_bAllowPasswordChange);
                    oResult.PutExtra("PasswordExpired", m_oActivity.m_bPasswordExpired);
                    oResult.PutExtra("PasswordExpiredMsg", m_oActivity.m_sPasswordExpiredMsg);
                    oResult.PutExtra("PasswordExpireWarning", m_oActivity.m_bPasswordExpireWarning);
                    oResult.PutExtra("PasswordExpireWarningMsg", m_oActivity.m_sPasswordExpiredMsg);
                    oResult.PutExtra("Warning", m_oActivity.m_bWarning);
                    oResult.PutExtra("WarningMsg", m_oActivity.m_sWarningMsg);
                    // Device id extras are added only when the flag is set. The caller must treat
                    // them as optional.
                    if (m_oActivity.m_bNewDeviceId)
                    {
                        oResult.PutExtra("NewDeviceId", m_oActivity.m_bNewDeviceId);
                        oResult.PutExtra("DeviceId", m_oActivity.m_sNewDeviceId);
                    }
                    oResult.PutExtra("RequireUserFinger", m_oActivity.m_bRequireUserFinger);
                    oResult.PutExtra("UserEnrolledFingers", m_oActivity.m_sUserEnrolledFingers);
                    oResult.PutExtra("UserQuestionsEnrolled", m_oActivity.m_bUserQuestionsEnrolled);
                    oResult.PutExtra("QuestionNumbers", m_oActivity.m_iQuestionNumbers);
                    oResult.PutExtra("Questions", m_oActivity.m_sQuestions);
                    oResult.PutExtra("QuestionTotal", m_oActivity.m_iQuestionTotal);
                    oResult.PutExtra("Question", m_oActivity.m_sQuestion);
                    m_oActivity.SetResult(Result.Ok, oResult);

                    m_oActivity.Finish();
                }
                else
                {
                    // On failure the error is attached to the password field and the password is
                    // cleared. m_bClearError makes the next attempt remove that error first.
                    m_oActivity.m_bClearError = true;
                    m_oActivity.m_txtPassword.SetError(m_oActivity.m_sLoginError, null);
                    Common.setText(m_oActivity, m_oActivity.m_txtPassword, "");
                    m_oActivity.m_txtPassword.RequestFocus();
                }
            }

            /// <summary>
            /// Cancelling restores the same state as a finished task, with no result set and the
            /// form visible.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oAuthTask = null;
                m_oActivity.showProgress(false);
            }
        }
    }
}
