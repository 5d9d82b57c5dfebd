/*
 * Guides a user through enrolling fingerprints and re-scanning each one until enough fingers pass
 * verification, then returns an "Enrolled" result to the activity that started it. Tapping a
 * finger image launches the scanner activity for enrollment. Its result starts EnrollFingerTask,
 * which sends the WSQ image to the fingerprint service, refreshes the enrolled list, and on
 * success launches the scanner again for a verification scan of the same finger. That second
 * result starts UserFingerLoginTask, which either marks the finger verified or deletes its
 * enrollment and restores the previous logon finger. Both tasks share state by writing straight
 * into the activity's fields (current finger, WSQ bytes, flags, counts, last error), which the UI
 * thread reads after OnPostExecute.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using FPS;

namespace SoldeMex
{
    /// <summary>
    /// Declaring ScreenSize and Orientation as handled changes keeps Android from recreating the
    /// activity on rotation. The verified flags, counts and any running task therefore survive a
    /// turn of the device.
    /// </summary>
    [Activity(Label = "EnrollInstructionsActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class EnrollInstructionsActivity : Activity, Android.Animation.Animator.IAnimatorListener
    {
        /// <summary>
        /// Request codes that let OnActivityResult tell an enrollment capture from a verification
        /// capture. The values only need to differ from each other.
        /// </summary>
        private static int ACTIVITYCAPTUREFPENROLL = 61;
        private static int ACTIVITYCAPTUREFPVERIFY = 62;

        /// <summary>
        /// The URL passed in by the caller, handed unchanged to the scanner activity and used as
        /// the base for every fingerprint service URL.
        /// </summary>
        private string m_sURL = "";
        private string m_sFPSURL = "";
        /// <summary>
        /// Holds the logon finger preference, which enrollment and verification overwrite and a
        /// failed verification restores.
        /// </summary>
        private AppPreferences m_oAppPreferences;

        /// <summary>
        /// References to the running background tasks. Each task sets its own reference back to
        /// null in OnPostExecute or OnCancelled.
        /// </summary>
        private EnrollFingerTask m_oEnrollFingerTask = null;
        private UserFingerLoginTask m_oAuthFingerTask = null;

        /// <summary>
        /// The last state requested from showProgress. OnAnimationEnd reads it to decide which of
        /// the two views stays visible once the fade ends.
        /// </summary>
        private bool m_bShow;

        private string m_sUsername;
        /// <summary>
        /// Comma-separated two-character finger labels, for example "RT,LI". It comes from the
        /// intent and is rebuilt by getUserEnrolledFingers after each enrollment.
        /// </summary>
        private string m_sUserEnrolledFingers = string.Empty;
        private string m_sUserAllowedFingers = "";

        private View m_oLayoutFormView;
        private View m_oLayoutStatusView;
        private TextView m_txtStatus;

        private TextView m_txtInstructions;

        private Button m_btnNext;
                
        private ImageView m_imgLI;
        private ImageView m_imgLT;
        private ImageView m_imgRT;
        private ImageView m_imgRI;

        /// <summary>
        /// The array and the count are kept in step. Both are set together in OnCreate and in
        /// getUserEnrolledFingers, and the array stays null when nothing was enrolled on entry.
        /// </summary>
        private int[] m_iUserEnrolledFingers;
        private int m_iNumUserEnrolledFingers;
        /// <summary>
        /// Comes from the intent and defaults to false. The Skip menu item refuses to act unless it
        /// is true.
        /// </summary>
        private bool m_bAllowSkipFPEnrollment;

        /// <summary>
        /// The finger number of the current capture. It is taken from the scanner's result, not
        /// from the tapped image, and is read by both background tasks.
        /// </summary>
        private int m_iUserFinger;

        /// <summary>
        /// Bytes of the last captured WSQ file, loaded in OnActivityResult and sent to the service
        /// by whichever task runs next.
        /// </summary>
        private byte[] m_oWSQ;
        /// <summary>
        /// Error text from whichever step failed last. Background steps fill it, and OnPostExecute
        /// shows it in an alert.
        /// </summary>
        private string m_sLastError = "";

        /// <summary>
        /// Set only when this session enrolls the finger successfully. doEnrollFinger counts them
        /// into m_iNumUserAttemptedFingers.
        /// </summary>
        private bool m_bRTEnrolled = false;
        private bool m_bRIEnrolled = false;
        private bool m_bLTEnrolled = false;
        private bool m_bLIEnrolled = false;

        /// <summary>
        /// True for fingers listed as enrolled on entry and for fingers verified in this session. A
        /// re-enrollment clears the flag. The flags choose the green or red icon in
        /// setInstructionsMessage.
        /// </summary>
        private bool m_bRTVerified = false;
        private bool m_bRIVerified = false;
        private bool m_bLTVerified = false;
        private bool m_bLIVerified = false;
        
        /// <summary>
        /// Picks the "Verifying ..." status text. It is true only for the duration of the
        /// showProgress call in the verification branch.
        /// </summary>
        private bool m_bVerifying = false;
        /// <summary>
        /// Rebuilt from the four verified flags after each successful verification. btnNext_Click
        /// compares it with the required count.
        /// </summary>
        private int m_iNumUserVerifiedFingers = 0;

        /// <summary>
        /// Number of distinct fingers enrolled in this session. The Skip action requires it to
        /// reach the required count.
        /// </summary>
        private int m_iNumUserAttemptedFingers = 0;

        /// <summary>
        /// The logon finger preference as it was just before the latest enrollment.
        /// UserFingerLoginTask writes it back when verification fails.
        /// </summary>
        private string m_sLogonFingerBeforeEnroll = "";

        private Java.IO.File m_oFilesDir;

        /// <summary>
        /// Fixed paths in the app's files directory that are passed to the scanner activity. Each
        /// capture writes to the same files, so only the latest scan is available.
        /// </summary>
        private string m_sFP1FileNameBMP = "";
        private string m_sFP1FileNameWSQ = "";
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.title_activity_enrollinstructions);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.EnrollInstructions);

            m_oAppPreferences = new AppPreferences(this);

            // The caller must supply a URL extra, because the next statement calls ToLower on it.
            m_sURL = Intent.GetStringExtra("URL");
            // The scanner activity gets the original URL, but enrollment goes to the fingerprint
            // service. The path is matched in lower case, so the whole URL is lowered first. Only
            // doEnrollFinger reads this field; the other background calls repeat the rewrite.
            m_sFPSURL = m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx");
            Common.logMsg("EnrollInstructions: m_sURL = " + m_sURL);

            m_sUsername = Intent.GetStringExtra("Username");
            m_sUserAllowedFingers = Intent.GetStringExtra("UserAllowedFingers");
            m_sUserEnrolledFingers = Intent.GetStringExtra("UserEnrolledFingers");
            m_bAllowSkipFPEnrollment = Intent.GetBooleanExtra("AllowSkipFPEnrollment", false);
                        
            // Example: "RT,LI" yields two finger numbers, sets m_bRTVerified and m_bLIVerified,
            // and gives a count of 2. Split does no trimming, so a label with spaces, such as "
            // LI", still adds a number but sets no flag. Labels other than the four shown add to
            // the count but never to a flag.
            if (string.IsNullOrEmpty(m_sUserEnrolledFingers))
            {
                m_iNumUserEnrolledFingers = 0;
            }
            else
            {
                string[] arrFingers = m_sUserEnrolledFingers.Split(',');
                List<int> lstUserEnrolledFingers = new List<int>();
                for (int i = 0; i < arrFingers.Length; i++)
                {
                    Common.logMsg("sUserEnrolledFingers[" + i.ToString() + "]: " + arrFingers[i]);
                    lstUserEnrolledFingers.Add(Common.getFingerNumberByLabelTwoCharacter(arrFingers[i]));
                    if (arrFingers[i] == "LI")
                    {
                        m_bLIVerified = true;
                    }
                    else if (arrFingers[i] == "LT")
                    {
                        m_bLTVerified = true;
                    }
                    else if (arrFingers[i] == "RI")
                    {
                        m_bRIVerified = true;
                    }
                    else if (arrFingers[i] == "RT")
                    {
                        m_bRTVerified = true;
                    }
                }
                m_iUserEnrolledFingers = new int[lstUserEnrolledFingers.Count];
                m_iUserEnrolledFingers = lstUserEnrolledFingers.ToArray();
                m_iNumUserEnrolledFingers = lstUserEnrolledFingers.Count;
            }
            
            // The two file names are resolved once here into absolute paths, which then travel to
            // the scanner activity through intent extras.
            m_oFilesDir = FilesDir;
            m_sFP1FileNameBMP = new Java.IO.File(m_oFilesDir, "fp1.bmp").AbsolutePath;
            m_sFP1FileNameWSQ = new Java.IO.File(m_oFilesDir, "fp1.wsq").AbsolutePath;

            m_oLayoutFormView = FindViewById(Resource.Id.Enrollinstructions_form);
            m_oLayoutStatusView = FindViewById(Resource.Id.enrollinstructions_status);
            m_txtStatus = (TextView)FindViewById(Resource.Id.enrollinstructions_status_message);

            m_txtInstructions = (TextView)FindViewById(Resource.Id.enrollinstructions);
            
            m_btnNext = (Button)FindViewById(Resource.Id.enrollinstructions_btnnext);
            
            m_imgLI = (ImageView)FindViewById(Resource.Id.imgli);
            m_imgLT = (ImageView)FindViewById(Resource.Id.imglt);
            m_imgRT = (ImageView)FindViewById(Resource.Id.imgrt);
            m_imgRI = (ImageView)FindViewById(Resource.Id.imgri);

            // Draws the icons, the instruction text and the Next visibility from the state parsed
            // above before any capture has happened.
            setInstructionsMessage();
            
            // btnNext_Click does not use the view it is given. This is why the Home item in
            // OnOptionsItemSelected can pass null.
            FindViewById(Resource.Id.enrollinstructions_btnnext).Click += delegate
            {
                btnNext_Click(FindViewById(Resource.Id.enrollinstructions_btnnext));
            };

            // Each image starts an enrollment capture for its own finger number. The number that
            // is actually used later comes back in the scanner's result.
            m_imgLI.Click += delegate { imgOnClick(Common.getFingerNumberByLabelTwoCharacter("LI")); };
            m_imgLT.Click += delegate { imgOnClick(Common.getFingerNumberByLabelTwoCharacter("LT")); };
            m_imgRT.Click += delegate { imgOnClick(Common.getFingerNumberByLabelTwoCharacter("RT")); };
            m_imgRI.Click += delegate { imgOnClick(Common.getFingerNumberByLabelTwoCharacter("RI")); };
            

        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.enrollinstructions, menu);
            return true;
        }

        /// <summary>
        /// The Up/Home item goes through btnNext_Click. Leaving that way therefore needs the same
        /// verified count, and the activity stays open when that check fails.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    btnNext_Click(null);
                    return true;
                // Skipping needs both the server flag from the intent and enough fingers enrolled
                // in this session. Verification is not required for skipping.
                case Resource.Id.action_skip:
                    if (m_bAllowSkipFPEnrollment)
                    {
                        if (m_iNumUserAttemptedFingers < Constants.m_iNumRequiredUserEnrolledFingers)
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), "You must attempt to enroll at least two fingers before you can skip fingerprint enrollment.");
                        }
                        else
                        {
                            // The result reports SkipFPEnrollment true and Enrolled false, so the
                            // caller can tell a skip from a completed enrollment.
                            Intent oIntent = new Intent();
                            oIntent.PutExtra("SkipFPEnrollment", true);
                            oIntent.PutExtra("Enrolled", false);
                            SetResult(Android.App.Result.Ok, oIntent);
                            Finish();
                        }
                    }
                    else
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), "Sever is not setup or configured for security questions; fp enrollment cannot be skipped.");
                    }
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// A non-zero return from doCaptureFPEnroll only means the scanner activity could not be
        /// started. The real outcome of the scan arrives later in OnActivityResult.
        /// </summary>
        private void imgOnClick(int iFinger)
        {
            try
            {
                int iRetVal = 0;
                iRetVal = doCaptureFPEnroll(iFinger);
                if (iRetVal != 0)
                {
                    Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), m_sLastError);
                    return;
                }
            }
            catch (Exception e)
            {
                m_sLastError = "Error (imgOnClick): " + e.Message;
                Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), m_sLastError);
            }
        }

        public void btnNext_Click(View view)
        {
            // The count is rebuilt only after a successful verification, and a re-enrolled finger
            // leaves it. It stays 0 until at least one re-scan in this session succeeds, even if
            // fingers arrived here marked as verified.
            if (m_iNumUserVerifiedFingers < Constants.m_iNumRequiredUserEnrolledFingers)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), "You must enroll and verify at least " + Constants.m_iNumRequiredUserEnrolledFingers.ToString() + " fingers for logging in.");
                return;
            }

            // Reached only when enough fingers are verified. The caller receives Enrolled true
            // with an Ok result.
            Intent oIntent = new Intent();
            oIntent.PutExtra("Enrolled", true);
            SetResult(Android.App.Result.Ok, oIntent);
            Finish();
        }

        /// <summary>
        /// Starts the scanner restricted to the one chosen finger label and passes the shared file
        /// paths. Only this launch sets ForEnrollment. Returns 0 once the activity is requested, or
        /// 1 with m_sLastError set if building or starting the intent throws.
        /// </summary>
        private int doCaptureFPEnroll(int iFinger)
        {
            try
            {
                Intent oIntentScannerCapture = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntentScannerCapture.PutExtra("URL", m_sURL);
                oIntentScannerCapture.PutExtra("AllowedFingers", Common.getFingerLabelTwoCharacter(iFinger));
                oIntentScannerCapture.PutExtra("FPFileNameWSQ", this.m_sFP1FileNameWSQ);
                oIntentScannerCapture.PutExtra("FPFileNameBMP", this.m_sFP1FileNameBMP);
                oIntentScannerCapture.PutExtra("Finger", iFinger.ToString());
                oIntentScannerCapture.PutExtra("ForEnrollment", true);
                oIntentScannerCapture.PutExtra("Instructions", "ENROLL: place finger on scanner to enroll");
                StartActivityForResult(oIntentScannerCapture, ACTIVITYCAPTUREFPENROLL);
            }
            catch (Exception e)
            {
                m_sLastError = "Error (doCaptureFPEnroll): " + e.Message;
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Sends the same extras as doCaptureFPEnroll except ForEnrollment, and uses the verify
        /// request code so that OnActivityResult starts UserFingerLoginTask. The error prefix names
        /// doCaptureFPTest.
        /// </summary>
        private int doCaptureFPVerify(int iFinger)
        {
            try
            {
                Intent oIntentScannerCapture = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntentScannerCapture.PutExtra("URL", m_sURL);
                oIntentScannerCapture.PutExtra("AllowedFingers", Common.getFingerLabelTwoCharacter(iFinger));
                oIntentScannerCapture.PutExtra("FPFileNameWSQ", this.m_sFP1FileNameWSQ);
                oIntentScannerCapture.PutExtra("FPFileNameBMP", this.m_sFP1FileNameBMP);
                oIntentScannerCapture.PutExtra("Finger", iFinger.ToString());
                oIntentScannerCapture.PutExtra("Instructions", "VERIFY: Place finger on scanner to verify");
                StartActivityForResult(oIntentScannerCapture, ACTIVITYCAPTUREFPVERIFY);
            }
            catch (Exception e)
            {
                m_sLastError = "Error (doCaptureFPTest): " + e.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Redraws the whole screen from the current fields. It returns 1 with m_sLastError set if
        /// any step throws, and 0 otherwise.
        /// </summary>
        private int setInstructionsMessage()
        {
            try
            {
                // The count is never negative, so exactly one of these two messages is shown.
                if (m_iNumUserEnrolledFingers == 0)
                {
                    Common.setText(this, m_txtInstructions, "To get started, you must enroll and verify at least " + Constants.m_iNumRequiredUserEnrolledFingers.ToString() + " fingerprints for logging in.");
                }
                else if (m_iNumUserEnrolledFingers > 0)
                {
                    Common.setText(this, m_txtInstructions, "You must enroll and verify at least " + Constants.m_iNumRequiredUserEnrolledFingers.ToString() + " fingerprints for logging in.");
                }

                // Each icon is green when its verified flag is set and red otherwise. A finger
                // just re-enrolled therefore turns red until its verification scan succeeds.
                if (m_bLIVerified)
                {
                    m_imgLI.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnGreenChk));
                }
                else
                {
                    m_imgLI.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnRedExc));
                }

                if (m_bLTVerified)
                {
                    m_imgLT.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnGreenChk));
                }
                else
                {
                    m_imgLT.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnRedExc));
                }

                if (m_bRTVerified)
                {
                    m_imgRT.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnGreenChk));
                }
                else
                {
                    m_imgRT.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnRedExc));
                }

                if (m_bRIVerified)
                {
                    m_imgRI.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnGreenChk));
                }
                else
                {
                    m_imgRI.SetImageDrawable(Resources.GetDrawable(Resource.Drawable.btnRedExc));
                }

                // Next is shown based on the enrolled count, while btnNext_Click checks the
                // verified count. Example: with two fingers enrolled and none verified in this
                // session, Next is visible, but tapping it only shows the alert.
                if (m_iNumUserEnrolledFingers < Constants.m_iNumRequiredUserEnrolledFingers)
                {
                    Common.setVisible(this, m_btnNext, false);
                }
                else
                {
                    Common.setVisible(this, m_btnNext, true);
                }
            }
            catch (Exception e)
            {
                m_sLastError = "Error (setInstructionsMessage): " + e.Message;             
                return 1;
            }        
            return 0;
        }

        /// <summary>
        /// Each branch ends early without calling the base method when the scan was cancelled, not
        /// captured, or its file could not be read. After a cancel or a missed scan, only the
        /// screen is redrawn.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            bool bCaptured = false;
            int iRetVal = 0;
            if (requestCode == ACTIVITYCAPTUREFPENROLL)
            {
                if (resultCode == Android.App.Result.Canceled)
                {
                    setInstructionsMessage();
                    return;
                }
                // The scanner returns Captured and Finger as strings. Boolean.Parse and
                // Int32.Parse throw if either extra is missing or malformed.
                bCaptured = Boolean.Parse(data.GetStringExtra("Captured"));
                m_iUserFinger = Int32.Parse(data.GetStringExtra("Finger"));
                if (!bCaptured)
                {
                    setInstructionsMessage();
                    return;
                }
                // Loads the WSQ file that the scanner wrote into m_oWSQ. If reading fails, an
                // alert is shown and no task is started.
                iRetVal = Common.readFile(m_sFP1FileNameWSQ, ref m_oWSQ, ref m_sLastError);
                if (iRetVal != 0)
                {
                    Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), m_sLastError);
                    return;
                }
                // The progress view is shown before the network task starts, and OnPostExecute
                // hides it again on the UI thread.
                showProgress(true);
                m_oEnrollFingerTask = new EnrollFingerTask(this);
                m_oEnrollFingerTask.Execute();
            }
            else if (requestCode == ACTIVITYCAPTUREFPVERIFY)
            {
                if (resultCode == Android.App.Result.Canceled)
                {
                    setInstructionsMessage();
                    return;
                }
                bCaptured = Boolean.Parse(data.GetStringExtra("Captured"));
                m_iUserFinger = Int32.Parse(data.GetStringExtra("Finger"));
                if (!bCaptured)
                {
                    setInstructionsMessage();
                    return;
                }
                iRetVal = Common.readFile(m_sFP1FileNameWSQ, ref m_oWSQ, ref m_sLastError);
                if (iRetVal != 0)
                {
                    Common.makeAlert(this, Resources.GetString(Resource.String.title_activity_enrollinstructions), m_sLastError);
                    return;
                }
                // m_bVerifying is reset right after showProgress because that call is the only
                // reader. The status text is already set by then.
                m_bVerifying = true;
                showProgress(true);
                m_bVerifying = false;
                m_oAuthFingerTask = new UserFingerLoginTask(this);
                m_oAuthFingerTask.Execute();
            }
            // Reached after a task has been started, or for any other request code.
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Both views are made visible first so that they can cross-fade. Example: with bShow true,
        /// the status view fades to alpha 1 and the form to 0. OnAnimationEnd then leaves only the
        /// status view visible.
        /// </summary>
        private void showProgress(bool bShow)
        {
            int iShortAnimTime = Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
            
            m_bShow = bShow;

            Common.setVisible(this, m_oLayoutStatusView, true);
            // When hiding, the status text is left as it was while the view fades out.
            if (m_bShow)
            {
                if (m_bVerifying)
                {
                    Common.setText(this, m_txtStatus, "Verifying ...");
                }
                else
                {
                    Common.setText(this, m_txtStatus, "Enrolling ...");
                }
            }

            // The activity listens to both animations, so OnAnimationEnd runs twice. Each time it
            // applies the same final visibility from m_bShow.
            m_oLayoutStatusView.Animate().SetDuration(iShortAnimTime).Alpha(bShow ? 1 : 0).SetListener(this);

            Common.setVisible(this, m_oLayoutFormView, true);
            m_oLayoutFormView.Animate().SetDuration(iShortAnimTime).Alpha(bShow ? 0 : 1).SetListener(this);
        }
        
        public void OnAnimationStart(Android.Animation.Animator animation)
        {
            // no action need
        }
        public void OnAnimationRepeat(Android.Animation.Animator animation)
        {
            // no action need
        }
        public void OnAnimationCancel(Android.Animation.Animator animation)
        {
            // no action need
        }
        /// <summary>
        /// Applies the final visibility once a fade finishes, using the state last passed to
        /// showProgress rather than anything carried by the animation.
        /// </summary>
        public void OnAnimationEnd(Android.Animation.Animator animation)
        {
            Common.setVisible(this, m_oLayoutStatusView, m_bShow);
            Common.setVisible(this, m_oLayoutFormView, !m_bShow);
        }

        /// <summary>
        /// Runs the enrollment and the refresh of the enrolled list off the UI thread. Results
        /// reach the UI only through the activity's fields and OnPostExecute.
        /// </summary>
        public class EnrollFingerTask : AsyncTask<string, int, int>
        {
            private EnrollInstructionsActivity m_oActivity;
            public EnrollFingerTask(EnrollInstructionsActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// The enrolled list is refreshed only after the enrollment succeeds. The first
            /// non-zero code stops the work and is passed to OnPostExecute.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iRetVal = 0;
                iRetVal = doEnrollFinger();

                if (iRetVal != 0) { return iRetVal; }
                iRetVal = getUserEnrolledFingers();

                if (iRetVal != 0) { return iRetVal; }
                return 0;
            }

            /// <summary>
            /// Sends the username, the finger number and the WSQ bytes through UserEnroll. On a
            /// non-zero result the service's LastError text is copied, and no flag or preference is
            /// touched.
            /// </summary>
            private int doEnrollFinger()
            {
                clsFPS oFPS;
                int iRetVal = 0;
                try
                {
                    Common.logMsg("EnrollInstructions: doEnrollFinger");
                    oFPS = new clsFPS(m_oActivity.m_sFPSURL,0);
                    iRetVal = oFPS.UserEnroll(m_oActivity.m_sUsername, m_oActivity.m_iUserFinger, m_oActivity.m_oWSQ);
                    if (iRetVal != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iRetVal;
                    }
                    // The finger is saved as the logon finger as soon as it is enrolled, before it
                    // has been verified; the one it replaces is kept for a failed re-scan.
                    m_oActivity.m_sLogonFingerBeforeEnroll = m_oActivity.m_oAppPreferences.getLogonFinger();
                    m_oActivity.m_oAppPreferences.putLogonFinger(Common.getFingerLabelTwoCharacter(m_oActivity.m_iUserFinger));
                    // The numbers map to fingers as 1 = RT, 2 = RI, 6 = LT and 7 = LI.
                    // Re-enrolling a finger clears its verified flag until the next re-scan
                    // succeeds, and takes it out of a verified count already built from the
                    // flags. Any other number changes no flag.
                    switch (m_oActivity.m_iUserFinger)
                    {
                        case 1:
                            m_oActivity.m_bRTEnrolled = true;
                            if (m_oActivity.m_bRTVerified && m_oActivity.m_iNumUserVerifiedFingers > 0) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers - 1; }
                            m_oActivity.m_bRTVerified = false;
                            break;
                        case 2:
                            m_oActivity.m_bRIEnrolled = true;
                            if (m_oActivity.m_bRIVerified && m_oActivity.m_iNumUserVerifiedFingers > 0) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers - 1; }
                            m_oActivity.m_bRIVerified = false;
                            break;
                        case 6:
                            m_oActivity.m_bLTEnrolled = true;
                            if (m_oActivity.m_bLTVerified && m_oActivity.m_iNumUserVerifiedFingers > 0) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers - 1; }
                            m_oActivity.m_bLTVerified = false;
                            break;
                        case 7:
                            m_oActivity.m_bLIEnrolled = true;
                            if (m_oActivity.m_bLIVerified && m_oActivity.m_iNumUserVerifiedFingers > 0) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers - 1; }
                            m_oActivity.m_bLIVerified = false;
                            break;
                    }
                    // The attempted count is rebuilt from the four enrolled flags, so enrolling
                    // the same finger twice counts once. Example: RT, then RT again, then LI gives
                    // 1, 1, 2.
                    m_oActivity.m_iNumUserAttemptedFingers = 0;
                    if (m_oActivity.m_bRTEnrolled) { m_oActivity.m_iNumUserAttemptedFingers = m_oActivity.m_iNumUserAttemptedFingers + 1; }
                    if (m_oActivity.m_bRIEnrolled) { m_oActivity.m_iNumUserAttemptedFingers = m_oActivity.m_iNumUserAttemptedFingers + 1; }
                    if (m_oActivity.m_bLTEnrolled) { m_oActivity.m_iNumUserAttemptedFingers = m_oActivity.m_iNumUserAttemptedFingers + 1; }
                    if (m_oActivity.m_bLIEnrolled) { m_oActivity.m_iNumUserAttemptedFingers = m_oActivity.m_iNumUserAttemptedFingers + 1; }
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (doEnrollFinger): " + e.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Asks the service about each finger number from 1 to 10 in turn and collects the ones
            /// it reports. Example: with 1 and 7 found, the list is [1, 7] and the labels read
            /// "RT,LI" in ascending order. The first failing check stops the loop and returns its
            /// code.
            /// </summary>
            private int getUserEnrolledFingers()
            {
                clsFPS oFPS;
                List<int> lstUserEnrolledFingers;
                bool bFound = false;
                int iNumFoundFingers = 0;
                int iRetVal = 0;
                try
                {
                    oFPS = new clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"),0);
                    lstUserEnrolledFingers = new List<int>();

                    // The label string is cleared before the loop. A failure part-way therefore
                    // leaves only the labels found so far, while the array and the count keep
                    // their old values.
                    m_oActivity.m_sUserEnrolledFingers = string.Empty;
                    iNumFoundFingers = 0;
                    for (int iFinger = 1; iFinger <= 10; iFinger++)
                    {
                        Common.logMsg("getUserEnrolledFingers: iFinger = " + iFinger.ToString());
                        iRetVal = oFPS.UserEnrollCheck(m_oActivity.m_sUsername, iFinger, ref bFound);
                        if (iRetVal != 0)
                        {
                            m_oActivity.m_sLastError = oFPS.LastError();
                            return iRetVal;
                        }
                        Common.logMsg("getUserEnrolledFingers: iFinger = " + iFinger.ToString() + ", bFound = " + bFound.ToString());
                        if (bFound)
                        {
                            lstUserEnrolledFingers.Add(iFinger);
                            // The first finger found starts the string, and each later one is
                            // appended after a comma, so there is never a leading comma.
                            if (iNumFoundFingers == 0)
                            {
                                m_oActivity.m_sUserEnrolledFingers = Common.getFingerLabelTwoCharacter(iFinger);
                            }
                            else
                            {
                                m_oActivity.m_sUserEnrolledFingers = m_oActivity.m_sUserEnrolledFingers + "," + Common.getFingerLabelTwoCharacter(iFinger);
                            }
                            iNumFoundFingers++;
                        }
                    }

                    // setInstructionsMessage uses the new count for the instruction text and for
                    // the visibility of Next. The verified flags are not changed here.
                    m_oActivity.m_iUserEnrolledFingers = new int[lstUserEnrolledFingers.Count];
                    m_oActivity.m_iUserEnrolledFingers = lstUserEnrolledFingers.ToArray();
                    m_oActivity.m_iNumUserEnrolledFingers = lstUserEnrolledFingers.Count;
                    Common.logMsg("getUserEnrolledFingers: m_oActivity.m_sUserEnrolledFingers = " + m_oActivity.m_sUserEnrolledFingers);
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (getUserEnrolledFingers): " + e.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Runs on the UI thread. On success it redraws the screen and immediately starts the
            /// verification scan of the same finger, so each enrollment is followed by a re-scan.
            /// On failure it shows the stored error and starts no scan.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                int iRetVal = 0;
                m_oActivity.m_oEnrollFingerTask = null;
                m_oActivity.showProgress(false);
                if (result == 0)
                {
                    Common.logMsg("EnrollInstructions: finger enrolled");
                    m_oActivity.setInstructionsMessage();
                    iRetVal = m_oActivity.doCaptureFPVerify(m_oActivity.m_iUserFinger);
                    if (iRetVal != 0)
                    {
                        Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.title_activity_enrollinstructions), m_oActivity.m_sLastError);
                        return;
                    }
                }
                else
                {
                    Common.logMsg("EnrollInstructions: finger enroll error");
                    Common.logMsg(m_oActivity.m_sLastError);
                    Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.title_activity_enrollinstructions), m_oActivity.m_sLastError);
                }
            }

            /// <summary>
            /// Clears the task reference and hides the progress view. No alert is shown and no
            /// verification scan is started.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oEnrollFingerTask = null;
                m_oActivity.showProgress(false);
            }
        }

        /// <summary>
        /// Checks the verification scan against the finger just enrolled and updates the verified
        /// state. On failure it undoes the enrollment on the service.
        /// </summary>
        public class UserFingerLoginTask : AsyncTask<string, int, int>
        {
            private EnrollInstructionsActivity m_oActivity;
            public UserFingerLoginTask(EnrollInstructionsActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// Any failure of the verification test is returned as 1, whatever code the service
            /// gave. The error text is kept in m_sLastError.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iRetVal = 0;
                iRetVal = doFingerVerifyTest();
                if (iRetVal != 0)
                {
                    // The delete's own error can overwrite m_sLastError. In that case the alert
                    // shows the delete error instead of the verification failure. The logon
                    // finger goes back to the one from before this enrollment.
                    doDeleteEnrolledFinger(m_oActivity.m_iUserFinger);
                    m_oActivity.m_oAppPreferences.putLogonFinger(m_oActivity.m_sLogonFingerBeforeEnroll);
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// UserVerifyAndCheck reports a call failure through its return code and a mismatch
            /// through bRetVal. Both end with a non-zero return, but with different error text.
            /// </summary>
            private int doFingerVerifyTest()
            {
                clsFPS oFPS;
                bool bRetVal = false;
                int iRetVal = 0;
                try
                {
                    oFPS = new clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"),0);
                    iRetVal = oFPS.UserVerifyAndCheck(m_oActivity.m_sUsername, m_oActivity.m_iUserFinger, m_oActivity.m_oWSQ, ref bRetVal);
                    if (iRetVal != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iRetVal;
                    }
                    if (bRetVal == false)
                    {
                        m_oActivity.m_sLastError = "Verification not successful.";
                        return 1;
                    }
                    // Verification saves the finger as the logon finger again, the same value
                    // doEnrollFinger already wrote.
                    m_oActivity.m_oAppPreferences.putLogonFinger(Common.getFingerLabelTwoCharacter(m_oActivity.m_iUserFinger));
                    switch (m_oActivity.m_iUserFinger)
                    {
                        case 1:
                            m_oActivity.m_bRTVerified = true;
                            break;
                        case 2:
                            m_oActivity.m_bRIVerified = true;
                            break;
                        case 6:
                            m_oActivity.m_bLTVerified = true;
                            break;
                        case 7:
                            m_oActivity.m_bLIVerified = true;
                            break;
                    }
                    // The count comes from all four flags, including those set in OnCreate.
                    // Example: arriving with "RT,LI", re-enrolling RT and then verifying it gives
                    // 2.
                    m_oActivity.m_iNumUserVerifiedFingers = 0;
                    if (m_oActivity.m_bRTVerified) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers + 1; }
                    if (m_oActivity.m_bRIVerified) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers + 1; }
                    if (m_oActivity.m_bLTVerified) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers + 1; }
                    if (m_oActivity.m_bLIVerified) { m_oActivity.m_iNumUserVerifiedFingers = m_oActivity.m_iNumUserVerifiedFingers + 1; }
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (doFingerVerifyTest): " + e.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Removes the finger's enrollment through UserDelete. The enrolled flag and the
            /// attempted count from doEnrollFinger are not reverted, so a finger that failed
            /// verification still counts toward Skip.
            /// </summary>
            private int doDeleteEnrolledFinger(int iFinger)
            {
                clsFPS oFPS;
                int iRetVal = 0;
                try
                {
                    oFPS = new clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"),0);
                    iRetVal = oFPS.UserDelete(m_oActivity.m_sUsername, iFinger);
                    if (iRetVal != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iRetVal;
                    }
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (doDeleteEnrolledFinger): " + e.Message;
                    return 1;
                }
                return 0;
            }
            
            /// <summary>
            /// On success the screen is redrawn so the finger turns green. On failure the red icon
            /// drawn after enrollment stays and the stored error is shown.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                m_oActivity.m_oAuthFingerTask = null;
                m_oActivity.showProgress(false);
                if (result == 0)
                {
                    Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.title_activity_enrollinstructions), "Finger verify success!");
                    m_oActivity.setInstructionsMessage();
                }
                else
                {
                    Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.title_activity_enrollinstructions), m_oActivity.m_sLastError);
                }
            }

            /// <summary>
            /// Clears the task reference and hides the progress view. No flag, count or preference
            /// is changed here.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oAuthFingerTask = null;
                m_oActivity.showProgress(false);
            }
        }
    }
}
