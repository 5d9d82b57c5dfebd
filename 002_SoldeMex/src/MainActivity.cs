/*
 * Runs the main screen of a fingerprint search app. It walks the operator through server and
 * device setup, login and a second verification step, then captures one or two fingerprints
 * (optionally with a description and photo) into Transaction records and lists them with their
 * search results. Control moves by launching child activities with request codes and resuming in
 * OnActivityResult, whose cases chain the steps: CheckURL, serial capture, Login, finger or
 * question verification, MUTask, InitTask, then Registration or screen setup and StartTimer. After
 * that a one-second timer starts a SearchTask whenever none is running; it submits one unsent
 * transaction per run and sends pending reviews. The activity's fields are the shared state for
 * the tasks, the adapter and the in-memory list m_oTransactions, which TransactionInsert,
 * TransactionUpdate and applyTransactionRetention keep in step with the TransactionDataSrc
 * database.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Provider;

using Java.Interop;

using Newtonsoft.Json;

using MU;
using FPS;
using Android.Support.V4.Content;

namespace SoldeMex
{
    [Activity(Label = "SoldeMex", MainLauncher = true, Icon = "@drawable/ic_launcher", Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : ListActivity, IDismissCallbacks
    {
        #region declarations

        /// <summary>
        /// Request codes passed to StartActivityForResult; OnActivityResult switches on them to
        /// learn which child activity returned. Each value must stay unique, because two activities
        /// sharing a code would have their results handled by the same case. The nested async tasks
        /// also use these codes when they start the enrollment, password and update screens.
        /// </summary>
        private const int ACTIVITYLOGIN = 1;
        private const int ACTIVITYPASSWORDCHANGE = 2;
        private const int ACTIVITYASSOCIATION = 3;
        private const int ACTIVITYASSOCIATIONPHOTO = 4;
        private const int ACTIVITYCAPTUREFP1 = 61;
        private const int ACTIVITYCAPTUREFP2 = 62;
        private const int ACTIVITYCAPTUREFPS = 63;
        private const int ACTIVITYCAPTUREFPSN = 64;
        private const int ACTIVITYCAPTUREFPUSER = 65;
        private const int ACTIVITYCAPTUREQUESTIONUSER = 66;
        private const int ACTIVITYDISPLAYRECORD = 7;
        private const int ACTIVITYCHECKURL = 8;
        private const int ACTIVITYCHECKSORWAURL = 9;
        private const int ACTIVITYRETENTION = 10;
        private const int ACTIVITYREVIEW = 11;
        private const int ACTIVITYMUUPDATE = 12;
        private const int ACTIVITYREGISTRATION = 13;
        private const int ACTIVITYDEVICESETTINGS = 14;
        private const int ACTIVITYMATCHDATA = 15;
        private const int ACTIVITYTESTTRANSACTION = 16;
        private const int ACTIVITYENROLLFPINSTRUCTIONS = 17;
        private const int ACTIVITYENROLLQUESTIONINSTRUCTIONS = 18;

        /// <summary>
        /// Preference store created in OnCreate and used by nearly every step, including the
        /// background tasks, for URL, device id, RFP, settings, retention and feedback options. It
        /// must exist before any task runs, since none of the readers check it for null.
        /// </summary>
        private AppPreferences m_oAppPreferences;

        /// <summary>
        /// Web-service proxy built by InitTask.doInit with the current URL. InitTask and SearchTask
        /// send every HandleRequest call through it, so it is null until the first successful pass
        /// through doInit, and it keeps the URL it was built with until the next init.
        /// </summary>
        private SoldeMex.MUGRemoteServer.MUGRemoteService m_oMUGRemoteServer;

        /// <summary>
        /// Server URL handed to Login, CheckURL and the proxy. The finger and question verification
        /// tasks do not use it directly but derive a second service address from it by replacing
        /// part of the path.
        /// </summary>
        private string m_sURL = string.Empty;
        /// <summary>
        /// User id returned by Login; every server request built here sends it as its first
        /// parameter, and Registration and PasswordChange receive it as an extra.
        /// </summary>
        private string m_sU_ID = string.Empty;
        private string m_sUsername = "";
        /// <summary>
        /// Login warning flags filled from the Login result. In ACTIVITYLOGIN an else-if chain
        /// loads m_sPasswordMsg from the first flag that is set, in the order expired, expire
        /// warning, general warning, and InitTask.OnPostExecute later acts on the flags in that
        /// same order.
        /// </summary>
        private bool m_bWarning = false;
        private bool m_bPasswordExpired = false;
        private bool m_bPasswordExpireWarning = false;
        private string m_sPasswordMsg = "";
        private string m_sOperatorSSN = string.Empty;
        private bool m_bAllowPasswordChange = false;
        /// <summary>
        /// Registration values, loaded from preferences in OnCreate and replaced when
        /// RegistrationActivity reports success. DoOneSubmission sends all five with each search,
        /// and an empty m_sDeviceIdentifier is the only thing IsDeviceRegistered treats as
        /// unregistered.
        /// </summary>
        private string m_sAgencyORI = string.Empty;
        private string m_sDeviceORI = string.Empty;
        private string m_sDeviceMnemonic = string.Empty;
        private string m_sFalconUserID = string.Empty;
        private string m_sSerialNumber = string.Empty;
        private string m_sDeviceIdentifier = string.Empty;
        /// <summary>
        /// Passed only to RegistrationActivity; the device type sent with each search comes from
        /// the preference written in OnCreate instead.
        /// </summary>
        private string m_sDeviceType = "003";
        /// <summary>
        /// Set by MUTask when it offers an update; if the update screen returns without updating
        /// while this is true, the activity closes instead of continuing to InitTask.
        /// </summary>
        private bool m_bMUUpdateRequired = false;
        /// <summary>
        /// Set true by InitTask.OnPostExecute once init succeeded. It gates the password change and
        /// retention menu items, which answer "User not currently logged in." while it is false.
        /// </summary>
        private bool m_bInited = false;
        /// <summary>
        /// Set when the Check URL menu item cancels a running InitTask, so InitTask.OnCancelled
        /// knows the cancel was asked for and skips its "Init Cancelled" alert.
        /// </summary>
        private bool m_bCheckInit = false;
        /// <summary>
        /// Error flag owned by SearchTask: RunInBackground clears it at start and sets it on
        /// failure, and OnPostExecute shows m_sLastError and clears it again.
        /// </summary>
        private bool m_bError = false;
        /// <summary>
        /// Dirty flag for the list view. Any code that changes m_oTransactions or a transaction in
        /// it sets this, and the next timer tick pushes the list to the adapter on the UI thread
        /// and clears it.
        /// </summary>
        private bool m_bListChanged = false;

        /// <summary>
        /// Set by SearchTask after a submission that returned a reply; the next timer tick clears
        /// it and vibrates or beeps according to the feedback preferences.
        /// </summary>
        private bool m_bNewResponse = false;

        /// <summary>
        /// Comma list that fixes the slot of every field in a search data row. OnCreate splits it
        /// into m_sFields; DoOneSubmission sizes the row from m_sFields, fills slots by name, sends
        /// the names with a leading comma, and reads the reply row by the same positions, so the
        /// order must match what the server expects.
        /// </summary>
        private string m_sFieldsConcatenatedToSend = string.Empty;
        private string[] m_sFields;
        /// <summary>
        /// Comma-separated no-hit replies. IsResponseNoHitMessage trims and upper-cases each entry
        /// and compares it with the whole trimmed Message, so "no_hit" matches while "NO HIT FOUND"
        /// does not.
        /// </summary>
        private string m_sPossibleNoHitResponses = "NO HIT, NO_HIT, NO RECORD, NO_RECORD";

        /// <summary>
        /// Starting review descriptions chosen by HandleInitialReviewSet from the Message text of a
        /// reply; ReviewActivity can later replace them with one of the server descriptions in
        /// m_oReviewDescriptions.
        /// </summary>
        private string m_sDefaultHITReviewDescription = "Needs Review";
        private string m_sNoHITReviewDescription = "No Match";
        private string m_sOtherReviewDescription = "Other";
        /// <summary>
        /// Review descriptions read from the server by InitTask.retrieveReviewDescriptions;
        /// m_iNumReviewDescriptions is their count and is used when copying descriptions for
        /// ReviewActivity.
        /// </summary>
        private clsReviewDescription[] m_oReviewDescriptions;
        private int m_iNumReviewDescriptions = 0;

        /// <summary>
        /// Availability masks sent to DeviceSettingsActivity. readSettings resets them to defaults
        /// (first character "3", the rest "1"; one "1" per RFP code) and readUserSettingsFromServer
        /// then replaces them with the server values, where a "0" in a position switches that
        /// option or RFP off.
        /// </summary>
        private string m_sAvailableSettings = "";
        private string m_sAvailableRFPs = "";

        /// <summary>
        /// Parallel arrays: the code at index i belongs to the description at index i, and
        /// m_sAvailableRFPs holds one character per entry, so all three must keep the same length
        /// and order. readUserSettingsFromServer maps an RFP code to its mask position by parsing
        /// the code, so "008" is position 8, index 7.
        /// </summary>
        private readonly string[] m_sRFPCodeList = {"001","002","003","004","005","006","007","008","009","010","011","012","013","014","015", "016"};
        private readonly string[] m_sRFPDescriptionList =
        {
          "Probationer Identification",
          "Sex Offender Re-Registration",
          "Other",
          "Amnesia Victim",
          "Compromised Identity/Identity Theft",
          "Court Appearance",
          "Deceased Unknown",
          "DNA Confirmation",
          "Domestic Security",
          "Inmate Intake/Release/Movement",
          "Intelligence and Special Task Force",
          "Medical",
          "Road-Side Stop",
          "Add to Watchlist List",
          "Sex Offender ID with RISC",
          "Inmate Release with RISC"
        };

        private string m_sLastSelectedReviewTCN = string.Empty;

        /// <summary>
        /// Scratch paths inside FilesDir that every capture writes to. After a capture completes,
        /// the files are renamed to names built from the transaction key, which frees these paths
        /// for the next capture.
        /// </summary>
        private string m_sFP1FileNameBMP = "";
        private string m_sFP1FileNameWSQ = "";
        private string m_sFP2FileNameBMP = "";
        private string m_sFP2FileNameWSQ = "";
        /// <summary>
        /// Finger numbers proposed to the scanner for the first and second capture. Each capture
        /// result overwrites them with the finger actually taken, and they are put back to the
        /// previous value when a capture is abandoned.
        /// </summary>
        private int m_iFinger1 = 2;
        private int m_iFinger2 = 7;
        /// <summary>
        /// Two-letter finger labels the scanner may accept for probe captures, as a comma list.
        /// </summary>
        private string m_sAllowedFingers = "RI,RM,LI,LM";
        /// <summary>
        /// Chooses a single two-finger capture (ACTIVITYCAPTUREFPS) instead of two separate
        /// captures (ACTIVITYCAPTUREFP1 then ACTIVITYCAPTUREFP2).
        /// </summary>
        private bool m_bTwoFinger = false;

        /// <summary>
        /// Sent to LoginActivity, and when true the name from each successful login is saved as the
        /// last username.
        /// </summary>
        private bool m_bRememberLastUsername = true;
        /// <summary>
        /// Replaced from the Login result. When true, login continues to finger or question
        /// verification, or to enrollment, before MUTask; when false MUTask starts right away.
        /// </summary>
        private bool m_bRequireUserFinger = true;
        private bool m_bAllowUserFingerEnroll = true;
        /// <summary>
        /// Fingers a user may enroll, passed to EnrollInstructionsActivity.
        /// </summary>
        private string m_sUserAllowedFingers = "RT,RI,LT,LI";
        /// <summary>
        /// Comma list of the user's enrolled finger labels from Login. It is parsed into
        /// m_iUserEnrolledFingers and is also the allowed-finger list for the verification capture.
        /// </summary>
        private string m_sUserEnrolledFingers = string.Empty;
        /// <summary>
        /// Private app files directory; every scratch and key-named image path is built under it.
        /// </summary>
        private Java.IO.File m_oFilesDir = null;
        /// <summary>
        /// Column switches shared by doScreenSetup, which builds the header row, and the adapter,
        /// which lays out each row; both must agree for headers to line up.
        /// </summary>
        private bool m_bShowDateColumn = true;
        /// <summary>
        /// Idle limit for TimerProcess. With 10, once m_dLastActivity is more than 10 minutes in
        /// the past the activity finishes; zero or less turns the check off.
        /// </summary>
        private int m_iAutoLogoffMinutes = 10;

        /// <summary>
        /// Result types used to size per-type arrays such as pending and success flags; the count
        /// and the names must agree, and their order fixes what each array index means.
        /// </summary>
        private int m_iNumResultTypes = 2;
        private string[] m_sResultTypes = {"VALVARO", "RISC"};

        /// <summary>
        /// Finger numbers parsed from m_sUserEnrolledFingers in ACTIVITYLOGIN;
        /// m_iNumUserEnrolledFingers is their count and decides whether finger verification is
        /// offered.
        /// </summary>
        private int[] m_iUserEnrolledFingers = null;
        private int m_iNumUserEnrolledFingers = 0;
        /// <summary>
        /// Finger reported by the verification capture. UserFingerLoginTask sends it with the print
        /// and, on success, saves its label as the preferred logon finger.
        /// </summary>
        private int m_iUserFinger = 0;
        /// <summary>
        /// WSQ bytes of the verification print, read from the fp1 scratch file right before
        /// UserFingerLoginTask starts.
        /// </summary>
        private byte[] m_oWSQ = null;

        /// <summary>
        /// Security-question data from Login. m_sQuestion is the question shown at the question
        /// login, and UserQuestionLoginTask replaces it with a freshly retrieved one after a wrong
        /// answer.
        /// </summary>
        private int[] m_iQuestionNumbers = null;
        private string[] m_sQuestions = null;
        private string m_sQuestion = null;
        private string m_sQuestionAnswer = null;
        private int m_iQuestionTotal = 0;
        private bool m_bUserQuestionsEnrolled = false;

        /// <summary>
        /// Path the camera writes the association photo to; set by doCaptureAssociationPhoto and
        /// read back under ACTIVITYASSOCIATIONPHOTO.
        /// </summary>
        private string m_sCacheName = string.Empty;
        /// <summary>
        /// Upper bounds in pixels for the stored association photo, passed to
        /// Common.LoadAndResizeBitmap.
        /// </summary>
        private int m_iNewProbeMaxWidth = 800;
        private int m_iNewProbeMaxHeight = 1600;

        /// <summary>
        /// Field name and value from MatchDataActivity. They are copied into a new transaction when
        /// the settings select Match, and DoOneSubmission writes the value into the row slot named
        /// by the key.
        /// </summary>
        private string m_sMatchKey = string.Empty;
        private string m_sMatchValue = string.Empty;

        private bool m_bHideNameColumn = false;
        /// <summary>
        /// Time of the last user action; reset by menu and button handlers and by every activity
        /// result, and compared with the idle limit on each timer tick.
        /// </summary>
        private DateTime m_dLastActivity = DateTime.Now;

        /// <summary>
        /// The list entry being reviewed. ACTIVITYREVIEW copies the returned review fields into
        /// this object, which is the instance held in m_oTransactions, so the change shows in the
        /// list and reaches SearchTask.
        /// </summary>
        private Transaction m_oTransactionReview = null;

        private ListView m_lvTransactions = null;
        private LinearLayout m_oLayoutColHeaders = null;
        private TextView m_colName = null;
        private TextView m_colDate = null;

        private ProgressBar m_oProgressBar = null;
        private TextView m_txtStatusMessage = null;
        private Button m_btnCaptureOne = null;

        /// <summary>
        /// All known transactions, newest first because TransactionInsert adds at index 0. The
        /// adapter, the timer, the swipe handler and SearchTask all read this one list.
        /// </summary>
        private List<Transaction> m_oTransactions = new List<Transaction>();
        /// <summary>
        /// Transaction being built across the capture chain. Each step fills it, a cancel or
        /// failure disposes it and sets it to null, and it joins the list only through
        /// TransactionInsert.
        /// </summary>
        private Transaction m_oTransactionNew = null;

        /// <summary>
        /// m_bTimerRunning is the gate set by StartTimer and StopTimer; m_bTimerProcessing keeps
        /// one tick from starting while the previous tick is still inside TimerProcess.
        /// </summary>
        private bool m_bTimerRunning = false;
        private bool m_bTimerProcessing = false;

        /// <summary>
        /// One-shot flag: the next verification prompt shows "VERIFY FAILED" instructions and
        /// clears it.
        /// </summary>
        private bool m_bUserVerifyFailed = false;

        private System.Threading.Timer m_oTimer;

        /// <summary>
        /// Running task references. Each task sets its own field back to null in OnPostExecute or
        /// OnCancelled, and the timer starts a new SearchTask only when m_oSearchTask is null,
        /// which keeps searches one at a time.
        /// </summary>
        private UserFingerLoginTask m_oAuthFingerTask = null;

        private UserQuestionLoginTask m_oAuthQuestionTask = null;

        private MUTask m_oMUTask = null;

        private InitTask m_oInitTask = null;

        private SearchTask m_oSearchTask = null;

        private TransactionAdapter m_oAdapter = null;

        /// <summary>
        /// Local database for transactions; created and opened in InitTask.doInit, or in the URL
        /// change path when it does not exist yet.
        /// </summary>
        private TransactionDataSrc m_oDataSrc = null;

        /// <summary>
        /// Error text shared across the activity and its tasks; methods that return a non-zero code
        /// set it before returning so the caller can show it.
        /// </summary>
        private string m_sLastError = "";

        /// <summary>
        /// Scanner serial number, taken from the stored device id in OnCreate or from the scanner
        /// in ACTIVITYCAPTUREFPSN. MUTask and InitTask both fail with an error when it is empty.
        /// </summary>
        private string m_sDeviceSerialNumber = "";

        #endregion

        #region new methods

        /// <summary>
        /// Builds the screen once and starts the startup chain: with no saved URL or no
        /// registration it opens CheckURL, otherwise it opens Login, and every later step continues
        /// in OnActivityResult.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Common.logMsg("OnCreate - begin");

            m_dLastActivity = DateTime.Now;

            // An instance that is not the root of its task closes at once, so a second launch
            // cannot start a second timer and startup chain.
            if (!IsTaskRoot)
            {
                Finish();
                return;
            }

            SetContentView(Resource.Layout.Main);

            // Both conditions hold on a new instance, since the fields start false and empty; all
            // one-time setup lives inside them.
            if (!m_bInited)
            {
                m_sFieldsConcatenatedToSend = "Result,FBI,SID,SSN,Name,POB,DOB,Sex,Race,Height,Weight,EyeColor,HairColor,Residence,OBTS,DOC,Rapsheet,Warrants,IIIData,NationalRapSheet,RISCResult,RISCFBI,RISCMasterName,RISCIdFlag,RISCAction,TCN,Message,Print01Finger,Print01,Print02Finger,Print02,LocalData";
                // The split array gives each field its row position; for example "Result" is slot
                // 0 and "TCN" is slot 25.
                m_sFields = m_sFieldsConcatenatedToSend.Split(new char[] { ',' });

                if (string.IsNullOrEmpty(m_sUsername))
                {
                    // Creates the files directory if missing so the scratch image paths below can
                    // be written.
                    m_oFilesDir = this.FilesDir;
                    if (!m_oFilesDir.Exists())
                        m_oFilesDir.Mkdirs();

                    m_sFP1FileNameBMP = new Java.IO.File(m_oFilesDir, "fp1.bmp").AbsolutePath;
                    m_sFP2FileNameBMP = new Java.IO.File(m_oFilesDir, "fp2.bmp").AbsolutePath;
                    m_sFP1FileNameWSQ = new Java.IO.File(m_oFilesDir, "fp1.wsq").AbsolutePath;
                    m_sFP2FileNameWSQ = new Java.IO.File(m_oFilesDir, "fp2.wsq").AbsolutePath;

                    m_oAppPreferences = new AppPreferences(this);
                    // Machine name and type are stored here and later passed to LoginActivity with
                    // the device id and type.
                    m_oAppPreferences.putMachineType("Android");
                    m_oAppPreferences.putMachine(Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Name);
                    m_oAppPreferences.putDeviceType("Evolution");

                    // ListActivity supplies the list view from the layout, so no lookup by id is
                    // needed.
                    m_lvTransactions = ListView;
                    m_oLayoutColHeaders = FindViewById<LinearLayout>(Resource.Id.layoutColHeaders);

                    m_txtStatusMessage = FindViewById<TextView>(Resource.Id.txtStatusMessage);
                    m_oProgressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
                    m_btnCaptureOne = FindViewById<Button>(Resource.Id.btnCaptureOne);

                    // Touching the status line shows its full text as a long toast, which helps
                    // when an error message is cut off on screen.
                    m_txtStatusMessage.Touch += txtStatusMessageOnTouch;

                    // Clear status message
                    Common.setText(this, m_txtStatusMessage, "Initializing ...");

                    // Show process screen
                    showProgress(true);

                    // Attach touch listener for list swipe. 
                    SwipeDismissListViewTouchListener oTouchListener = new SwipeDismissListViewTouchListener(m_lvTransactions, this);
                    // The swipe listener calls back into canDismiss and onDismiss, which delete
                    // swiped transactions from the database and the list.
                    m_lvTransactions.SetOnTouchListener(oTouchListener);

                    //Attach a click listener for the cards
                    m_lvTransactions.ItemClick += delegate (object sender, AdapterView.ItemClickEventArgs e)
                    {
                        // Guards run in this order: not yet sent, error with no hits, per-type
                        // error with no hits, response still pending with no hits. Only a
                        // transaction passing all of them opens the record, so one with hits opens
                        // even when errors were recorded.
                        Transaction oTransaction = m_oTransactions[e.Position];

                        if (!oTransaction.getSent())
                        {
                            if (oTransaction.getSending())
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Record is sending.");
                            else
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Record is queued to send.");
                            return;
                        }

                        if (oTransaction.getTotalHitCount() == 0 && oTransaction.getError())
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Error (*): " + oTransaction.getErrorMsg());
                            return;
                        }

                        if (oTransaction.getTotalHitCount() == 0 && oTransaction.areAnyError())
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Error (**): " + oTransaction.getAllErrorStr());
                            return;
                        }

                        if (!oTransaction.getResponseComplete() && oTransaction.getTotalHitCount() == 0)
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Waiting for response.");
                            return;
                        }

                        // After the record opens, the new-hit mark is cleared and saved;
                        // TransactionUpdate also sets m_bListChanged, so the row redraws on the
                        // next tick.
                        doDisplayRecord(m_oTransactions[e.Position]);
                        if (oTransaction.getNewHit())
                        {
                            oTransaction.setNewHit(false);
                            TransactionUpdate(oTransaction);
                        }
                    };

                    // Attach a select listener for the context menu
                    RegisterForContextMenu(m_lvTransactions);

                    m_sDeviceSerialNumber = m_oAppPreferences.getDeviceId();

                    // Initialize timer.
                    m_oTimer = new System.Threading.Timer(TimerProcess);
                    // First tick is immediate and then one per second, on a thread-pool thread.
                    // TimerProcess returns at once until StartTimer sets m_bTimerRunning after
                    // login and init.
                    m_oTimer.Change(0, 1000);

                    // Registration values come from preferences here; they are replaced only by a
                    // successful registration result.
                    m_sURL = m_oAppPreferences.getURL();
                    m_sAgencyORI = m_oAppPreferences.getAgencyORI();
                    m_sDeviceORI = m_oAppPreferences.getDeviceORI();
                    m_sDeviceMnemonic = m_oAppPreferences.getDeviceMnemonic();
                    m_sFalconUserID = m_oAppPreferences.getFalconUserID();
                    m_sSerialNumber = m_oAppPreferences.getDeviceId();
                    m_sDeviceIdentifier = m_oAppPreferences.getDeviceIdentifier();

                    // Either a missing URL or a missing device identifier sends the user to
                    // CheckURL first; both branches continue in OnActivityResult.
                    if (string.IsNullOrEmpty(m_sURL) || !IsDeviceRegistered())
                    {
                        Common.logMsg("OnCreate - URL = '" + m_sURL + "'");
                        Common.logMsg("OnCreate - IsDeviceRegistered() = " + IsDeviceRegistered().ToString());
                        Intent oIntent = new Intent(this, typeof(CheckURLActivity));
                        oIntent.PutExtra("URL", m_sURL);
                        Common.logMsg("OnCreate - go to CheckURL");
                        StartActivityForResult(oIntent, ACTIVITYCHECKURL);
                    }
                    else
                    {
                        Common.logMsg("OnCreate - go to doLogin");
                        // doLogin only launches LoginActivity; a non-zero return means the launch
                        // itself threw, and its text goes to the status line.
                        int iFinish = doLogin();
                        if (iFinish != 0)
                            Common.setText(this, m_txtStatusMessage, m_sLastError);
                    }                        
                }
            }
        }

        /// <summary>
        /// Shows the whole status message as a toast.
        /// </summary>
        private void txtStatusMessageOnTouch(object sender, View.TouchEventArgs e)
        {
            Common.makeToast(this, m_txtStatusMessage.Text, ToastLength.Long);
        }

        /// <summary>
        /// Shows or hides the progress bar through Common.setVisible.
        /// </summary>
        private void showProgress(bool show)
        {
            Common.setVisible(this, m_oProgressBar, show);
        }

        /// <summary>
        /// Required implementation by IDismissCallbacks "interface".
        /// </summary>
        /// <param name="position">The transaction number to dismiss.</param>
        /// <returns>Always allowed to dismiss, so returning true.</returns>
        public bool canDismiss(int position)
        {
            return true;
        }

        /// <summary>
        /// Required implementation by IDismissCallbacks "interface"
        /// </summary>
        /// <param name="listView">List view to dismiss.</param>
        /// <param name="reverseSortedPositions">Dismissed items.</param>
        public void onDismiss(ListView listView, int[] reverseSortedPositions)
        {
            // Positions must come highest first, as the parameter name says, because each RemoveAt
            // shifts every later index down by one. Each transaction is deleted from the database
            // before its list slot is removed, and the adapter is then reset and redrawn on the
            // spot.
            foreach (int position in reverseSortedPositions)
            {
                // Remove from database.
                m_oDataSrc.Delete(m_oTransactions[position]);
                // Remove from list.
                m_oTransactions.RemoveAt(position);
            }

            // Reset the list.
            m_oAdapter.updateData(m_oTransactions);
            // Refresh the list.
            m_oAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Asks for confirmation before exiting on back pressed
        /// </summary>
        public override void OnBackPressed()
        {
            // Back only closes the screen after OK; Cancel leaves everything as it was.
            new Android.App.AlertDialog.Builder(this)
                 .SetTitle("Exit SoldeMex?")
                 .SetPositiveButton("OK", (senderAlert, args) => { this.Finish(); })
                 .SetNegativeButton("Cancel", (senderAlert, args) => { })
                 .Show();
        }

        /// <summary>
        /// On Destroy
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The timer is gated off and released, and the background tasks are cancelled so they
            // stop touching this activity.
            StopTimer();
            // Stopping the gate first means a tick already queued returns without work before the
            // timer is released.
            if (m_oTimer != null) m_oTimer.Dispose();

            if (m_oMUTask != null) m_oMUTask.Cancel(true);
            if (m_oInitTask != null) m_oInitTask.Cancel(true);
            if (m_oSearchTask!= null) m_oSearchTask.Cancel(true);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            return true;
        }
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // Menu state is refreshed each time the menu opens: the scan entry follows the current
            // RFP through Common.IsSORFP, and the two check marks follow the feedback preferences.
            menu.FindItem(Resource.Id.menuMainSORScan).SetVisible(Common.IsSORFP(m_oAppPreferences.getRFP()));
            menu.FindItem(Resource.Id.menuMainResponseBeep).SetChecked(m_oAppPreferences.getResponseBeep());
            menu.FindItem(Resource.Id.menuMainResponseVibrate).SetChecked(m_oAppPreferences.getResponseVibrate());

            return true;
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, v, menuInfo);

            // The long-pressed row position indexes m_oTransactions directly, which holds because
            // the adapter is built on the same list.
            var info = (AdapterView.AdapterContextMenuInfo)menuInfo;

            Transaction oTransaction = m_oTransactions[info.Position];

            MenuInflater.Inflate(Resource.Menu.main_context_menu, menu);
            // The menu header shows the transaction name only when one is set.
            if (!string.IsNullOrEmpty(oTransaction.getName()))
                menu.SetHeaderTitle(oTransaction.getName());
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            // The selected item carries the same position info as the context menu that produced
            // it.
            AdapterView.AdapterContextMenuInfo info = (AdapterView.AdapterContextMenuInfo)item.MenuInfo;

            // Using the context menu counts as activity for the idle limit.
            m_dLastActivity = DateTime.Now;

            Transaction oTransaction = m_oTransactions[info.Position];

            switch (item.ItemId)
            {
                // Details only reports recorded errors; a transaction without errors closes the
                // menu with no message.
                case Resource.Id.menuContextMainDetails:
                    if (oTransaction.getError())
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Error (*): " + oTransaction.getErrorMsg());
                        return true;
                    }

                    if (oTransaction.areAnyError())
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Error (**): " + oTransaction.getAllErrorStr());
                        return true;
                    }

                    return true;
                case Resource.Id.menuContextMainDateInfo:
                    string sDateInfo;
                    TimeSpan oTS;
                    long lSeconds = 0;
                    long lMinutes = 0;
                    long lHours = 0;
                    string sElapsed = "";

                    // Dates show as month/day and 24-hour time, for example 3/7 14:05. A DateTime
                    // of tick 0 means "not set", so the sent and response lines appear only once
                    // those times exist.
                    sDateInfo = "Captured: " + oTransaction.getDTCaptured().ToString("M/d HH:mm");

                    if (oTransaction.getDTSendStart() != new DateTime(0))
                        sDateInfo = sDateInfo + "\r\nSent: " + oTransaction.getDTSendStart().ToString("M/d HH:mm");


                    // The elapsed line needs both a complete response and its time; the send start
                    // is used as recorded.
                    if (oTransaction.getResponseComplete() && oTransaction.getDTResponseComplete() != new DateTime(0))
                    {
                        sDateInfo = sDateInfo + "\r\nResponse: " + oTransaction.getDTResponseComplete().ToString("M/d HH:mm");

                        // Elapsed time runs from send start to response complete. For example,
                        // 3725 seconds show as "1 hour 2 minute(s)". The hours include whole
                        // days.
                        oTS = oTransaction.getDTResponseComplete().Subtract(oTransaction.getDTSendStart());
                        lSeconds = oTS.Seconds % 60;
                        lMinutes = oTS.Minutes % 60;
                        lHours = (long)oTS.TotalHours;
                        // Only the two largest units appear: with an hour or more the seconds are
                        // dropped, and under a minute only seconds show, for example 45 seconds
                        // gives "45 seconds end-to-end".
                        if (lHours > 0)
                        {
                            if (lHours == 1)
                                sElapsed = lHours.ToString() + " hour " + lMinutes.ToString() + " minute(s) end-to-end";
                            else
                                sElapsed = lHours.ToString() + " hours " + lMinutes.ToString() + " minute(s) end-to-end";
                        }
                        else if (lMinutes > 0)
                        {
                            if (lMinutes == 1)
                                sElapsed = lMinutes.ToString() + " minute " + lSeconds.ToString() + " second(s) end-to-end";
                            else
                                sElapsed = lMinutes.ToString() + " minutes " + lSeconds.ToString() + " second(s) end-to-end";
                        }
                        else
                        {
                            sElapsed = lSeconds.ToString() + " seconds end-to-end";
                        }

                        sDateInfo = sDateInfo + "\r\n  * " + sElapsed;
                    }

                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), sDateInfo);

                    return true;
                case Resource.Id.menuContextMainViewPrints:
                    Intent oIntent = new Intent(this, typeof(ViewPrintsActivity));
                    // The viewer gets the transaction as JSON, so it works on a copy and nothing
                    // it does comes back to this list.
                    oIntent.PutExtra("Transaction", JsonConvert.SerializeObject(oTransaction));
                    StartActivity(oIntent);
                    return true;
                case Resource.Id.menuContextMainRetry:
                    // Clearing sent, error and response-complete makes the next SearchTask pick
                    // this transaction up again. The RFP is refreshed to the current preference,
                    // so a retry uses the RFP selected now, not the one in force at capture.
                    oTransaction.setSent(false);
                    oTransaction.setError(false);
                    oTransaction.setNumResultTypes(m_iNumResultTypes);
                    oTransaction.setResponseComplete(false);
                    oTransaction.setRFP(m_oAppPreferences.getRFP());
                    TransactionUpdate(oTransaction);
                    return true;
                case Resource.Id.menuContextMainReview:
                    // Review needs a sent transaction with at least one hit; an unsent one, or one
                    // still waiting with no hits, gets the wait message.
                    if (!oTransaction.getSent())
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Please wait for a complete response before reviewing.");
                        return true;
                    }

                    if (oTransaction.getTotalHitCount() == 0)
                    {
                        if (!oTransaction.getResponseComplete())
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Please wait for a complete response before reviewing.");
                            return true;
                        }
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Review is only allowed for transactions that result in a HIT.");
                        return true;
                    }

                    if (oTransaction.getTotalHitCount() > 0)
                    {
                        // The server descriptions are copied to a string array because an Intent
                        // extra takes plain arrays, not clsReviewDescription objects.
                        string[] origDescriptions = null;
                        origDescriptions = new string[m_iNumReviewDescriptions];
                        int iDesc = 0;
                        for (iDesc = 0; iDesc < m_iNumReviewDescriptions; iDesc++)
                        {
                            origDescriptions[iDesc] = m_oReviewDescriptions[iDesc].getDescription();
                        }

                        // The reviewed list entry is kept so ACTIVITYREVIEW can copy the returned
                        // fields into it; starting another review before this one returns replaces
                        // the reference.
                        m_oTransactionReview = oTransaction;

                        Intent loIntent = new Intent(this, typeof(ReviewActivity));
                        loIntent.PutExtra("Transaction", JsonConvert.SerializeObject(oTransaction));
                        loIntent.PutExtra("ReviewDescriptions", origDescriptions);
                        loIntent.PutExtra("NumReviewValues", m_iNumReviewDescriptions);
                        StartActivityForResult(loIntent, ACTIVITYREVIEW);
                    }
                    return true;
                default:
                    return base.OnContextItemSelected(item);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Every menu choice counts as activity for the idle limit.
            m_dLastActivity = DateTime.Now;

            switch (item.ItemId)
            {
                case Resource.Id.menuMainDeviceSettings:
                    Intent intentDeviceSettings = new Intent(this, typeof(DeviceSettingsActivity));
                    // Settings screen gets both availability masks and the parallel RFP code and
                    // description arrays; its result is not read back here.
                    intentDeviceSettings.PutExtra("AvailableRFPs", m_sAvailableRFPs);
                    intentDeviceSettings.PutExtra("AvailableSettings", m_sAvailableSettings);
                    intentDeviceSettings.PutExtra("RFPCodeList", m_sRFPCodeList);
                    intentDeviceSettings.PutExtra("RFPDescriptionList", m_sRFPDescriptionList);
                    StartActivityForResult(intentDeviceSettings, ACTIVITYDEVICESETTINGS);
                    return true;
                case Resource.Id.menuMainDeviceInfo:
                    Intent intentDeviceInfo = new Intent(this, typeof(DeviceInfoActivity));
                    StartActivity(intentDeviceInfo);
                    return true;
                case Resource.Id.menuMainRegistration:
                    Intent intentRegistration = new Intent(this, typeof(RegistrationActivity));
                    intentRegistration.PutExtra("U_ID", m_sU_ID);
                    intentRegistration.PutExtra("DeviceType", m_sDeviceType);
                    StartActivityForResult(intentRegistration, ACTIVITYREGISTRATION);
                    return true;
                case Resource.Id.menuMainFPScan:
                    // Stand-alone scanner capture into the fp1 scratch files, not tied to any
                    // transaction; it is started without a request code, so its result is never
                    // handled.
                    Intent intent = new Intent(this, typeof(ScannerCaptureIBActivity));
                    intent.PutExtra("AllowedFingers", "RI,LI");
                    intent.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                    intent.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                    intent.PutExtra("Finger", (2).ToString());
                    StartActivity(intent);
                    return true;
                case Resource.Id.menuMainTestTransaction:
                    Intent oIntentTestTransaction = new Intent(this, typeof(TestTransactionActivity));
                    StartActivityForResult(oIntentTestTransaction, ACTIVITYTESTTRANSACTION);
                    return true;
                case Resource.Id.menuMainChangePassword:
                    // Password change and retention both require a finished init, marked by
                    // m_bInited.
                    if (!m_bInited)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "User not currently logged in.");
                        return true;
                    }
                    else
                    {
                        Intent intentPasswordChange = new Intent(this, typeof(PasswordChangeActivity));
                        intentPasswordChange.PutExtra("Username", m_sUsername);
                        intentPasswordChange.PutExtra("U_ID", m_sU_ID);
                        StartActivityForResult(intentPasswordChange, ACTIVITYPASSWORDCHANGE);
                    }
                    return true;
                case Resource.Id.menuMainRetention:
                    if (!m_bInited)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "User not currently logged in.");
                        return true;
                    }
                    else
                    {
                        Intent intentRetention = new Intent(this, typeof(RetentionActivity));
                        intentRetention.PutExtra("Retention", m_oAppPreferences.getRetention());
                        StartActivityForResult(intentRetention, ACTIVITYRETENTION);
                    }
                    return true;
                case Resource.Id.menuMainCheckURL:
                    // A running init is cancelled before the URL check; m_bCheckInit keeps
                    // InitTask.OnCancelled from showing its cancel alert.
                    if (m_oInitTask != null)
                    {
                        m_bCheckInit = true;
                        m_oInitTask.Cancel(true);
                    }
                    Intent intentCheckURL = new Intent(this, typeof(CheckURLActivity));
                    intentCheckURL.PutExtra("URL", m_sURL);
                    StartActivityForResult(intentCheckURL, ACTIVITYCHECKURL);
                    return true;
                case Resource.Id.menuMainSORScan:
                    // Reuses CheckURLActivity with the stored second URL and its own request code,
                    // so the result updates that URL instead of the server URL.
                    Intent oIntentSORURLCheck = new Intent(this, typeof(CheckURLActivity));
                    oIntentSORURLCheck.PutExtra("URL", m_oAppPreferences.getSexOffenderURL());
                    StartActivityForResult(oIntentSORURLCheck, ACTIVITYCHECKSORWAURL);
                    return true;
                case Resource.Id.menuMainResponseBeep:
                    // Each toggle flips the stored preference and shows the new state on the menu
                    // item at once.
                    m_oAppPreferences.putResponseBeep(!m_oAppPreferences.getResponseBeep());
                    item.SetChecked(m_oAppPreferences.getResponseBeep());
                    return true;
                case Resource.Id.menuMainResponseVibrate:
                    m_oAppPreferences.putResponseVibrate(!m_oAppPreferences.getResponseVibrate());
                    item.SetChecked(m_oAppPreferences.getResponseVibrate());
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Only opens the gate; the System.Threading.Timer keeps ticking either way.
        /// </summary>
        private int StartTimer()
        {
            m_bTimerRunning = true;
            return 0;
        }

        /// <summary>
        /// Only closes the gate, so ticks keep arriving but TimerProcess returns at once.
        /// </summary>
        private int StopTimer()
        {
            m_bTimerRunning = false;
            return 0;
        }

        /// <summary>
        /// Runs every second on a thread-pool thread: checks the idle limit, starts a SearchTask
        /// when none runs and the device is registered, pushes list changes to the adapter, and
        /// gives response feedback. sProcessingStep records how far a tick got for the error text.
        /// </summary>
        private void TimerProcess(object state)
        {
            string sProcessingStep = "a";

            /// If we are in the middle of processing then exit out.
            if (m_bTimerProcessing) return;

            /// If the timer is stopped then don't process
            if (!m_bTimerRunning) return;

            /// Set timer processing.
            m_bTimerProcessing = true;

            try
            {
                sProcessingStep = "b";

                if (m_iAutoLogoffMinutes > 0)
                {
                    // Idle example with 10 minutes: at 12:15 the cutoff is 12:05, so a last
                    // activity at 12:04 finishes the activity and one at 12:06 does not.
                    if (DateTime.Now.AddMinutes((m_iAutoLogoffMinutes * -1)) > m_dLastActivity)
                    {
                        Finish();
                    }
                }

                // A new SearchTask starts only while m_oSearchTask is null; the task clears it in
                // OnPostExecute or OnCancelled, so searches never overlap and the next one can
                // start on the tick after one ends.
                if (m_oSearchTask == null && IsDeviceRegistered())
                {
                    m_oSearchTask = new SearchTask(this);
                    m_oSearchTask.Execute();
                }

                sProcessingStep = "d";

                // Adapter calls are posted to the UI thread because views may only be touched
                // there. The flag is cleared as soon as both calls are posted, before they run, so
                // a change made in between is picked up by the same posted update.
                if (m_bListChanged)
                {
                    sProcessingStep = "d1";
                    RunOnUiThread(() => m_oAdapter.updateData(m_oTransactions));
                    sProcessingStep = "d2";
                    RunOnUiThread(() => m_oAdapter.NotifyDataSetChanged());
                    sProcessingStep = "d3";
                    m_bListChanged = false;
                }

                sProcessingStep = "f";

                if (m_bNewResponse)
                {
                    // The flag is cleared before the feedback so one reply produces one vibration
                    // or beep, a 500 ms vibration when that option is on.
                    m_bNewResponse = false;
                    if (m_oAppPreferences.getResponseVibrate())
                        Common.doVibrate(this, 500);
                    if (m_oAppPreferences.getResponseBeep())
                        Common.doNotificationSound(this);
                }
            }
            catch (Exception oException)
            {
                // The error text names the class, method and step letter, for example "Error
                // (MainActivity.TimerProcess.d2): ...".
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "." + sProcessingStep + "): " + oException.Message;
                Common.setText(this, m_txtStatusMessage, m_sLastError);
                // The processing flag is cleared on the error path too; otherwise every later tick
                // would return at the first check.
                m_bTimerProcessing = false;
                return;
            }

            // Clear timer processing.
            m_bTimerProcessing = false;
        }

        /// <summary>
        /// Export lets the layout's onClick attribute reach this handler by its Java name, so the
        /// name must match the layout.
        /// </summary>
        [Export("btnCaptureOne_Click")]
        public void btnCaptureOne_Click(View view)
        {
            string sProcessingStep = "a";
            int iFinish = 0;

            try
            {
                m_dLastActivity = DateTime.Now;

                // Clear status message.
                Common.setText(this, m_txtStatusMessage, "");

                // Force garbage collection.
                Common.doGC();

                // With the settings set to Match the user enters the match field first and the
                // capture follows from ACTIVITYMATCHDATA; otherwise capture starts with the
                // association step.
                if (Common.ParseSettingsSearchMatch(m_oAppPreferences.getSettings()).Equals("Match"))
                {
                    iFinish = doCaptureMatchData();
                    if (iFinish != 0)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                }
                else
                {
                    iFinish = doCaptureAssociation();
                    if (iFinish != 0)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                }
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "." + sProcessingStep + "): " + oException.Message;
                Common.setText(this, m_txtStatusMessage, m_sLastError);
            }
        }

        /// <summary>
        /// Rebuilds the column header row: a light gray 4-pixel separator at each edge and between
        /// columns, Status always, Name unless hidden and Date when shown, then shows the list.
        /// Returns 0, or 1 with m_sLastError set.
        /// </summary>
        private int doScreenSetup()
        {
            try
            {
                // Width 0 with weight 1 makes the columns share the width equally: with all three
                // shown, each gets a third of what the four separators leave.
                int iColumnWidth = 0;
                int iSeparatorWidth = 4;

                // Clearing first lets the method run again after registration or a password change
                // without doubling the headers.
                m_oLayoutColHeaders.RemoveAllViews();

                /// Separator
                View oViewSeparatorStart = new View(this);
                LinearLayout.LayoutParams oLayoutParamsSeparatorStart = new LinearLayout.LayoutParams(iSeparatorWidth, LinearLayout.LayoutParams.MatchParent);
                oViewSeparatorStart.LayoutParameters = oLayoutParamsSeparatorStart;
                oViewSeparatorStart.SetBackgroundColor(Color.LightGray);
                m_oLayoutColHeaders.AddView(oViewSeparatorStart);

                // Add column 1.
                TextView oViewHeader = new TextView(this);
                LinearLayout.LayoutParams oLayoutParamsCol1 = new LinearLayout.LayoutParams(iColumnWidth, LinearLayout.LayoutParams.WrapContent);
                oLayoutParamsCol1.Weight = 1;
                oViewHeader.LayoutParameters = oLayoutParamsCol1;
                m_oLayoutColHeaders.AddView(oViewHeader);
                Common.setText(this, oViewHeader, "Status");

                /// Separator
                if (!m_bHideNameColumn)
                {
                    View oViewSeparator1 = new View(this);
                    LinearLayout.LayoutParams oLayoutParamsSeparator1 = new LinearLayout.LayoutParams(iSeparatorWidth, LinearLayout.LayoutParams.MatchParent);
                    oViewSeparator1.LayoutParameters = oLayoutParamsSeparator1;
                    oViewSeparator1.SetBackgroundColor(Color.LightGray);
                    m_oLayoutColHeaders.AddView(oViewSeparator1);

                    m_colName = new TextView(this);
                    LinearLayout.LayoutParams oLayoutParamCol3 = new LinearLayout.LayoutParams(iColumnWidth, LinearLayout.LayoutParams.WrapContent);
                    oLayoutParamCol3.Weight = 1;
                    m_colName.LayoutParameters = oLayoutParamCol3;
                    m_oLayoutColHeaders.AddView(m_colName);
                    Common.setText(this, m_colName, "Name");
                }

                /// Separator
                if (m_bShowDateColumn)
                {
                    View oViewSeparator3 = new View(this);
                    LinearLayout.LayoutParams oLayoutParamsSeparator3 = new LinearLayout.LayoutParams(iSeparatorWidth, LinearLayout.LayoutParams.MatchParent);
                    oViewSeparator3.LayoutParameters = oLayoutParamsSeparator3;
                    oViewSeparator3.SetBackgroundColor(Color.LightGray);
                    m_oLayoutColHeaders.AddView(oViewSeparator3);

                    m_colDate = new TextView(this);
                    LinearLayout.LayoutParams oLayoutParamCol4 = new LinearLayout.LayoutParams(iColumnWidth, LinearLayout.LayoutParams.WrapContent);
                    oLayoutParamCol4.Weight = 1;
                    m_colDate.LayoutParameters = oLayoutParamCol4;
                    m_oLayoutColHeaders.AddView(m_colDate);
                    Common.setText(this, m_colDate, "Date");
                }

                /// Separator
                View oViewSeparatorEnd = new View(this);
                LinearLayout.LayoutParams olayoutParamsSeparatorEnd = new LinearLayout.LayoutParams(iSeparatorWidth, LinearLayout.LayoutParams.MatchParent);
                oViewSeparatorEnd.LayoutParameters = olayoutParamsSeparatorEnd;
                oViewSeparatorEnd.SetBackgroundColor(Color.LightGray);
                m_oLayoutColHeaders.AddView(oViewSeparatorEnd);

                /// Show the transaction list, now that it is populated.
                Common.setVisible(this, m_lvTransactions, true);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Only launches LoginActivity with the URL, machine details and device id; the answer is
        /// handled under ACTIVITYLOGIN. Returns 0 once launched, or 1 with m_sLastError set if the
        /// launch threw.
        /// </summary>
        private int doLogin()
        {
            int iResult = 0;

            try
            {
                Common.logMsg("MainActivity.doLogin");
                Intent intentLogin = new Intent(this, typeof(LoginActivity));
                intentLogin.PutExtra("URL", m_sURL);
                intentLogin.PutExtra("Machine", m_oAppPreferences.getMachine());
                intentLogin.PutExtra("MachineType", m_oAppPreferences.getMachineType());
                intentLogin.PutExtra("DeviceId", m_oAppPreferences.getDeviceId());
                intentLogin.PutExtra("DeviceType", m_oAppPreferences.getDeviceType());
                intentLogin.PutExtra("RememberLastUsername", m_bRememberLastUsername);
                StartActivityForResult(intentLogin, ACTIVITYLOGIN);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return iResult;
        }
        /// <summary>
        /// Opens the match-data screen; ACTIVITYMATCHDATA stores its field and value and then calls
        /// doCaptureAssociation.
        /// </summary>
        private int doCaptureMatchData()
        {
            int iResult = 0;

            try
            {
                Intent intentMatchData = new Intent(this, typeof(MatchDataActivity));
                StartActivityForResult(intentMatchData, ACTIVITYMATCHDATA);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return iResult;
        }
        /// <summary>
        /// With association on, the transaction is built later from AssociationActivity's result.
        /// With it off, the transaction is built here with empty moniker and description and the
        /// capture starts at once; if the capture cannot be launched, the new transaction is
        /// disposed and 1 is returned.
        /// </summary>
        private int doCaptureAssociation()
        {
            int iFinish = 0;

            try
            {
                if (m_oAppPreferences.getCaptureAssociation())
                {
                    Intent intent = new Intent(this, typeof(AssociationActivity));
                    intent.PutExtra("CaptureAssociationPhoto", m_oAppPreferences.getCaptureAssociationPhoto());
                    StartActivityForResult(intent, ACTIVITYASSOCIATION);
                }
                else
                {
                    /// Create new transaction from description.
                    m_oTransactionNew = new Transaction();
                    // A random UUID key; every image file of this transaction is later named after
                    // it.
                    m_oTransactionNew.setKey(Java.Util.UUID.RandomUUID().ToString());
                    m_oTransactionNew.setDTCaptured(System.DateTime.Now); // Evolution epoc
                    m_oTransactionNew.setMoniker("");
                    m_oTransactionNew.setDescription("");
                    m_oTransactionNew.setSent(false);
                    m_oTransactionNew.setError(false);
                    m_oTransactionNew.setNumResultTypes(m_iNumResultTypes);
                    m_oTransactionNew.setResponseComplete(false);
                    m_oTransactionNew.setRFP(m_oAppPreferences.getRFP());

                    // Match mode is read from settings at capture time and stored on the
                    // transaction, so later changes to the settings do not alter how this
                    // transaction is sent.
                    m_oTransactionNew.setMatch(Common.ParseSettingsSearchMatch(m_oAppPreferences.getSettings()).Equals("Match"));
                    if (m_oTransactionNew.getMatch())
                    {
                        m_oTransactionNew.setMatchKey(m_sMatchKey);
                        m_oTransactionNew.setMatchValue(m_sMatchValue);
                    }

                    // The two-finger setting picks a single capture of both prints or a first
                    // print followed by a second.
                    if (m_bTwoFinger)
                    {
                        iFinish = doCaptureFPs();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            return 1;
                        }
                    }
                    else
                    {
                        iFinish = doCaptureFP1();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            return 1;
                        }
                    }

                }
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Starts the camera to photograph the subject. The camera writes into the file at
        /// m_sCacheName through a content URI, and the photo is processed under
        /// ACTIVITYASSOCIATIONPHOTO.
        /// </summary>
        private int doCaptureAssociationPhoto()
        {
            try
            {
                m_sCacheName = System.IO.Path.Combine(this.CacheDir.AbsolutePath, System.IO.Path.GetTempFileName());
                Java.IO.File oCacheFile = new Java.IO.File(m_sCacheName);
                // The URI authority is the package name plus ".fileprovider", which has to match a
                // provider declared for the app or GetUriForFile throws.
                Android.Net.Uri u = FileProvider.GetUriForFile(this, this.PackageName + ".fileprovider", oCacheFile);
                Intent intent = new Intent(MediaStore.ActionImageCapture);
                intent.PutExtra(MediaStore.ExtraOutput, u);
                StartActivityForResult(intent, ACTIVITYASSOCIATIONPHOTO);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Asks the scanner for both prints in one session, passing both scratch path pairs and
        /// TwoFinger; the result comes back as ACTIVITYCAPTUREFPS with only the first finger
        /// number.
        /// </summary>
        private int doCaptureFPs()
        {
            try
            {
                Intent oIntent = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntent.PutExtra("AllowedFingers", m_sAllowedFingers);
                oIntent.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                oIntent.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                oIntent.PutExtra("FPFileNameWSQ2", m_sFP2FileNameWSQ);
                oIntent.PutExtra("FPFileNameBMP2", m_sFP2FileNameBMP);
                oIntent.PutExtra("TwoFinger", m_bTwoFinger);
                oIntent.PutExtra("Finger", m_iFinger1.ToString());
                StartActivityForResult(oIntent, ACTIVITYCAPTUREFPS);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// First print of a one-print or two-step capture; the result comes back as
        /// ACTIVITYCAPTUREFP1.
        /// </summary>
        private int doCaptureFP1()
        {
            try
            {
                Intent oIntent = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntent.PutExtra("AllowedFingers", m_sAllowedFingers);
                oIntent.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                oIntent.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                oIntent.PutExtra("Finger", m_iFinger1.ToString());
                StartActivityForResult(oIntent, ACTIVITYCAPTUREFP1);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Second print of a two-step capture, into the fp2 scratch files; the result comes back as
        /// ACTIVITYCAPTUREFP2.
        /// </summary>
        private int doCaptureFP2()
        {
            try
            {
                Intent oIntent = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntent.PutExtra("AllowedFingers", m_sAllowedFingers);
                oIntent.PutExtra("FPFileNameWSQ", m_sFP2FileNameWSQ);
                oIntent.PutExtra("FPFileNameBMP", m_sFP2FileNameBMP);
                oIntent.PutExtra("Finger", m_iFinger2.ToString());
                StartActivityForResult(oIntent, ACTIVITYCAPTUREFP2);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Verification capture of the user's own finger. The preferred logon finger is proposed,
        /// only enrolled fingers are allowed, and the scanner screen may offer question login when
        /// questions are enrolled. The print lands in the fp1 scratch files.
        /// </summary>
        private int doCaptureUserFP()
        {
            int iFinger = 0;

            try
            {
                iFinger = Common.getFingerNumberByLabelTwoCharacter(m_oAppPreferences.getLogonFinger());
                
                Intent oIntent = new Intent(this, typeof(ScannerCaptureIBActivity));
                oIntent.PutExtra("URL", m_sURL);
                oIntent.PutExtra("AllowedFingers", m_sUserEnrolledFingers);
                oIntent.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                oIntent.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                oIntent.PutExtra("Finger", iFinger.ToString());
                oIntent.PutExtra("AllowQuestionLoginInstead", m_bUserQuestionsEnrolled);
                // The failed wording is used once and the flag cleared, so a later fresh prompt
                // shows the normal instructions.
                if (m_bUserVerifyFailed)
                {
                    m_bUserVerifyFailed = false;
                    oIntent.PutExtra("Instructions", "VERIFY FAILED: Capture user finger to login");
                }
                else
                {
                    oIntent.PutExtra("Instructions", "VERIFY: Capture user finger to login");
                }
                StartActivityForResult(oIntent, ACTIVITYCAPTUREFPUSER);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (doCaptureUserFP): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Asks the current security question; the answer comes back as
        /// ACTIVITYCAPTUREQUESTIONUSER.
        /// </summary>
        private int doCaptureUserQuestion()
        {
            try
            {
                Intent oIntent = new Intent(this, typeof(UserQuestionCaptureActivity));
                oIntent.PutExtra("URL", m_sURL);
                oIntent.PutExtra("Username", m_sUsername);
                oIntent.PutExtra("Question", m_sQuestion);
                if (m_bUserVerifyFailed)
                {
                    m_bUserVerifyFailed = false;
                    oIntent.PutExtra("Instructions", "VERIFY FAILED: Answer question to login");
                }
                else
                {
                    oIntent.PutExtra("Instructions", "VERIFY: Answer question to login");
                }
                StartActivityForResult(oIntent, ACTIVITYCAPTUREQUESTIONUSER);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (doCaptureUserQuestion): " + oException.Message;
                return 1;
            }

            return 0;
        }

        private int doDisplayRecord(Transaction oTransaction)
        {
            try
            {
                Intent oIntent = new Intent(this, typeof(DisplayRecordActivity));
                oIntent.PutExtra("Username", m_sUsername);
                // The record screen gets a JSON copy of the transaction and the username.
                oIntent.PutExtra("Transaction", JsonConvert.SerializeObject(oTransaction));
                StartActivityForResult(oIntent, ACTIVITYDISPLAYRECORD);
            }
            catch (Exception oException)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// TransactionInsert 
        ///     Performs insert into existing transaction list and underlying database. 
        /// </summary>
        /// <param name="oTransaction">Transaction to insert.</param>
        /// <returns>0 for success; otherwise an error code.</returns>
        private int TransactionInsert(Transaction oTransaction)
        {
            int iFinish = 0;
            if (oTransaction == null)
            {
                m_sLastError = "oTransaction object is null (TransactionInsert).";
                return 1;
            }

            // Inserting at index 0 keeps the list newest first, which is what count-based
            // retention depends on when it removes from the end.
            m_oTransactions.Insert(0, oTransaction);
            m_bListChanged = true;

            // The in-memory list is updated before the database, so a failed insert takes the
            // item out of the list again (the caller disposes it).
            iFinish = m_oDataSrc.Insert(oTransaction);
            if (iFinish != 0)
            {
                m_oTransactions.Remove(oTransaction);
                m_sLastError = "Error inserting transaction: " + m_oDataSrc.getLastError();
                return iFinish;
            }

            // Retention runs after each insert; with "10 Transactions", the 11th insert deletes
            // the oldest entry from the database and the list.
            iFinish = applyTransactionRetention();
            if (iFinish != 0)
                return iFinish;

            return 0;
        }

        /// <summary>
        /// TransactionUpdate
        ///     Performs a transaction update to existing list and underlying database.
        /// </summary>
        /// <param name="oTransaction">Transaction to update.</param>
        /// <returns>0 for success; otherwise an error code.</returns>
        private int TransactionUpdate(Transaction oTransaction)
        {
            int iFinish = 0;
            if (oTransaction == null)
            {
                m_sLastError = "oTransaction object is null (TranasctionUpdate).";
                return 1;
            }

            // The entry is already in the list, so only the redraw flag is set; it is set before
            // the database write, so the row redraws even if the write fails.
            m_bListChanged = true;

            iFinish = m_oDataSrc.Update(oTransaction);
            if (iFinish != 0)
            {
                m_sLastError = "Error updating transaction: " + m_oDataSrc.getLastError();
                return iFinish;
            }

            return 0;
        }

        /// <summary>
        /// Trims the list and database by the retention text. "24 Hours" keeps captures younger
        /// than 24 hours; "5 Transactions" keeps the 5 newest. A negative number falls back to 12
        /// hours or 10 transactions; zero hours, an unreadable number with Hours, or text with
        /// neither word uses the count rule with 10; "0 Transactions" empties the list.
        /// </summary>
        private int applyTransactionRetention()
        {
            string sRetention;
            Transaction oTransaction;
            int iRetentionTransactions = 10; /// default to retain 10
            int iRetentionHours = -1;
            bool bRemoved = false;
            int iPos;

            sRetention = m_oAppPreferences.getRetention();
            if (sRetention.Contains("Hours"))
            {
                sRetention = sRetention.Replace("Hours", "").Trim();
                int.TryParse(sRetention, out iRetentionHours);
                if (iRetentionHours < 0)
                    iRetentionHours = 12;
            }
            else if (sRetention.Contains("Transactions"))
            {
                sRetention = sRetention.Replace("Transactions", "").Trim();
                int.TryParse(sRetention, out iRetentionTransactions);
                if (iRetentionTransactions < 0)
                    iRetentionTransactions = 10;
            }

            /// Hours based retention.
            if (iRetentionHours > 0)
            {
                TimeSpan oTS;

                // The index moves on only when nothing was removed, because RemoveAt slides the
                // next entry into the current slot. With 12 hours, an entry captured 13 hours ago
                // is deleted and the one after it is tested at the same index.
                iPos = 0;
                while (iPos < m_oTransactions.Count)
                {
                    oTransaction = m_oTransactions[iPos];
                    oTS = System.DateTime.Now.Subtract(oTransaction.getDTCaptured()); /// Evolution epoc
                    if (oTS.TotalHours >= iRetentionHours)
                    {
                        // Remove from database.
                        m_oDataSrc.Delete(oTransaction);

                        // Remove from list.
                        m_oTransactions.RemoveAt(iPos);

                        bRemoved = true;
                    }
                    else
                    {
                        iPos++;
                    }
                }
            }
            else
            {
                /// Transaction count based retention.
                while (m_oTransactions.Count > iRetentionTransactions)
                {
                    /// remove from db
                    m_oDataSrc.Delete(m_oTransactions[m_oTransactions.Count - 1]);

                    /// remove from list
                    m_oTransactions.RemoveAt(m_oTransactions.Count - 1);

                    bRemoved = true;
                }
            }

            // The count branch removes from the end, the oldest captures since inserts go to index
            // 0; for example 13 entries with a limit of 10 lose the last 3. The result is OR-ed
            // into the flag so an earlier pending change is not lost.
            m_bListChanged = bRemoved || m_bListChanged;

            return 0;
        }

        /// <summary>
        /// Registration means only that a device identifier is present, whether loaded from
        /// preferences or received from a registration result.
        /// </summary>
        private bool IsDeviceRegistered()
        {
            if (string.IsNullOrEmpty(m_sDeviceIdentifier))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Single continuation point for every child activity: each case reads the result for its
        /// request code and launches the next step, finishes, or stops. Cases that return skip
        /// base.OnActivityResult; cases that break reach it. Any result counts as activity for the
        /// idle limit.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            Common.logMsg("OnActivityResult: " + requestCode.ToString());
            
            // Clear status message.
            Common.setText(this, m_txtStatusMessage, "");

            m_dLastActivity = DateTime.Now;

            switch (requestCode)
            {
                // A test transaction is built from two bundled images named by the test screen,
                // instead of a scanner capture, and inserted directly.
                case ACTIVITYTESTTRANSACTION:
                    if (resultCode == Result.Canceled)
                        return;

                    int iFinish = 0;
                    m_oTransactionNew = new Transaction();
                    m_oTransactionNew.setKey(Java.Util.UUID.RandomUUID().ToString());
                    m_oTransactionNew.setDTCaptured(DateTime.Now); // Evolution epoc
                    m_oTransactionNew.setMoniker("");
                    m_oTransactionNew.setDescription("");
                    m_oTransactionNew.setSent(false);
                    m_oTransactionNew.setError(false);
                    m_oTransactionNew.setNumResultTypes(m_iNumResultTypes);
                    m_oTransactionNew.setResponseComplete(false);
                    m_oTransactionNew.setRFP(m_oAppPreferences.getRFP());
                    // Match is forced off so both prints are attached and sent.
                    m_oTransactionNew.setMatch(false);

                    string sFile1, sFile2;
                    int iFinger1, iFinger2;

                    try
                    {
                        sFile1 = data.GetStringExtra("FileName1");
                        sFile2 = data.GetStringExtra("FileName2");
                        iFinger1 = data.GetIntExtra("Finger1", 0);
                        iFinger2 = data.GetIntExtra("Finger2", 0);

                        byte[] bWSQBytes = null;
                        byte[] bBitmapBytes = null;

                        // The scratch files are deleted first so an old capture cannot be renamed
                        // into this transaction.
                        Java.IO.File oFile;
                        oFile = new Java.IO.File(m_sFP1FileNameBMP);
                        if (oFile.Exists())
                            oFile.Delete();
                        oFile = new Java.IO.File(m_sFP1FileNameWSQ);
                        if (oFile.Exists())
                            oFile.Delete();
                        oFile = new Java.IO.File(m_sFP2FileNameBMP);
                        if (oFile.Exists())
                            oFile.Delete();
                        oFile = new Java.IO.File(m_sFP2FileNameWSQ);
                        if (oFile.Exists())
                            oFile.Delete();

                        try
                        {
                            // Each image is read from the app assets, written as the BMP scratch
                            // file, decoded to a bitmap and compressed to WSQ with the 2.0 setting
                            // used for every conversion here, then written as the WSQ scratch
                            // file.
                            iFinish = Common.readAsset(this, sFile1, ref bBitmapBytes, ref m_sLastError);
                            if (iFinish != 0)
                            {
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                // A failed read ends the case with an alert; the transaction is
                                // not inserted.
                                break;
                            }

                            Common.writeFile(m_sFP1FileNameBMP, bBitmapBytes, ref m_sLastError);

                            BitmapFactory.Options oOptions = new BitmapFactory.Options();
                            Android.Graphics.Bitmap oBitmap = BitmapFactory.DecodeByteArray(bBitmapBytes, 0, bBitmapBytes.Length, oOptions);
                            bWSQBytes = Com.Integratedbiometrics.NbisUtilities.WsqUtilities.Compress(oBitmap, 2.0f);
                            Common.writeFile(m_sFP1FileNameWSQ, bWSQBytes, ref m_sLastError);

                            oBitmap.Dispose();
                            oBitmap = null;

                            bWSQBytes = null;

                            iFinish = Common.readAsset(this, sFile2, ref bBitmapBytes, ref m_sLastError);
                            if (iFinish != 0)
                            {
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                break;
                            }

                            Common.writeFile(m_sFP2FileNameBMP, bBitmapBytes, ref m_sLastError);

                            oOptions = new BitmapFactory.Options();
                            oBitmap = BitmapFactory.DecodeByteArray(bBitmapBytes, 0, bBitmapBytes.Length, oOptions);
                            bWSQBytes = Com.Integratedbiometrics.NbisUtilities.WsqUtilities.Compress(oBitmap, 2.0f);
                            Common.writeFile(m_sFP2FileNameWSQ, bWSQBytes, ref m_sLastError);
                            oBitmap.Dispose();
                            oBitmap = null;

                            bWSQBytes = null;
                        }
                        catch (Exception oException)
                        {
                            m_sLastError = "Error (TestTransaction): " + oException.Message;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            break;
                        }
                        
                        /// Build a new filename
                        string sImageFileNameFP1BMP = "";
                        // Key-based names keep transactions apart: key "abc" gives abc_fp1.BMP and
                        // abc_fp1.WSQ in the files directory.
                        string sImageFileNameFP1WSQ = "";
                        sImageFileNameFP1BMP = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.BMP").AbsolutePath;
                        sImageFileNameFP1WSQ = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.WSQ").AbsolutePath;

                        /// Rename the file
                        Java.IO.File fileSrc = new Java.IO.File(m_sFP1FileNameBMP);
                        Java.IO.File fileDst = new Java.IO.File(sImageFileNameFP1BMP);
                        // Renaming moves each scratch file under its key-based name, freeing the
                        // scratch path for the next capture.
                        fileSrc.RenameTo(fileDst);
                        fileSrc = new Java.IO.File(m_sFP1FileNameWSQ);
                        fileDst = new Java.IO.File(sImageFileNameFP1WSQ);
                        fileSrc.RenameTo(fileDst);

                        m_oTransactionNew.setFinger1(iFinger1);
                        m_oTransactionNew.setFinger1FileNameBMP(sImageFileNameFP1BMP);
                        m_oTransactionNew.setFinger1FileNameWSQ(sImageFileNameFP1WSQ);

                        /// Build a new filename
                        string sImageFileNameFP2BMP = "";
                        string sImageFileNameFP2WSQ = "";
                        sImageFileNameFP2BMP = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp2.BMP").AbsolutePath;
                        sImageFileNameFP2WSQ = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp2.WSQ").AbsolutePath;

                        /// Rename the file
                        fileSrc = new Java.IO.File(m_sFP2FileNameBMP);
                        fileDst = new Java.IO.File(sImageFileNameFP2BMP);
                        fileSrc.RenameTo(fileDst);
                        fileSrc = new Java.IO.File(m_sFP2FileNameWSQ);
                        fileDst = new Java.IO.File(sImageFileNameFP2WSQ);
                        fileSrc.RenameTo(fileDst);

                        m_oTransactionNew.setFinger2(iFinger2);
                        m_oTransactionNew.setFinger2FileNameBMP(sImageFileNameFP2BMP);
                        m_oTransactionNew.setFinger2FileNameWSQ(sImageFileNameFP2WSQ);

                        // A failed insert disposes the new transaction and shows the error.
                        iFinish = TransactionInsert(m_oTransactionNew);
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            break;
                        }

                    }
                    catch (Exception oException)
                    {
                        m_sLastError = "Error: " + oException.Message;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        break;
                    }

                    break;

                case ACTIVITYDEVICESETTINGS:
                    if (resultCode == Result.Canceled)
                        break;
                    break;
                #region ACTIVITYUPDATE
                // After the update prompt: an applied update asks for a restart and stops here; a
                // required update not applied closes the activity; otherwise init continues with
                // InitTask.
                case ACTIVITYMUUPDATE:
                    bool bUpdated = false;
                    if (resultCode == Result.Canceled)
                    {
                        bUpdated = false;
                    }
                    else
                    {
                        // A cancelled prompt counts as not updated.
                        bUpdated = data.GetBooleanExtra("Updated", false);
                    }
                    if (bUpdated)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Application was updated; please restart.");
                        break;
                    }
                    /// Mandatory app update not applied.
                    if (m_bMUUpdateRequired)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "The application update is mandatory to continue using this app.");
                        Finish();
                        return;
                    }

                    m_oInitTask = new InitTask(this);
                    m_oInitTask.Execute();
                    break;
                #endregion ACTIVITYUPDATE
                // CheckURL result. With no saved URL or no registration this is first setup and
                // continues to the serial check and login; otherwise it is a URL change that wipes
                // local data.
                case ACTIVITYCHECKURL:
                    if (resultCode == Result.Canceled)
                        return;
                    string sCheckURLURL = data.GetStringExtra("URL");

                    Common.logMsg("CheckURL return: " + sCheckURLURL);

                    if (string.IsNullOrEmpty(m_oAppPreferences.getURL()) || !IsDeviceRegistered())
                    {
                        /// Allow exit if this is the initial setting of the url.
                        m_sURL = sCheckURLURL;
                        // During first setup an empty URL closes the app, since there is nothing
                        // to log in to.
                        if (string.IsNullOrEmpty(sCheckURLURL))
                        {
                            Common.makeToast(this, "URL cannot be empty.", ToastLength.Short);
                            Finish();
                            return;
                        }

                        // Without a stored serial the scanner screen is opened only to read it;
                        // ACTIVITYCAPTUREFPSN stores it and then starts login.
                        if (string.IsNullOrEmpty(m_sDeviceSerialNumber))
                        {
                            Common.logMsg("CheckURL connect to scanner to get serial number");
                            Common.makeToast(this, "Connecting to scanner to acquire serial number...", ToastLength.Short);
                            Intent intent = new Intent(this, typeof(ScannerCaptureIBActivity));
                            intent.PutExtra("GetSerialNumber", true);
                            intent.PutExtra("AllowedFingers", "RI,LI");
                            intent.PutExtra("FPFileNameWSQ", m_sFP1FileNameWSQ);
                            intent.PutExtra("FPFileNameBMP", m_sFP1FileNameBMP);
                            intent.PutExtra("Finger", (2).ToString());
                            StartActivityForResult(intent, ACTIVITYCAPTUREFPSN);
                        }
                        else
                        {
                            Common.logMsg("CheckURL go to doLogin");
                            iFinish = doLogin();
                            if (iFinish != 0)
                            {
                                Common.setText(this, m_txtStatusMessage, m_sLastError);
                                return;
                            }
                        }
                        break;
                    }

                    // In the change path an empty URL only warns and keeps the current URL.
                    if (string.IsNullOrEmpty(sCheckURLURL))
                    {
                        Common.makeToast(this, "URL cannot be empty.", ToastLength.Short);
                        return;
                    }

                    // The same URL as now changes nothing.
                    if (m_sURL.Equals(sCheckURLURL))
                        return;

                    // A new URL resets the registration-checked flag and is saved; the local
                    // transactions are then erased, since they belong to the previous server.
                    m_oAppPreferences.putRegistrationChecked(false);
                    m_oAppPreferences.putURL(sCheckURLURL);

                    /// erase local transactions
                    if (m_oDataSrc == null)
                    {
                        // If init never ran, the database is opened here just to truncate it.
                        m_oDataSrc = new TransactionDataSrc(this);
                        m_oDataSrc.Open();
                    }
                    m_oDataSrc.Truncate();
                    m_oTransactions.Clear();
                    m_bListChanged = true;

                    // The adapter exists only after a successful init, hence the null-conditional
                    // calls.
                    m_oAdapter?.updateData(m_oTransactions);
                    m_oAdapter?.NotifyDataSetChanged();

                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "URL was changed." + System.Environment.NewLine + System.Environment.NewLine + "Close the app and login again for the URL change to take effect.");

                    // Capture stays disabled until the app is restarted and the user logs in
                    // against the new URL.
                    Common.setEnabled(this, m_btnCaptureOne, false);
                    break;

                case ACTIVITYCHECKSORWAURL:
                    if (resultCode == Result.Canceled)
                        return;
                    string sCheckSORWAURL = data.GetStringExtra("URL");

                    Common.logMsg("CheckSORWAURL return: " + sCheckSORWAURL);

                    // An empty result leaves the stored second URL as it was; a different one
                    // replaces it and is confirmed with a toast.
                    if (!string.IsNullOrEmpty(sCheckSORWAURL))
                    {
                        if (!m_oAppPreferences.getSexOffenderURL().Equals(sCheckSORWAURL))
                        {
                            m_oAppPreferences.putSexOffenderURL(sCheckSORWAURL);
                            Common.makeToast(this, "Sex Offender Reg WebApp link changed.", ToastLength.Short);
                        }
                    }
                    break;
                #region ACTIVITYCAPTUREFPSN
                case ACTIVITYCAPTUREFPSN:
                    // The scanner screen may leave large bitmaps behind, so a collection is forced
                    // on return.
                    Common.doGC();
                    if (resultCode == Result.Canceled)
                    {
                        return;
                    }
                    // The serial is stored as the device id and login starts; InitTask later
                    // compares this value with the preference.
                    m_sDeviceSerialNumber = data.GetStringExtra("DeviceId");
                    m_oAppPreferences.putDeviceId(m_sDeviceSerialNumber);

                    Common.logMsg("CaptureFPSN go to doLogin");
                    iFinish = doLogin();
                    if (iFinish != 0)
                    {
                        Common.setText(this, m_txtStatusMessage, m_sLastError);
                        return;
                    }

                    break;
                #endregion
                case ACTIVITYRETENTION:
                    if (resultCode == Result.Canceled)
                        return;
                    // An empty result falls back to "10 Transactions"; the new rule is saved and
                    // applied at once.
                    string sRetention = data.GetStringExtra("Retention");
                    if (string.IsNullOrEmpty(sRetention))
                        sRetention = "10 Transactions";
                    m_oAppPreferences.putRetention(sRetention);

                    iFinish = applyTransactionRetention();
                    if (iFinish != 0)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                    break;
                #region ACTIVITYREVIEW
                case ACTIVITYREVIEW:
                    if (resultCode == Result.Canceled)
                        return;
                    try
                    {
                        // Only the four review fields are taken from the returned JSON copy and
                        // written into the list entry, which is then marked so
                        // PollForReviewsToSend submits it on a later SearchTask run.
                        Transaction oTransaction = JsonConvert.DeserializeObject<Transaction>(data.GetStringExtra("Transaction"));

                        m_oTransactionReview.setReviewDescription(oTransaction.getReviewDescription());
                        m_oTransactionReview.setReviewCaseNumber(oTransaction.getReviewCaseNumber());
                        m_oTransactionReview.setReviewReferenceNumber(oTransaction.getReviewReferenceNumber());
                        m_oTransactionReview.setReviewComment(oTransaction.getReviewComment());

                        m_oTransactionReview.setSendReviewToServer(true);
                        iFinish = TransactionUpdate(m_oTransactionReview);
                        if (iFinish != 0)
                        {
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            break;
                        }
                    }
                    catch (Exception oException)
                    {
                        m_sLastError = "Error: " + oException.Message;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        break;
                    }
                    break;
                #endregion ACTIVITYREVIEW
                #region ACTIVITYLOGIN
                // Login result. A cancel closes the app; otherwise the user's identity,
                // verification options and question data are stored in fields for the steps that
                // follow.
                case ACTIVITYLOGIN:
                    if (resultCode == Result.Canceled)
                    {
                        Finish();
                        return;
                    }

                    m_sUsername = data.GetStringExtra("Username");
                    m_sU_ID = data.GetStringExtra("U_ID");
                    m_bAllowPasswordChange = data.GetBooleanExtra("AllowPasswordChange", false);
                    // Missing extras fall back to the defaults given here, so a Login result
                    // without RequireUserFinger still requires a second check.
                    m_bRequireUserFinger = data.GetBooleanExtra("RequireUserFinger", true);
                    m_sUserEnrolledFingers = data.GetStringExtra("UserEnrolledFingers");
                    m_bUserQuestionsEnrolled = data.GetBooleanExtra("UserQuestionsEnrolled", false);
                    m_iQuestionNumbers = data.GetIntArrayExtra("QuestionNumbers");
                    m_sQuestions = data.GetStringArrayExtra("Questions");
                    m_iQuestionTotal = data.GetIntExtra("QuestionTotal", 0);
                    m_sQuestion = data.GetStringExtra("Question");

                    Common.logMsg("Login: " + m_sUsername);
                    Common.logMsg("Login m_sUserEnrolledFingers: " + m_sUserEnrolledFingers);
                    if (string.IsNullOrEmpty(m_sUserEnrolledFingers))
                    {
                        m_iNumUserEnrolledFingers = 0;
                    }
                    else
                    {
                        string[] sUserEnrolledFingers;
                        // Labels become finger numbers through
                        // Common.getFingerNumberByLabelTwoCharacter; for example "RI,LI" gives two
                        // numbers and a count of 2.
                        sUserEnrolledFingers = m_sUserEnrolledFingers.Split(new char[] { ',' });
                        List<int> iTemp = new List<int>();
                        int iUserEnrolledFinger = 0;
                        for (iUserEnrolledFinger = 0; iUserEnrolledFinger < sUserEnrolledFingers.Length; iUserEnrolledFinger++)
                        {
                            Common.logMsg("sUserEnrolledFingers[" + iUserEnrolledFinger.ToString() + "]: " + sUserEnrolledFingers[iUserEnrolledFinger]);
                            iTemp.Add(Common.getFingerNumberByLabelTwoCharacter(sUserEnrolledFingers[iUserEnrolledFinger]));
                        }
                        m_iUserEnrolledFingers = new int[iTemp.Count];
                        m_iUserEnrolledFingers = iTemp.ToArray();
                        m_iNumUserEnrolledFingers = iTemp.Count;
                    }
                    Common.logMsg("Login m_iNumUserEnrolledFingers: " + m_iNumUserEnrolledFingers);
                    Common.logMsg("Login m_iQuestionTotal: " + m_iQuestionTotal.ToString());
                    Common.logMsg("Login m_bUserQuestionsEnrolled: " + m_bUserQuestionsEnrolled.ToString());
                    Common.logMsg("Login m_sQuestion: " + m_sQuestion);
                    // An empty username closes the app instead of continuing without an identity.
                    if (string.IsNullOrEmpty(m_sUsername))
                    {
                        Finish();
                        return;
                    }

                    // This name is refused and cleared, and the flow stops here with the alert.
                    if (m_sUsername.Equals("TRAIN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        m_sUsername = "";
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Training mode currently not supported.");
                        return;
                    }

                    // This name opens the URL check instead of continuing the login.
                    if (m_sUsername.Equals("DWPCHANGEURL", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Intent intentCheckURL = new Intent(this, typeof(CheckURLActivity));
                        intentCheckURL.PutExtra("URL", m_sURL);
                        StartActivityForResult(intentCheckURL, ACTIVITYCHECKURL);
                        return;
                    }

                    // The URL is written to preferences here, after a login against it has
                    // returned, when none is saved yet or it differs.
                    if (string.IsNullOrEmpty(m_oAppPreferences.getURL()) || !m_sURL.Equals(m_oAppPreferences.getURL()))
                    {
                        Common.logMsg("Login: save URL - " + m_sURL);
                        m_oAppPreferences.putURL(m_sURL);
                    }

                    m_bPasswordExpired = data.GetBooleanExtra("PasswordExpired", false);
                    m_bPasswordExpireWarning = data.GetBooleanExtra("PasswordExpireWarning", false);
                    m_bWarning = data.GetBooleanExtra("Warning", false);

                    Common.logMsg("Login: m_bPasswordExpired = " + m_bPasswordExpired.ToString());
                    Common.logMsg("Login: m_bPasswordExpireWarning = " + m_bPasswordExpireWarning.ToString());
                    Common.logMsg("Login: m_bWarning = " + m_bWarning.ToString());

                    // Only the message for the first set flag is kept, in the order expired,
                    // expire warning, general warning.
                    if (m_bPasswordExpired)
                    {
                        m_sPasswordMsg = data.GetStringExtra("PasswordExpiredMsg");
                        Common.logMsg("Login: m_sPasswordMsg = " + m_sPasswordMsg.ToString());
                    }
                    else if (m_bPasswordExpireWarning)
                    {
                        m_sPasswordMsg = data.GetStringExtra("PasswordExpireWarningMsg");
                        Common.logMsg("Login: m_sPasswordMsg = " + m_sPasswordMsg.ToString());
                    }
                    else if (m_bWarning)
                    {
                        m_sPasswordMsg = data.GetStringExtra("WarningMsg");
                        Common.logMsg("Login: m_sPasswordMsg = " + m_sPasswordMsg.ToString());
                    }

                    if (m_bRememberLastUsername)
                    {
                        m_oAppPreferences.putLastUsername(m_sUsername);
                    }

                    // Second-check decision: too few fingers and no questions goes to enrollment;
                    // otherwise enrolled fingers lead to finger verification and, failing that,
                    // enrolled questions lead to question verification. Each path continues in its
                    // own result case or task, and MUTask below runs only when no second check is
                    // required.
                    if (m_bRequireUserFinger)
                    {
                        if (m_iNumUserEnrolledFingers < Constants.m_iNumRequiredUserEnrolledFingers && !m_bUserQuestionsEnrolled)
                        {
                            Common.logMsg("Login: go to enrollinstr");
                            Intent oIntent = new Intent(this, typeof(EnrollInstructionsActivity));
                            oIntent.PutExtra("URL", m_sURL);
                            oIntent.PutExtra("Username", m_sUsername);
                            oIntent.PutExtra("UserAllowedFingers", m_sUserAllowedFingers);
                            oIntent.PutExtra("UserEnrolledFingers", m_sUserEnrolledFingers);
                            // Fingerprint enrollment may be skipped only when security questions
                            // exist, since they can serve as the second check.
                            if (m_iQuestionTotal > 0)
                                oIntent.PutExtra("AllowSkipFPEnrollment", true);
                            else
                                oIntent.PutExtra("AllowSkipFPEnrollment", false);
                            StartActivityForResult(oIntent, ACTIVITYENROLLFPINSTRUCTIONS);
                            return;
                        }
                        else
                        {
                            if (m_iNumUserEnrolledFingers > 0)
                            {
                                iFinish = doCaptureUserFP();
                                if (iFinish != 0)
                                {
                                    Common.setText(this, m_txtStatusMessage, m_sLastError);
                                    return;
                                }
                                break;
                            }
                            else
                            {
                                if (m_bUserQuestionsEnrolled)
                                {
                                    iFinish = doCaptureUserQuestion();
                                    if (iFinish != 0)
                                    {
                                        Common.setText(this, m_txtStatusMessage, m_sLastError);
                                        return;
                                    }
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }

                    Common.logMsg("Login: go to MUTask");
                    m_oMUTask = new MUTask(this);
                    m_oMUTask.Execute();
                    break;
                #endregion ACTIVITYLOGIN
                #region ACTIVITYCAPTUREFPUSER
                // Verification capture result. A cancel or an uncaptured print without a request
                // for question login closes the activity. The extras are strings parsed with
                // bool.Parse and int.Parse, so a missing or malformed value throws.
                case ACTIVITYCAPTUREFPUSER:
                    if (resultCode == Result.Canceled)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    bool bUserFPCaptured = false;
                    bool bQuestionLoginInstead = false;

                    bUserFPCaptured = bool.Parse(data.GetStringExtra("Captured"));
                    m_iUserFinger = int.Parse(data.GetStringExtra("Finger"));
                    bQuestionLoginInstead = bool.Parse(data.GetStringExtra("QuestionLoginInstead"));

                    // A user who chose question login on the scanner screen goes to the question
                    // prompt instead.
                    if (!bUserFPCaptured)
                    {
                        if (bQuestionLoginInstead)
                        {
                            iFinish = doCaptureUserQuestion();
                            if (iFinish != 0)
                                Common.setText(this, m_txtStatusMessage, m_sLastError);
                            return;
                        }
                        else
                        {
                            Intent oIntent2 = new Intent();
                            SetResult(Result.Canceled, oIntent2);
                            Finish();
                            return;
                        }
                        
                    }

                    // The WSQ print is read from the fp1 scratch file before the task starts,
                    // since the task sends these bytes.
                    iFinish = Common.readFile(m_sFP1FileNameWSQ, ref m_oWSQ, ref m_sLastError);
                    if (iFinish != 0)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }

                    // Progress stays visible until the verification task ends.
                    showProgress(true);
                    m_oAuthFingerTask = new UserFingerLoginTask(this);
                    m_oAuthFingerTask.Execute();
                    break;
                #endregion ACTIVITYCAPTUREFPUSER
                #region ACTIVITYCAPTUREQUESTIONUSER
                case ACTIVITYCAPTUREQUESTIONUSER:
                    if (resultCode == Result.Canceled)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    bool bUserQuestionAnswered = false;

                    // The answer is kept in a field for UserQuestionLoginTask; an unanswered
                    // result closes the activity.
                    bUserQuestionAnswered = bool.Parse(data.GetStringExtra("Captured"));
                    m_sQuestionAnswer = data.GetStringExtra("QuestionAnswer");

                    if (!bUserQuestionAnswered)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    // Progress stays visible until the question task ends.
                    showProgress(true);
                    m_oAuthQuestionTask = new UserQuestionLoginTask(this);
                    m_oAuthQuestionTask.Execute();
                    break;
                #endregion ACTIVITYCAPTUREQUESTIONUSER
                #region ACTIVITYENROLLFPINSTRUCTIONS
                case ACTIVITYENROLLFPINSTRUCTIONS:
                    if (resultCode == Result.Canceled)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    bool bFPEnrolled = false;
                    bool bSkipFPEnrollment = false;

                    bFPEnrolled = data.GetBooleanExtra("Enrolled", false);
                    bSkipFPEnrollment = data.GetBooleanExtra("SkipFPEnrollment", false);
                    // Either a finished enrollment or an allowed skip lets login continue;
                    // anything else closes the activity.
                    if (!bFPEnrolled && !bSkipFPEnrollment)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    // With security questions defined, question enrollment follows; otherwise init
                    // goes on with MUTask.
                    if (m_iQuestionTotal > 0)
                    {
                        Common.logMsg("Login: go to enrollquestioninstr");
                        Intent oIntent = new Intent(this, typeof(EnrollQuestionsInstructionsActivity));
                        oIntent.PutExtra("URL", m_sURL);
                        oIntent.PutExtra("Username", m_sUsername);
                        oIntent.PutExtra("QuestionNumbers", m_iQuestionNumbers);
                        oIntent.PutExtra("Questions", m_sQuestions);
                        oIntent.PutExtra("QuestionTotal", m_iQuestionTotal);
                        StartActivityForResult(oIntent, ACTIVITYENROLLQUESTIONINSTRUCTIONS);
                        break;
                    }

                    Common.logMsg("EnrollInstructions: go to MUTask");
                    m_oMUTask = new MUTask(this);
                    m_oMUTask.Execute();
                    break;
                #endregion ACTIVITYENROLLFPINSTRUCTIONS
                #region ACTIVITYENROLLQUESTIONINSTRUCTIONS
                case ACTIVITYENROLLQUESTIONINSTRUCTIONS:
                    if (resultCode == Result.Canceled)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    bool bQuestionsEnrolled = false;

                    // Only completed question enrollment continues to MUTask.
                    bQuestionsEnrolled = data.GetBooleanExtra("Enrolled", false);
                    if (!bQuestionsEnrolled)
                    {
                        Intent oIntent2 = new Intent();
                        SetResult(Result.Canceled, oIntent2);
                        Finish();
                        return;
                    }

                    Common.logMsg("EnrollInstructions: go to MUTask");
                    m_oMUTask = new MUTask(this);
                    m_oMUTask.Execute();
                    break;
                #endregion ACTIVITYENROLLQUESTIONINSTRUCTIONS
                #region ACTIVITYREGISTRATION
                case ACTIVITYREGISTRATION:
                    if (resultCode == Result.Canceled)
                        return;
                    Common.logMsg("RegistrationResult");
                    // On success the registration values are shown, kept in fields and saved to
                    // preferences.
                    if (data.GetBooleanExtra("Registered", false))
                    {
                        Common.logMsg("RegistrationResult Registered = true");
                        if (data.GetBooleanExtra("RegistrationPulled", false))
                            Common.makeToast(this, "Registration pulled successfully!", ToastLength.Short);
                        else
                            Common.makeToast(this, "Registration successful!", ToastLength.Short);
                        m_sAgencyORI = data.GetStringExtra("AgencyORI");
                        m_sDeviceORI = data.GetStringExtra("DeviceORI");
                        m_sDeviceMnemonic = data.GetStringExtra("DeviceMnemonic");
                        m_sFalconUserID = data.GetStringExtra("FalconUserID");
                        m_sDeviceIdentifier = data.GetStringExtra("DeviceIdentifier");
                        m_oAppPreferences.putAgencyORI(m_sAgencyORI);
                        m_oAppPreferences.putDeviceORI(m_sDeviceORI);
                        m_oAppPreferences.putDeviceMnemonic(m_sDeviceMnemonic);
                        m_oAppPreferences.putFalconUserID(m_sFalconUserID);
                        m_oAppPreferences.putDeviceIdentifier(m_sDeviceIdentifier);
                        Common.logMsg("RegistrationResult m_sDeviceIdentifier = " + m_sDeviceIdentifier);
                    }
                    // Screen setup and the timer run even when the result says not registered; the
                    // timer then starts no SearchTask, since IsDeviceRegistered stays false.
                    iFinish = doScreenSetup();
                    if (iFinish != 0)
                    {
                        Common.setText(this, m_txtStatusMessage, m_sLastError);
                        return;
                    }

                    Common.setEnabled(this, m_btnCaptureOne, true);
                    StartTimer();
                    break;
                #endregion ACTIVITYREGISTRATION
                #region ACTIVITYPASSWORDCHANGE
                case ACTIVITYPASSWORDCHANGE:
                    if (resultCode == Result.Canceled) return;
                    // Only a confirmed change sets up the screen and starts the timer; any other
                    // result leaves the screen as it was.
                    if (data.GetBooleanExtra("PasswordChanged", false))
                    {
                        Common.makeToast(this, "Password successfully changed.", ToastLength.Short);
                        iFinish = doScreenSetup();
                        if (iFinish != 0)
                        {
                            Common.setText(this, m_txtStatusMessage, m_sLastError);
                            return;
                        }

                        Common.setEnabled(this, m_btnCaptureOne, true);
                        StartTimer();
                    }
                    break;
                #endregion ACTIVITYPASSWORDCHANGE
                #region ACTIVITYMATCHDATA
                case ACTIVITYMATCHDATA:
                    if (resultCode == Result.Canceled) return;
                    // The match field and value are kept for the new transaction, and the capture
                    // chain goes on with the association step.
                    m_sMatchKey = data.GetStringExtra("MatchKey");
                    m_sMatchValue = data.GetStringExtra("MatchValue");
                    iFinish = doCaptureAssociation();
                    if (iFinish != 0)
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                    break;
                #endregion ACTIVITYMATCHDATA
                #region ACTIVITYASSOCIATION
                // Association result: a new transaction gets the entered moniker and description,
                // then either a photo or the fingerprint capture follows.
                case ACTIVITYASSOCIATION:
                    if (resultCode == Result.Canceled) return;
                    string sAssociationMoniker = data.GetStringExtra("Moniker");
                    string sAssociationDescription = data.GetStringExtra("Description");
                    bool bCapturePhoto = data.GetBooleanExtra("CapturePhoto", false);
                    m_oTransactionNew = new Transaction();
                    m_oTransactionNew.setKey(Java.Util.UUID.RandomUUID().ToString());
                    m_oTransactionNew.setDTCaptured(DateTime.Now); // Evolution epoc
                    m_oTransactionNew.setMoniker(sAssociationMoniker);
                    m_oTransactionNew.setDescription(sAssociationDescription);
                    m_oTransactionNew.setSent(false);
                    m_oTransactionNew.setError(false);
                    m_oTransactionNew.setNumResultTypes(m_iNumResultTypes);
                    m_oTransactionNew.setResponseComplete(false);
                    m_oTransactionNew.setRFP(m_oAppPreferences.getRFP());

                    // Match mode and the stored match field and value are copied here, just as in
                    // doCaptureAssociation.
                    m_oTransactionNew.setMatch(Common.ParseSettingsSearchMatch(m_oAppPreferences.getSettings()).Equals("Match"));
                    if (m_oTransactionNew.getMatch())
                    {
                        m_oTransactionNew.setMatchKey(m_sMatchKey);
                        m_oTransactionNew.setMatchValue(m_sMatchValue);
                    }

                    if (bCapturePhoto)
                    {
                        // The photo choice is saved so AssociationActivity opens with the same
                        // choice next time.
                        m_oAppPreferences.putCaptureAssociationPhoto(true);
                        iFinish = doCaptureAssociationPhoto();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            return;
                        }
                    }
                    else
                    {
                        m_oAppPreferences.putCaptureAssociationPhoto(false);

                        try
                        {
                            // A moniker and description both equal to "TestFingers" (ignoring case
                            // and surrounding spaces) skip the scanner: two bundled images become
                            // the prints and the transaction is inserted directly.
                            if (m_oTransactionNew.getMoniker().Trim().Equals("TestFingers", StringComparison.CurrentCultureIgnoreCase) && m_oTransactionNew.getDescription().Trim().Equals("TestFingers", StringComparison.CurrentCultureIgnoreCase))
                            {
                                byte[] bWSQBytes = null;
                                byte[] bBitmapBytes = null;

                                Java.IO.File oFile;
                                // The scratch files are deleted first so an old capture cannot be
                                // renamed into this transaction.
                                oFile = new Java.IO.File(m_sFP1FileNameBMP);
                                if (oFile.Exists())
                                    oFile.Delete();
                                oFile = new Java.IO.File(m_sFP1FileNameWSQ);
                                if (oFile.Exists())
                                    oFile.Delete();
                                oFile = new Java.IO.File(m_sFP2FileNameBMP);
                                if (oFile.Exists())
                                    oFile.Delete();
                                oFile = new Java.IO.File(m_sFP2FileNameWSQ);
                                if (oFile.Exists())
                                    oFile.Delete();

                                try
                                {
                                    iFinish = Common.readAsset(this, "finger2.bmp", ref bBitmapBytes, ref m_sLastError);
                                    if (iFinish != 0)
                                    {
                                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                        break;
                                    }

                                    Common.writeFile(m_sFP1FileNameBMP, bBitmapBytes, ref m_sLastError);

                                    BitmapFactory.Options oOptions = new BitmapFactory.Options();
                                    Android.Graphics.Bitmap oBitmap = BitmapFactory.DecodeByteArray(bBitmapBytes, 0, bBitmapBytes.Length, oOptions);
                                    bWSQBytes = Com.Integratedbiometrics.NbisUtilities.WsqUtilities.Compress(oBitmap, 2.0f);
                                    Common.writeFile(m_sFP1FileNameWSQ, bWSQBytes, ref m_sLastError);

                                    oBitmap.Dispose();
                                    oBitmap = null;

                                    bWSQBytes = null;

                                    iFinish = Common.readAsset(this, "finger7.bmp", ref bBitmapBytes, ref m_sLastError);
                                    if (iFinish != 0)
                                    {
                                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                        break;
                                    }

                                    Common.writeFile(m_sFP2FileNameBMP, bBitmapBytes, ref m_sLastError);

                                    oOptions = new BitmapFactory.Options();
                                    oBitmap = BitmapFactory.DecodeByteArray(bBitmapBytes, 0, bBitmapBytes.Length, oOptions);
                                    bWSQBytes = Com.Integratedbiometrics.NbisUtilities.WsqUtilities.Compress(oBitmap, 2.0f);
                                    Common.writeFile(m_sFP2FileNameWSQ, bWSQBytes, ref m_sLastError);
                                    oBitmap.Dispose();
                                    oBitmap = null;

                                    bWSQBytes = null;
                                }
                                catch (Exception oException)
                                {
                                    m_sLastError = "Error (TestFingers): " + oException.Message;
                                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                    break;
                                }
                                
                                /// Build a new filename
                                string sImageFileNameFP1BMP = "";
                                string sImageFileNameFP1WSQ = "";
                                sImageFileNameFP1BMP = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.BMP").AbsolutePath;
                                sImageFileNameFP1WSQ = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.WSQ").AbsolutePath;

                                /// Rename the file
                                Java.IO.File fileSrc = new Java.IO.File(m_sFP1FileNameBMP);
                                Java.IO.File fileDst = new Java.IO.File(sImageFileNameFP1BMP);
                                fileSrc.RenameTo(fileDst);
                                fileSrc = new Java.IO.File(m_sFP1FileNameWSQ);
                                fileDst = new Java.IO.File(sImageFileNameFP1WSQ);
                                fileSrc.RenameTo(fileDst);

                                // The bundled images are stored as fingers 2 and 7, matching the
                                // asset names.
                                m_oTransactionNew.setFinger1(2);
                                m_oTransactionNew.setFinger1FileNameBMP(sImageFileNameFP1BMP);
                                m_oTransactionNew.setFinger1FileNameWSQ(sImageFileNameFP1WSQ);

                                // In match mode only the first print is attached, so the second
                                // converted image stays in the scratch files.
                                if (!m_oTransactionNew.getMatch())
                                {
                                    /// Build a new filename
                                    string sImageFileNameFP2BMP = "";
                                    string sImageFileNameFP2WSQ = "";
                                    sImageFileNameFP2BMP = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp2.BMP").AbsolutePath;
                                    sImageFileNameFP2WSQ = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp2.WSQ").AbsolutePath;

                                    /// Rename the file
                                    fileSrc = new Java.IO.File(m_sFP2FileNameBMP);
                                    fileDst = new Java.IO.File(sImageFileNameFP2BMP);
                                    fileSrc.RenameTo(fileDst);
                                    fileSrc = new Java.IO.File(m_sFP2FileNameWSQ);
                                    fileDst = new Java.IO.File(sImageFileNameFP2WSQ);
                                    fileSrc.RenameTo(fileDst);

                                    m_oTransactionNew.setFinger2(7);
                                    m_oTransactionNew.setFinger2FileNameBMP(sImageFileNameFP2BMP);
                                    m_oTransactionNew.setFinger2FileNameWSQ(sImageFileNameFP2WSQ);
                                }

                                iFinish = TransactionInsert(m_oTransactionNew);
                                if (iFinish != 0)
                                {
                                    m_oTransactionNew.Dispose();
                                    m_oTransactionNew = null;
                                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                    break;
                                }

                                // This break leaves the whole switch, so the scanner capture below
                                // is skipped for test transactions.
                                break;
                            }
                        }
                        catch (Exception oException)
                        {
                            m_sLastError = "Error: " + oException.Message;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            break;
                        }

                        // Normal path: the capture starts, and the transaction is inserted when
                        // the capture result comes back.
                        if (m_bTwoFinger)
                        {
                            iFinish = doCaptureFPs();
                            if (iFinish != 0)
                            {
                                m_oTransactionNew.Dispose();
                                m_oTransactionNew = null;
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                return;
                            }
                        }
                        else
                        {
                            iFinish = doCaptureFP1();
                            if (iFinish != 0)
                            {
                                m_oTransactionNew.Dispose();
                                m_oTransactionNew = null;
                                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                                return;
                            }
                        }
                    }
                    break;
                #endregion ACTIVITYASSOCIATION
                #region ACTIVITYASSOCIATIONPHOTO
                // Photo result. A cancel drops the transaction. Otherwise the photo is resized,
                // stored as the key-named image and attached, and the fingerprint capture starts.
                case ACTIVITYASSOCIATIONPHOTO:
                    if (resultCode == Result.Canceled)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        return;
                    }

                    // A camera app can report success without writing the file, so the file is
                    // checked before use.
                    if (!System.IO.File.Exists(m_sCacheName))
                    {
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Captured image does not exist: " + m_sCacheName);
                        return;
                    }

                    var sImageFileFrontView = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + ".jpg").AbsolutePath;
                    // The photo is scaled to fit within 800 by 1600 pixels, as set in
                    // m_iNewProbeMaxWidth and m_iNewProbeMaxHeight.
                    var oFrontViewBitmap = Common.LoadAndResizeBitmap(m_sCacheName, m_iNewProbeMaxWidth, m_iNewProbeMaxHeight);

                    ///save associated front view
                    var oStream = new System.IO.MemoryStream();
                    // The bitmap is encoded as PNG at quality 100 and written to the key-named
                    // file, whose name ends in ".jpg".
                    oFrontViewBitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, oStream);
                    oFrontViewBitmap.Dispose();
                    oFrontViewBitmap = null;
                    byte[] bytes = oStream.ToArray();
                    iFinish = Common.writeFile(sImageFileFrontView, bytes, ref m_sLastError);
                    if (iFinish != 0)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                    oStream.Dispose();
                    oStream = null;

                    // The transaction keeps the path of the stored photo.
                    m_oTransactionNew.setAssociationFrontViewFileName(sImageFileFrontView);

                    if (m_bTwoFinger)
                    {
                        iFinish = doCaptureFPs();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            return;
                        }
                    }
                    else
                    {
                        iFinish = doCaptureFP1();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            return;
                        }
                    }

                    break;
                #endregion ACTIVITYASSOCIATIONPHOTO
                #region ACTIVITYCAPTUREFP1
                case ACTIVITYCAPTUREFP1:
                    // The scanner screen may leave large bitmaps behind, so a collection is forced
                    // on return.
                    Common.doGC();
                    if (resultCode == Result.Canceled)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        return;
                    }
                    bool bFP1Captured = false;

                    // The scanner returns its flags as strings; a missing extra makes bool.Parse
                    // or int.Parse throw.
                    bFP1Captured = bool.Parse(data.GetStringExtra("Captured"));
                    // The previous finger is kept so an abandoned capture can put it back.
                    int iOldFinger1 = m_iFinger1;
                    m_iFinger1 = int.Parse(data.GetStringExtra("Finger"));

                    if (!bFP1Captured)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        m_iFinger1 = iOldFinger1;
                        return;
                    }

                    // Match mode sends one print, so the transaction is complete and inserted
                    // here; otherwise the second print is captured next.
                    if (m_oTransactionNew.getMatch())
                    {
                        /// Build a new filename
                        string sImageFileNameFP1BMP = "";
                        string sImageFileNameFP1WSQ = "";
                        sImageFileNameFP1BMP = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.BMP").AbsolutePath;
                        sImageFileNameFP1WSQ = new Java.IO.File(m_oFilesDir, m_oTransactionNew.getKey() + "_fp1.WSQ").AbsolutePath;

                        /// Rename the file
                        Java.IO.File fileSrc = new Java.IO.File(m_sFP1FileNameBMP);
                        Java.IO.File fileDst = new Java.IO.File(sImageFileNameFP1BMP);
                        fileSrc.RenameTo(fileDst);
                        fileSrc = new Java.IO.File(m_sFP1FileNameWSQ);
                        fileDst = new Java.IO.File(sImageFileNameFP1WSQ);
                        fileSrc.RenameTo(fileDst);

                        m_oTransactionNew.setFinger1(m_iFinger1);
                        m_oTransactionNew.setFinger1FileNameBMP(sImageFileNameFP1BMP);
                        m_oTransactionNew.setFinger1FileNameWSQ(sImageFileNameFP1WSQ);

                        iFinish = TransactionInsert(m_oTransactionNew);
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            return;
                        }
                    }
                    else
                    {
                        iFinish = doCaptureFP2();
                        if (iFinish != 0)
                        {
                            m_oTransactionNew.Dispose();
                            m_oTransactionNew = null;
                            m_iFinger1 = iOldFinger1;
                            Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                            return;
                        }
                    }
                    break;
                #endregion ACTIVITYCAPTUREFP1
                #region ACTIVITYCAPTUREFP2
                case ACTIVITYCAPTUREFP2:
                    Common.doGC();
                    if (resultCode == Result.Canceled)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        return;
                    }

                    bool bFP2Captured = false;

                    // Same string extras as the first capture.
                    bFP2Captured = bool.Parse(data.GetStringExtra("Captured"));
                    int iOldFinger2 = m_iFinger2;
                    m_iFinger2 = int.Parse(data.GetStringExtra("Finger"));

                    if (!bFP2Captured)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        m_iFinger2 = iOldFinger2;
                        return;
                    }

                    // The same finger for both prints is refused and the transaction dropped.
                    if (m_iFinger1 == m_iFinger2)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        m_iFinger2 = iOldFinger2;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "You may not capture the same finger twice.");
                        return;
                    }

                    // The finger pair is saved as labels, for example "RI,LM".
                    string sFingers = Common.getFingerLabelTwoCharacter(m_iFinger1) + "," + Common.getFingerLabelTwoCharacter(m_iFinger2);
                    m_oAppPreferences.putFingers(sFingers);

                    /// Build a new filename
                    string sImageFileName1BMP = "";
                    string sImageFileName2BMP = "";
                    string sImageFileName1WSQ = "";
                    string sImageFileName2WSQ = "";
                    // Both pairs of scratch files are renamed under the transaction key, just as
                    // in the other capture paths.
                    sImageFileName1BMP = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp1.BMP").AbsolutePath;
                    sImageFileName2BMP = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp2.BMP").AbsolutePath;
                    sImageFileName1WSQ = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp1.WSQ").AbsolutePath;
                    sImageFileName2WSQ = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp2.WSQ").AbsolutePath;

                    /// Rename the file
                    Java.IO.File fileSrcBMP1 = new Java.IO.File(m_sFP1FileNameBMP);
                    Java.IO.File fileDstBMP1 = new Java.IO.File(sImageFileName1BMP);
                    fileSrcBMP1.RenameTo(fileDstBMP1);
                    Java.IO.File fileSrcBMP2 = new Java.IO.File(m_sFP2FileNameBMP);
                    Java.IO.File fileDstBMP2 = new Java.IO.File(sImageFileName2BMP);
                    fileSrcBMP2.RenameTo(fileDstBMP2);

                    Java.IO.File fileSrcWSQ1 = new Java.IO.File(m_sFP1FileNameWSQ);
                    Java.IO.File fileDstWSQ1 = new Java.IO.File(sImageFileName1WSQ);
                    fileSrcWSQ1.RenameTo(fileDstWSQ1);
                    Java.IO.File fileSrcWSQ2 = new Java.IO.File(m_sFP2FileNameWSQ);
                    Java.IO.File fileDstWSQ2 = new Java.IO.File(sImageFileName2WSQ);
                    fileSrcWSQ2.RenameTo(fileDstWSQ2);

                    m_oTransactionNew.setFinger1(m_iFinger1);
                    m_oTransactionNew.setFinger1FileNameBMP(sImageFileName1BMP);
                    m_oTransactionNew.setFinger1FileNameWSQ(sImageFileName1WSQ);
                    m_oTransactionNew.setFinger2(m_iFinger2);
                    m_oTransactionNew.setFinger2FileNameBMP(sImageFileName2BMP);
                    m_oTransactionNew.setFinger2FileNameWSQ(sImageFileName2WSQ);

                    // The finished two-print transaction joins the list; SearchTask sends it on a
                    // later tick.
                    iFinish = TransactionInsert(m_oTransactionNew);
                    if (iFinish != 0)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                    break;
                #endregion ACTIVITYCAPTUREFP2
                #region ACTIVITYCAPTUREFPS
                case ACTIVITYCAPTUREFPS:
                    Common.doGC();
                    if (resultCode == Result.Canceled)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        return;
                    }
                    bool bFPsCaptured = false;
                    int iOldFinger;

                    // The two-finger capture returns only the first finger number.
                    bFPsCaptured = bool.Parse(data.GetStringExtra("Captured"));
                    iOldFinger = m_iFinger1;
                    m_iFinger1 = int.Parse(data.GetStringExtra("Finger"));

                    if (!bFPsCaptured)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        m_iFinger1 = iOldFinger;
                        return;
                    }

                    // The second finger number is the first plus one; a first finger of 2 gives 3.
                    m_iFinger2 = m_iFinger1 + 1;
                    string sCaptureFps = Common.getFingerLabelTwoCharacter(m_iFinger1) + "," + Common.getFingerLabelTwoCharacter(m_iFinger2);
                    m_oAppPreferences.putFingers(sCaptureFps);

                    /// Build a new filename
                    string sCaptureImageFileName1BMP = "";
                    string sCaptureImageFileName2BMP = "";
                    string sCaptureImageFileName1WSQ = "";
                    string sCaptureImageFileName2WSQ = "";
                    sCaptureImageFileName1BMP = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp1.BMP").AbsolutePath;
                    sCaptureImageFileName2BMP = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp2.BMP").AbsolutePath;
                    sCaptureImageFileName1WSQ = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp1.WSQ").AbsolutePath;
                    sCaptureImageFileName2WSQ = new Java.IO.File(m_oFilesDir,m_oTransactionNew.getKey() + "_fp2.WSQ").AbsolutePath;

                    /// Rename the file
                    Java.IO.File fileCaptureSrcBMP1 = new Java.IO.File(m_sFP1FileNameBMP);
                    Java.IO.File fileCaptureDstBMP1 = new Java.IO.File(sCaptureImageFileName1BMP);
                    fileCaptureSrcBMP1.RenameTo(fileCaptureDstBMP1);
                    Java.IO.File fileCaptureSrcBMP2 = new Java.IO.File(m_sFP2FileNameBMP);
                    Java.IO.File fileCaptureDstBMP2 = new Java.IO.File(sCaptureImageFileName2BMP);
                    fileCaptureSrcBMP2.RenameTo(fileCaptureDstBMP2);

                    Java.IO.File fileCaptureSrcWSQ1 = new Java.IO.File(m_sFP1FileNameWSQ);
                    Java.IO.File fileCaptureDstWSQ1 = new Java.IO.File(sCaptureImageFileName1WSQ);
                    fileCaptureSrcWSQ1.RenameTo(fileCaptureDstWSQ1);
                    Java.IO.File fileCaptureSrcWSQ2 = new Java.IO.File(m_sFP2FileNameWSQ);
                    Java.IO.File fileCaptureDstWSQ2 = new Java.IO.File(sCaptureImageFileName2WSQ);
                    fileCaptureSrcWSQ2.RenameTo(fileCaptureDstWSQ2);

                    m_oTransactionNew.setFinger1(m_iFinger1);
                    m_oTransactionNew.setFinger1FileNameBMP(sCaptureImageFileName1BMP);
                    m_oTransactionNew.setFinger1FileNameWSQ(sCaptureImageFileName1WSQ);
                    m_oTransactionNew.setFinger2(m_iFinger2);
                    m_oTransactionNew.setFinger2FileNameBMP(sCaptureImageFileName2BMP);
                    m_oTransactionNew.setFinger2FileNameWSQ(sCaptureImageFileName2WSQ);

                    iFinish = TransactionInsert(m_oTransactionNew);
                    if (iFinish != 0)
                    {
                        m_oTransactionNew.Dispose();
                        m_oTransactionNew = null;
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                        return;
                    }
                    break;
                #endregion ACTIVITYCAPTUREFPS
            }

            // Reached by cases that end with break; cases that return skip it.
            base.OnActivityResult(requestCode, resultCode, data);
        }

        #endregion new methods

        #region asynctask
        /// <summary>
        /// Checks the captured user print with the fingerprint service in the background. On
        /// success it may start question enrollment, then MUTask; on failure it prompts for the
        /// finger again, or closes the app when the account is disabled.
        /// </summary>
        public class UserFingerLoginTask : AsyncTask<string, int, int>
        {
            /// <summary>
            /// The activity whose fields the task reads and writes, including its own task
            /// reference.
            /// </summary>
            private MainActivity m_oActivity = null;

            public UserFingerLoginTask(MainActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// Returns 0 when the user's finger was verified, 1 otherwise with m_sLastError set.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iFinish = 0;

                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Verifying user ...");

                iFinish = doFingerLogin();
                if (iFinish != 0)
                {
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Clears the three login warning flags first, so after a finger login InitTask shows
            /// no password prompt or warning. Returns 0 on a match, or non-zero with m_sLastError
            /// set.
            /// </summary>
            private int doFingerLogin()
            {
                clsFPS oFPS;
                bool bVerified = false;
                int iFinish = 0;

                m_oActivity.m_bWarning = false;
                m_oActivity.m_bPasswordExpired = false;
                m_oActivity.m_bPasswordExpireWarning = false;

                try
                {
                    /// temporary hard coded to FPS.ASMX
                    oFPS = new clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"), 0);

                    // The service address is the lower-cased URL with its path replaced, so
                    // ".../MUGRemoteServer/MUGRemoteService.asmx" becomes ".../fps/fps.asmx"; a
                    // URL without that path is used as it stands.
                    iFinish = oFPS.UserVerifyAndCheck(m_oActivity.m_sUsername, m_oActivity.m_iUserFinger, m_oActivity.m_oWSQ, ref bVerified);

                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iFinish;
                    }

                    // Only a verified finger is saved as the preferred logon finger, which
                    // doCaptureUserFP proposes next time.
                    if (!bVerified)
                    {
                        m_oActivity.m_sLastError = "User finger not verified.  Login failed.";
                        return 1;
                    }

                    /// update default finger for login
                    m_oActivity.m_oAppPreferences.putLogonFinger(Common.getFingerLabelTwoCharacter(m_oActivity.m_iUserFinger));
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (doFingerLogin): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            protected override void OnPostExecute(int result)
            {
                // Clearing the reference first marks the task as finished for the rest of the
                // activity.
                m_oActivity.m_oAuthFingerTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);

                if (result == 0)
                {
                    // Questions exist but are not yet enrolled, so their enrollment comes before
                    // MUTask.
                    if (m_oActivity.m_iQuestionTotal > 0 && !m_oActivity.m_bUserQuestionsEnrolled)
                    {
                        Intent oIntent = new Intent(m_oActivity, typeof(EnrollQuestionsInstructionsActivity));
                        oIntent.PutExtra("URL", m_oActivity.m_sURL);
                        oIntent.PutExtra("Username", m_oActivity.m_sUsername);
                        oIntent.PutExtra("QuestionNumbers", m_oActivity.m_iQuestionNumbers);
                        oIntent.PutExtra("Questions", m_oActivity.m_sQuestions);
                        oIntent.PutExtra("QuestionTotal", m_oActivity.m_iQuestionTotal);
                        m_oActivity.StartActivityForResult(oIntent, ACTIVITYENROLLQUESTIONINSTRUCTIONS);
                        return;
                    }

                    Common.logMsg("UserFingerLoginTask: go to MUTask");
                    m_oActivity.m_oMUTask = new MUTask(m_oActivity);
                    m_oActivity.m_oMUTask.Execute();

                    return;
                }

                /// manual login process to allow user questions login
                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, m_oActivity.m_sLastError);
                // A failed check sets the one-shot flag so the next prompt says "VERIFY FAILED",
                // and the prompt repeats until success or cancel.
                m_oActivity.m_bUserVerifyFailed = true;

                // A disabled account is recognised only by these two phrases in the error text;
                // the user is cleared and the app closes once the dialog is dismissed.
                if (m_oActivity.m_sLastError.Contains("account has been disabled") || m_oActivity.m_sLastError.Contains("account is disabled"))
                {
                    m_oActivity.m_sUsername = string.Empty;
                    m_oActivity.m_sU_ID = string.Empty;
                    Common.makeAlert(m_oActivity, "Login", m_oActivity.m_sLastError);

                    // The dialog cannot be dismissed by back or by touching outside it, so the app
                    // closes only through OK.
                    Android.App.AlertDialog.Builder dlgAlertErrorFinish = new Android.App.AlertDialog.Builder(m_oActivity);
                    dlgAlertErrorFinish.SetMessage(m_oActivity.m_sLastError);
                    dlgAlertErrorFinish.SetTitle("Login");
                    dlgAlertErrorFinish.SetCancelable(false);
                    dlgAlertErrorFinish.SetPositiveButton("OK", (sender, e) => { dlgAlertErrorFinish.Dispose(); m_oActivity.Finish(); });
                    dlgAlertErrorFinish.Show();
                }
                else
                {
                    // Any other failure goes back to finger capture.
                    m_oActivity.doCaptureUserFP();
                }
            }

            /// <summary>
            /// Clears the reference and hides progress; no further step starts.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oAuthFingerTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);
            }
        }

        /// <summary>
        /// Checks the security-question answer in the background; on success starts MUTask, on
        /// failure asks again, possibly with a new question.
        /// </summary>
        public class UserQuestionLoginTask : AsyncTask<string, int, int>
        {
            private MainActivity m_oActivity = null;

            public UserQuestionLoginTask(MainActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// Returns 0 when the answer was accepted, 1 otherwise with m_sLastError set.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iFinish = 0;

                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Verifying user ...");

                iFinish = doQuestionLogin();
                if (iFinish != 0)
                {
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Sends the username, question and answer to the fingerprint service. A wrong answer
            /// makes it fetch a new question into m_sQuestion, so the next prompt asks that one.
            /// </summary>
            private int doQuestionLogin()
            {
                clsFPS oFPS;
                bool bVerified = false;
                int iFinish = 0;

                try
                {
                    /// temporary hard coded to FPS.ASMX
                    oFPS = new clsFPS(m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx"), 0);

                    // The service address is derived from the URL exactly as in the finger task.
                    iFinish = oFPS.UserQuestionCheck(m_oActivity.m_sUsername, m_oActivity.m_sQuestion, m_oActivity.m_sQuestionAnswer, ref bVerified);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = oFPS.LastError();
                        return iFinish;
                    }

                    if (!bVerified)
                    {
                        // A failed question fetch reports the service error instead of the
                        // wrong-answer text.
                        iFinish = oFPS.UserQuestionRetrieve(m_oActivity.m_sUsername, ref m_oActivity.m_sQuestion);
                        if (iFinish != 0)
                        {
                            m_oActivity.m_sLastError = oFPS.LastError();
                            return iFinish;
                        }

                        m_oActivity.m_sLastError = "User not verified.  Login failed.";
                        return 1;
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (doQuestionLogin): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// A pass goes on to MUTask; a failure shows the error, marks the next prompt as failed
            /// and asks again.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                m_oActivity.m_oAuthQuestionTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);

                if (result == 0)
                {
                    Common.logMsg("UserQuestionLoginTask: go to MUTask");
                    m_oActivity.m_oMUTask = new MUTask(m_oActivity);
                    m_oActivity.m_oMUTask.Execute();

                    return;
                }

                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, m_oActivity.m_sLastError);
                m_oActivity.m_bUserVerifyFailed = true;
                m_oActivity.doCaptureUserQuestion();
            }

            /// <summary>
            /// Clears the reference and hides progress; no further step starts.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oAuthQuestionTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);
            }
        }

        /// <summary>
        /// Update step between login and init: checks for a newer version when a network is
        /// present, then opens the update prompt or starts InitTask.
        /// </summary>
        public class MUTask : AsyncTask<string, int, int>
        {
            private MainActivity m_oActivity = null;
            /// <summary>
            /// Version and installer details for the update prompt; with m_iNewVersion at 0 nothing
            /// is newer than the installed version code.
            /// </summary>
            private int m_iNewVersion = 0;
            private bool m_bRequired = false;
            private string m_sInstallerURL = "";

            public MUTask(MainActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// A missing scanner serial fails at once; without a network the check is skipped and
            /// the result is success.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iFinish = 0;

                if (string.IsNullOrEmpty(m_oActivity.m_sDeviceSerialNumber))
                {
                    m_oActivity.m_sLastError = "Empty serial number returned from Evolution device.";
                    return 1;
                }

                if (Common.IsNetworkConnected(m_oActivity))
                {
                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Checking for update ...");
                    iFinish = checkForUpdate();
                    if (iFinish != 0)
                    {
                        return 1;
                    }
                }

                return 0;
            }

            private int checkForUpdate()
            {
                try
                {
                    m_iNewVersion = 0;
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// An error is only shown as a toast; the flow still moves on to the version compare
            /// and then to init.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                m_oActivity.m_oMUTask = null;

                Common.logMsg("MUTask OnPostExecute");

                if (result != 0)
                {
                    Common.logMsg("MUTask OnPostExecute error: " + m_oActivity.m_sLastError);
                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "");
                    Common.makeToast(m_oActivity, m_oActivity.m_sLastError, ToastLength.Short);
                }

                // Only a newer version than the installed version code opens the prompt, and its
                // result is handled under ACTIVITYMUUPDATE.
                if (m_iNewVersion > m_oActivity.PackageManager.GetPackageInfo(m_oActivity.PackageName, 0).VersionCode)
                {
                    Common.logMsg("MUTask OnPostExecute update available");
                    // The required flag is copied to the activity so ACTIVITYMUUPDATE can close
                    // the app when a required update is declined.
                    m_oActivity.m_bMUUpdateRequired = m_bRequired;
                    Intent intent = new Intent(m_oActivity, typeof(MU.PromptUser));
                    intent.PutExtra("AppName", m_oActivity.Resources.GetString(Resource.String.app_name));
                    intent.PutExtra("MUAppName", Constants.m_sMUAppName);
                    intent.PutExtra("Version", m_oActivity.PackageManager.GetPackageInfo(m_oActivity.PackageName, 0).VersionCode);
                    intent.PutExtra("InstallerURL", m_sInstallerURL);
                    intent.PutExtra("NewVersion", m_iNewVersion);
                    intent.PutExtra("Required", m_bRequired);
                    m_oActivity.StartActivityForResult(intent, ACTIVITYMUUPDATE);
                }
                else
                {
                    // Progress stays visible until InitTask ends.
                    Common.logMsg("MUTask OnPostExecute go to InitTask");
                    m_oActivity.showProgress(true);
                    m_oActivity.m_oInitTask = new InitTask(m_oActivity);
                    m_oActivity.m_oInitTask.Execute();
                }
            }

            /// <summary>
            /// Clears the reference and the status line; init does not start.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oMUTask = null;
                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "");
            }
        }

        /// <summary>
        /// InitTask class which extends AsyncTask for performing checks and initializations in the background after
        /// the user login.
        /// </summary>
        public class InitTask : AsyncTask<string, int, int>
        {
            /// <summary>
            /// m_oActivity
            ///     Reference to calling activity.  Used to communicate to forground thread.
            /// </summary>
            private MainActivity m_oActivity = null;

            /// <summary>
            /// InitTask Constructor
            /// </summary>
            /// <param name="oActivity">Reference to calling activity (generally itself).</param>
            public InitTask(MainActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// RunInBackground
            ///     Async thread providing initialization and configuration.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                // A running search is cancelled first so it does not work against the proxy,
                // settings and list while they are rebuilt.
                int iFinish = 0;

                if (m_oActivity.m_oSearchTask != null)
                    m_oActivity.m_oSearchTask.Cancel(true);           

                Common.logMsg("InitTask start");
                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Initializing ...");
                // Returns 0 when all init steps passed, 1 otherwise with m_sLastError set.
                iFinish = doInit();
                if (iFinish != 0)
                {
                    return 1;
                }

                return 0;
            }

            private int doInit()
            {
                // Steps run in a fixed order: serial, device id, network, proxy, review
                // descriptions, settings, local database, retention. Each failure stops the rest,
                // because later steps use what earlier ones set up.
                int iFinish = 0;
                try
                {
                    Common.logMsg("InitTask doInit");

                    // Get IBScan serial number
                    if (string.IsNullOrEmpty(m_oActivity.m_sDeviceSerialNumber))
                    {
                        // Without a scanner serial nothing else is tried.
                        m_oActivity.m_sLastError = "Empty serial number returned from Evolution device.";
                        return 1;
                    }

                    /// Determine whether registration has been checked for this device.
                    if (!m_oActivity.m_oAppPreferences.getDeviceId().Equals(m_oActivity.m_sDeviceSerialNumber))
                    {
                        // A serial different from the stored device id marks registration as
                        // unchecked and stores the new id.
                        m_oActivity.m_oAppPreferences.putRegistrationChecked(false);
                        m_oActivity.m_oAppPreferences.putDeviceId(m_oActivity.m_sDeviceSerialNumber);
                    }

                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Checking server configuration ...");

                    /// Validate network connectivity.
                    if (!Common.IsNetworkConnected(m_oActivity))
                    {
                        // A missing network stops init before any server call.
                        m_oActivity.m_sLastError = "Network connectivity is not available.";
                        return 1;
                    }

                    /// Initialize web server references (web server full path plus WSDL proxy class.)
                    m_oActivity.m_oMUGRemoteServer = new SoldeMex.MUGRemoteServer.MUGRemoteService();
                    // A Timeout of -1 is the infinite timeout for a web-service proxy, so calls
                    // such as the synchronous search wait as long as the server takes.
                    m_oActivity.m_oMUGRemoteServer.Url = m_oActivity.m_sURL;
                    m_oActivity.m_oMUGRemoteServer.Timeout = -1;

                    Common.logMsg("InitTask retrieveReviewDescriptions");
                    // Review descriptions must load before settings; a failure here stops init.
                    iFinish = retrieveReviewDescriptions();
                    if (iFinish != 0)
                    {
                        return iFinish;
                    }

                    Common.logMsg("InitTask readSettings");
                    iFinish = readSettings();
                    if (iFinish != 0) return iFinish;

                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "Initializing local db ...");

                    // Initialize local data source stuff.
                    Common.logMsg("InitTask local db");
                    // The data source is built with the result-type count so stored per-type
                    // arrays match m_iNumResultTypes.
                    m_oActivity.m_oDataSrc = new TransactionDataSrc(m_oActivity);
                    m_oActivity.m_oDataSrc.setNumResultTypes(m_oActivity.m_iNumResultTypes);
                    iFinish = m_oActivity.m_oDataSrc.Open();
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Error opening local db: " + m_oActivity.m_oDataSrc.getLastError();
                        return iFinish;
                    }
                    // A read failure only warns; init continues with whatever the list holds.
                    iFinish = m_oActivity.m_oDataSrc.RetrieveAll(m_oActivity.m_oTransactions);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Error reading local db: " + m_oActivity.m_oDataSrc.getLastError();
                        Common.makeToast(m_oActivity, m_oActivity.m_sLastError + System.Environment.NewLine + " :: Processing will continue like normal.", ToastLength.Long);
                    }

                    // Retention runs on the loaded list, so entries already past the limit
                    // disappear before the list is shown.
                    iFinish = m_oActivity.applyTransactionRetention();
                    if (iFinish != 0)
                        return iFinish;
                }
                catch (Exception oException)
                {
                    // Unlike most handlers, this error text includes the full exception, stack
                    // trace included.
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.ToString();
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Reads review descriptions from the server as a comma list of triples: description,
            /// hit flag, arrest flag. For example "Needs Review,1,0,No Match,0,0" gives 2 entries.
            /// Extra items beyond the last full triple are ignored (7 items give 2 entries),
            /// descriptions cannot contain commas, and a flag that is not a number makes int.Parse
            /// throw so the method returns 1.
            /// </summary>
            private int retrieveReviewDescriptions()
            {
                try
                {
                    object[] loParams = null;
                    string sReviewDescriptions = "";
                    string[] sLocalDescriptions;
                    int iLocalDescriptionsCounter;
                    int iLocalDescriptionsGroupSize = 3;
                    int iLocalDescriptionsGroupOffset = 0;
                    clsReviewDescription oReviewDescription = null;

                    int iFinish = 0;

                    Common.logMsg("retrieveReviewDescriptions");

                    // The request uses one slot that the server replaces with the reply text.
                    loParams = new object[1];
                    loParams[0] = sReviewDescriptions;

                    iFinish = m_oActivity.m_oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "RetrieveReviewDescriptions", ref loParams, ref m_oActivity.m_sLastError);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Error retrieving review configuration from server: " + m_oActivity.m_sLastError;
                        return 1;
                    }
                    sReviewDescriptions = (string)loParams[0];
                    sLocalDescriptions = sReviewDescriptions.Split(new char[] { ',' });
                    iLocalDescriptionsGroupSize = 3;
                    m_oActivity.m_iNumReviewDescriptions = sLocalDescriptions.Length / iLocalDescriptionsGroupSize;
                    m_oActivity.m_oReviewDescriptions = new clsReviewDescription[m_oActivity.m_iNumReviewDescriptions];
                    for (iLocalDescriptionsCounter = 0; iLocalDescriptionsCounter < m_oActivity.m_iNumReviewDescriptions; iLocalDescriptionsCounter++)
                    {
                        iLocalDescriptionsGroupOffset = iLocalDescriptionsCounter * iLocalDescriptionsGroupSize;

                        oReviewDescription = new clsReviewDescription();
                        oReviewDescription.setDescription(sLocalDescriptions[iLocalDescriptionsGroupOffset]);
                        oReviewDescription.setIsHit(int.Parse(sLocalDescriptions[iLocalDescriptionsGroupOffset + 1]));
                        oReviewDescription.setIsArrest(int.Parse(sLocalDescriptions[iLocalDescriptionsGroupOffset + 2]));

                        m_oActivity.m_oReviewDescriptions[iLocalDescriptionsCounter] = oReviewDescription;

                        Common.logMsg("retrieveReviewDescriptions: " + iLocalDescriptionsCounter.ToString() + " desc - " + oReviewDescription.getDescription());
                        Common.logMsg("retrieveReviewDescriptions: " + iLocalDescriptionsCounter.ToString() + " ishit - " + oReviewDescription.getIsHit().ToString());
                        Common.logMsg("retrieveReviewDescriptions: " + iLocalDescriptionsCounter.ToString() + " isarrest - " + oReviewDescription.getIsArrest().ToString());
                    }

                    Common.logMsg("retrieveReviewDescriptions: " + m_oActivity.m_iNumReviewDescriptions.ToString() + " retrieved");
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }
                return 0;
            }

            private int readSettings()
            {
                try
                {
                    // The masks are reset to their defaults before the server values arrive; if
                    // the settings default had 5 characters the settings mask would be "31111",
                    // and the RFP mask is one "1" for each of the 16 codes.
                    int iFinish = 0;

                    ///reset defaults
                    m_oActivity.m_sAvailableSettings = "3" + new string('1', Constants.sDEFAULTSETTINGS.Length - 1);
                    m_oActivity.m_sAvailableRFPs = new string('1', m_oActivity.m_sRFPCodeList.Length);

                    Common.logMsg("readSettings: m_oActivity.m_sAvailableSettings = " + m_oActivity.m_sAvailableSettings);
                    Common.logMsg("readSettings: m_oActivity.m_sAvailableRFPs = " + m_oActivity.m_sAvailableRFPs);
                    Common.logMsg("readSettings: m_oActivity.m_sRFPCode = " + m_oActivity.m_oAppPreferences.getRFP());
                    Common.logMsg("readSettings: m_oActivity.m_sSettings = " + m_oActivity.m_oAppPreferences.getSettings());

                    /// From the server.
                    iFinish = readUserSettingsFromServer();
                    if (iFinish != 0) return 1;
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }
            /// <summary>
            /// Fetches the user's settings, RFP and both masks, stores them, then merges settings
            /// with the mask and switches off two RFP positions. Returns 1 with m_sLastError set on
            /// a failed request or any parse or substring error.
            /// </summary>
            private int readUserSettingsFromServer()
            {
                try
                {
                    string sServerSettings = "";
                    string sServerRFPCode = "";
                    string sServerAvailableSettings = "";
                    string sServerAvailableRFPs = "";
                    string sFinalSettings = "";
                    object[] loParams = null;
                    int iFinish = 0;

                    // Slot 0 carries the user id; slots 1 to 4 go out empty and come back as
                    // settings, RFP code, settings mask and RFP mask.
                    loParams = new object[5];
                    loParams[0] = m_oActivity.m_sU_ID;
                    loParams[1] = sServerSettings;
                    loParams[2] = sServerRFPCode;
                    loParams[3] = sServerAvailableSettings;
                    loParams[4] = sServerAvailableRFPs;

                    iFinish = m_oActivity.m_oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "RetrieveUserSettings", ref loParams, ref m_oActivity.m_sLastError);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Retrieve User Settings failed: " + m_oActivity.m_sLastError;
                        return 1;
                    }
                    sServerSettings = (string)loParams[1];
                    sServerRFPCode = (string)loParams[2];
                    sServerAvailableSettings = (string)loParams[3];
                    sServerAvailableRFPs = (string)loParams[4];

                    Common.logMsg("readUserSettingsFromServer: sServerSettings = " + sServerSettings);
                    Common.logMsg("readUserSettingsFromServer: sServerRFPCode = " + sServerRFPCode);
                    Common.logMsg("readUserSettingsFromServer: sServerAvailableSettings = " + sServerAvailableSettings);
                    Common.logMsg("readUserSettingsFromServer: sServerAvailableRFPs = " + sServerAvailableRFPs);

                    // The server masks replace the defaults set in readSettings.
                    m_oActivity.m_sAvailableSettings = sServerAvailableSettings;
                    m_oActivity.m_sAvailableRFPs = sServerAvailableRFPs;

                    // The server values are saved before the merge below, so getSettings() in the
                    // loop returns the server settings.
                    m_oActivity.m_oAppPreferences.putSettings(sServerSettings);
                    m_oActivity.m_oAppPreferences.putRFP(sServerRFPCode);

                    // The first mask character picks the mode: "1" or "2" forces that value and
                    // "3" keeps the stored first character. Example: settings "21110" with mask
                    // "30101" becomes "20100", since each "0" in the mask forces a "0" and each
                    // other character keeps the stored one.
                    if (m_oActivity.m_sAvailableSettings.Substring(0, 1).Equals("1"))
                        sFinalSettings = "1";
                    else if (m_oActivity.m_sAvailableSettings.Substring(0, 1).Equals("2"))
                        sFinalSettings = "2";
                    if (m_oActivity.m_sAvailableSettings.Substring(0, 1).Equals("3"))
                        sFinalSettings = m_oActivity.m_oAppPreferences.getSettings().Substring(0, 1);

                    // The loop length comes from the stored settings, not from the mask. A mask
                    // shorter than the stored settings throws in Substring, and the catch reports
                    // failure. A first mask character other than "1", "2" or "3" leaves
                    // sFinalSettings empty before the loop.
                    for (int i = 1; i < m_oActivity.m_oAppPreferences.getSettings().Length; i++)
                    {
                        if (m_oActivity.m_sAvailableSettings.Substring(i, 1).Equals("0"))
                            sFinalSettings = sFinalSettings + "0";
                        else
                            sFinalSettings = sFinalSettings + m_oActivity.m_oAppPreferences.getSettings().Substring(i, 1);
                    }

                    // The merged settings replace the stored ones and are what DoOneSubmission
                    // sends.
                    m_oActivity.m_oAppPreferences.putSettings(sFinalSettings);
                    Common.logMsg("readUserSettingsFromServer: m_oActivity.m_sSettings = " + m_oActivity.m_oAppPreferences.getSettings());

                    // Positions 8 and 14 of the RFP mask are always switched off, matching codes
                    // "008" and "014" in m_sRFPCodeList. An all-ones mask "1111111111111111"
                    // becomes "1111111011111011".
                    m_oActivity.m_sAvailableRFPs = m_oActivity.m_sAvailableRFPs.Substring(0, int.Parse("008") - 1) + "0" + m_oActivity.m_sAvailableRFPs.Substring(int.Parse("008"));
                    m_oActivity.m_sAvailableRFPs = m_oActivity.m_sAvailableRFPs.Substring(0, int.Parse("014") - 1) + "0" + m_oActivity.m_sAvailableRFPs.Substring(int.Parse("014"));
                    Common.logMsg("readUserSettingsFromServer: m_oActivity.m_sAvailableRFPs = " + m_oActivity.m_sAvailableRFPs);

                    // When the stored RFP's own position is now "0", the default RFP replaces it;
                    // for example "008" always falls back, since position 8 was just cleared.
                    if (m_oActivity.m_sAvailableRFPs.Substring(int.Parse(m_oActivity.m_oAppPreferences.getRFP()) - 1, 1).Equals("0"))
                    {
                        m_oActivity.m_oAppPreferences.putRFP(Constants.sDEFAULTRFP);
                    }

                    Common.logMsg("readUserSettingsFromServer: m_oActivity.m_sRFPCode = " + m_oActivity.m_oAppPreferences.getRFP());
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// OnPostExecute
            ///     Return from async task to set up the transaction list, registration and password checks.
            /// </summary>
            /// <param name="result">Returned status level.</param>
            protected override void OnPostExecute(int result)
            {
                // Holds the status of screen setup.
                int iFinish = 0;

                // Clearing the reference first marks init as finished, whatever happens next.
                m_oActivity.m_oInitTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);

                Common.logMsg("InitTask OnPostExecute");
                if (result == 0)
                {
                    /// Create & initialize transaction adapter.
                    Common.logMsg("InitTask OnPostExecute tx adapter");
                    // The adapter is built on the activity's own list object, so later changes to
                    // m_oTransactions show after NotifyDataSetChanged.
                    m_oActivity.m_oAdapter = new TransactionAdapter(m_oActivity, m_oActivity.m_oTransactions);
                    m_oActivity.m_oAdapter.setNumResultTypes(m_oActivity.m_iNumResultTypes);
                    m_oActivity.m_oAdapter.setResultTypes(m_oActivity.m_sResultTypes);
                    m_oActivity.m_oAdapter.setHideNameColumn(m_oActivity.m_bHideNameColumn);
                    m_oActivity.m_oAdapter.setShowDateColumn(m_oActivity.m_bShowDateColumn);
                    m_oActivity.m_lvTransactions.Adapter = m_oActivity.m_oAdapter;

                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "");

                    // Allow timer process
                    m_oActivity.m_bInited = true;

                    // An unregistered device goes to registration; its result case sets up the
                    // screen and starts the timer.
                    if (!m_oActivity.IsDeviceRegistered())
                    {
                        Common.logMsg("InitTask OnPostExecute m_oActivity.IsDeviceRegistered() = " + m_oActivity.IsDeviceRegistered());
                        Common.logMsg("InitTask OnPostExecute go to Registration");
                        Common.logMsg("InitTask OnPostExecute go to Registration URL = " + m_oActivity.m_sURL);

                        Intent intentRegistration = new Intent(m_oActivity, typeof(RegistrationActivity));
                        intentRegistration.PutExtra("U_ID", m_oActivity.m_sU_ID);
                        intentRegistration.PutExtra("DeviceType", m_oActivity.m_sDeviceType);
                        m_oActivity.StartActivityForResult(intentRegistration, ACTIVITYREGISTRATION);
                        return;
                    }
                    else
                    {
                        // An expired password forces the change screen now; its result case sets
                        // up the screen and the timer.
                        if (m_oActivity.m_bPasswordExpired)
                        {
                            Common.logMsg("InitTask OnPostExecute m_oActivity.m_bPasswordExpired = " + m_oActivity.m_bPasswordExpired);
                            Common.makeToast(m_oActivity, m_oActivity.m_sPasswordMsg, ToastLength.Short);
                            Intent oIntent = new Intent(m_oActivity, typeof(PasswordChangeActivity));
                            oIntent.PutExtra("Username", m_oActivity.m_sUsername);
                            oIntent.PutExtra("U_ID", m_oActivity.m_sU_ID);
                            m_oActivity.StartActivityForResult(oIntent, ACTIVITYPASSWORDCHANGE);
                            return;
                        }
                        else if (m_oActivity.m_bPasswordExpireWarning)
                        {
                            Common.logMsg("InitTask OnPostExecute m_oActivity.m_bPasswordExpireWarning = " + m_oActivity.m_bPasswordExpireWarning);

                            Dialog oDialog = new Dialog(m_oActivity);
                            oDialog.SetContentView(Resource.Layout.PasswordExpire);
                            oDialog.SetTitle("Password Expiration");
                            TextView txtMsg = (TextView)oDialog.FindViewById(Resource.Id.txtMessage);
                            txtMsg.SetText(m_oActivity.m_sPasswordMsg, TextView.BufferType.Normal);
                            Button btnNo = (Button)oDialog.FindViewById(Resource.Id.btnNo);
                            Button btnYes = (Button)oDialog.FindViewById(Resource.Id.btnYes);

                            // Show does not wait for an answer, so screen setup and the timer
                            // below start at once; YES opens the password change on top of the
                            // ready screen.
                            AlertDialog.Builder dlgAlert = new AlertDialog.Builder(m_oActivity);
                            dlgAlert.SetTitle("Password Expiration");
                            dlgAlert.SetMessage(m_oActivity.m_sPasswordMsg);
                            dlgAlert.SetPositiveButton("YES", (senderAlert, args) =>
                            {
                                Intent oIntent = new Intent(m_oActivity, typeof(PasswordChangeActivity));
                                oIntent.PutExtra("Username", m_oActivity.m_sUsername);
                                oIntent.PutExtra("U_ID", m_oActivity.m_sU_ID);
                                m_oActivity.StartActivityForResult(oIntent, ACTIVITYPASSWORDCHANGE);
                            });
                            // NO only closes the dialog.
                            dlgAlert.SetNegativeButton("NO", (senderAlert, args) =>
                            {
                            });
                            dlgAlert.Show();
                        }
                        else if (m_oActivity.m_bWarning)
                        {
                            Common.logMsg("InitTask OnPostExecute m_oActivity.m_bWarning = " + m_oActivity.m_bWarning);
                            Common.makeToast(m_oActivity, m_oActivity.m_sPasswordMsg, ToastLength.Short);
                        }

                        // Reached for a registered device after any warning, and for an expired
                        // password only after the change screen returns.
                        Common.logMsg("InitTask OnPostExecute doScreenSetup");
                        iFinish = m_oActivity.doScreenSetup();
                        if (iFinish != 0)
                        {
                            Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, m_oActivity.m_sLastError);
                            return;
                        }

                        // Capture is enabled only after the header row is built.
                        Common.setEnabled(m_oActivity, m_oActivity.m_btnCaptureOne, true);

                        /// Turn timer processing on.
                        Common.logMsg("InitTask OnPostExecute StartTimer");
                        m_oActivity.StartTimer();
                    }
                    return;
                }

                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "");
                // The failure alert shows the device id in the title and the error with the URL,
                // so a wrong server can be spotted.
                Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.app_name) + ": DID - " + m_oActivity.m_oAppPreferences.getDeviceId(), m_oActivity.m_sLastError + System.Environment.NewLine + System.Environment.NewLine + "URL:" + System.Environment.NewLine + m_oActivity.m_sURL);
            }

            /// <summary>
            /// OnCancelled (InitTask)
            ///     Async cancel for initialization task.
            /// </summary>
            protected override void OnCancelled()
            {
                // Clears the reference, hides progress and clears the status line.
                m_oActivity.m_oInitTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);
                // The cancel alert is kept back when the URL check asked for the cancel.
                Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, "");

                if (!m_oActivity.m_bCheckInit)
                    Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.app_name), "Init Cancelled");
            }
        }

        /// <summary>
        /// SearchTask
        ///     Class to perform transaction submission and review polling.
        /// </summary>
        public class SearchTask : AsyncTask<string, int, int>
        {
            /// <summary>
            /// m_oActivity
            ///     Reference to calling activity.
            /// </summary>
            private MainActivity m_oActivity = null;

            /// <summary>
            /// Class constructor. 
            /// </summary>
            /// <param name="oActivity">Must pass calling activity.</param>
            public SearchTask(MainActivity oActivity)
            {
                m_oActivity = oActivity;
            }

            /// <summary>
            /// RunInBackground
            ///     Async task for transaction searches.  Searches for transactions and sends to server for processing.
            /// </summary>
            /// <param name="params">String parameters--ignored.</param>
            /// <returns>0 to continue processing; 1 to stop processing.</returns>
            protected override int RunInBackground(params string[] @params)
            {
                // Sends one pending transaction and then any pending reviews. Returns 1 on the
                // first failure, with m_bError set for OnPostExecute.
                int iFinish = 0;

                // The error flag is reset at the start of each run.
                m_oActivity.m_bError = false;

                // Without a device id, a logged-in user or a registration the run does nothing and
                // reports success.
                if (string.IsNullOrEmpty(m_oActivity.m_oAppPreferences.getDeviceId()) || string.IsNullOrEmpty(m_oActivity.m_sUsername) || !m_oActivity.IsDeviceRegistered())
                    return 0;

                // Submissions go before reviews, and a failed submission stops the run, so reviews
                // wait until a submission gets through.
                iFinish = PollForSubmissions();
                if (iFinish != 0)
                {
                    m_oActivity.m_bError = true;
                    return 1;
                }

                iFinish = PollForReviewsToSend();
                if (iFinish != 0)
                {
                    m_oActivity.m_bError = true;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// PollForSubmissions (SearchTask)
            ///     Determine next transaction to submit and perform.
            /// </summary>
            /// <returns>0 for success; 1 for fail.</returns>
            private int PollForSubmissions()
            {
                // Sends the first unsent transaction in list order, which is the newest since the
                // list is newest first, and stops after that one. Whether or not the send works,
                // the entry is marked sent and its response complete, so a failed send stays
                // failed until Retry clears it.
                Transaction oTransaction = null;
                int iFinish = 0;
                // One pending and one success slot per result type, all false.
                bool[] bPending = new bool[m_oActivity.m_iNumResultTypes];
                bool[] bSuccess = new bool[m_oActivity.m_iNumResultTypes];

                try
                {
                    for (int iTransaction = 0; iTransaction < m_oActivity.m_oTransactions.Count; iTransaction++)
                    {
                        oTransaction = m_oActivity.m_oTransactions[iTransaction];
                        if (!oTransaction.getSent())
                        {
                            // Sending is set before the call and cleared after it, so a tap during
                            // the send shows "Record is sending.".
                            oTransaction.setDTSendStart(System.DateTime.Now);
                            oTransaction.setSending(true);
                            iFinish = DoOneSubmission(oTransaction);
                            oTransaction.setSent(true);
                            oTransaction.setSending(false);
                            Java.Util.Arrays.Fill(bPending, false);
                            oTransaction.setPending(bPending);
                            oTransaction.setDTSendComplete(System.DateTime.Now);
                            oTransaction.setResponseComplete(true);
                            oTransaction.setDTResponse(System.DateTime.Now);
                            oTransaction.setDTResponseComplete(System.DateTime.Now);

                            // A send that produced a result marks a new hit and requests response
                            // feedback; a failure marks every result type unsuccessful and stores
                            // the error text.
                            if (iFinish == 0)
                            {
                                /// reset for next transaction
                                m_oActivity.m_bNewResponse = true;
                                oTransaction.setNewHit(true);
                            }
                            else /// error during transaction processing..not a response
                            {
                                Java.Util.Arrays.Fill(bSuccess, false);
                                oTransaction.setResultTypeSuccess(bSuccess);
                                oTransaction.setErrorMsg(m_oActivity.m_sLastError);
                                oTransaction.setError(true);
                            }

                            // The update saves the outcome and flags a redraw; if it fails the run
                            // stops with 1.
                            iFinish = m_oActivity.TransactionUpdate(oTransaction);
                            if (iFinish != 0)
                                return 1;

                            /// Only perform one submission at a time.
                            break;
                        }
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Builds a data row from the stored prints and match data, sends it with the
            /// registration and settings values as one synchronous "SubmitAndWaitVersion300"
            /// request, and reads the reply row into the transaction. Returns 0 on success, 1 with
            /// m_sLastError set on failure.
            /// </summary>
            private int DoOneSubmission(Transaction oTransaction)
            {
                object[] oRequestParams = null;
                object[] oDataRow = null;
                byte[] bBytes = null;

                bool bHitRISC = false;
                bool bHitVALVARO = false;
                string sResult = string.Empty;
                int[] iNumHits = null;
                int iFinish = 0;

                try
                {
                    Common.logMsg("m_oActivity.m_sFieldsConcatenatedToSend = " + m_oActivity.m_sFieldsConcatenatedToSend);
                    Common.logMsg("m_oActivity.m_sFields.Length = " + m_oActivity.m_sFields.Length);

                    /// Build data row for new transaction submit.
                    oDataRow = new object[m_oActivity.m_sFields.Length];

                    // The BMP file, not the WSQ file, is read and sent as the first print.
                    iFinish = Common.readFile(oTransaction.getFinger1FileNameBMP(), ref bBytes, ref m_oActivity.m_sLastError);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Error reading fp1 file for submissions: " + m_oActivity.m_sLastError;
                        return 1;
                    }
                    // Fields are placed by name through m_sFields, so "Print01" lands in its slot
                    // of the row.
                    Common.setFieldValue("Print01", m_oActivity.m_sFields, oDataRow, bBytes);
                    bBytes = null;

                    Common.setFieldValue("Print01Finger", m_oActivity.m_sFields, oDataRow, oTransaction.getFinger1().ToString());

                    // Match sends the first print plus the match value in the slot named by the
                    // match key; otherwise the second print and its finger number are sent.
                    if (oTransaction.getMatch())
                    {
                        Common.logMsg("Match (" + oTransaction.getMatchKey() + " = " + oTransaction.getMatchValue() + ")");
                        Common.setFieldValue(oTransaction.getMatchKey(), m_oActivity.m_sFields, oDataRow, oTransaction.getMatchValue());
                    }
                    else if (!oTransaction.getMatch())
                    {
                        iFinish = Common.readFile(oTransaction.getFinger2FileNameBMP(), ref bBytes, ref m_oActivity.m_sLastError);
                        if (iFinish != 0)
                        {
                            m_oActivity.m_sLastError = "Error reading fp2 file for submissions: " + m_oActivity.m_sLastError;
                            return 1;
                        }
                        Common.setFieldValue("Print02", m_oActivity.m_sFields, oDataRow, bBytes);
                        bBytes = null;

                        Common.setFieldValue("Print02Finger", m_oActivity.m_sFields, oDataRow, oTransaction.getFinger2().ToString());
                    }

                    // Request layout: user id, a false flag, agency ORI, device ORI, device
                    // mnemonic, device identifier, device type, RFP, settings, the field names and
                    // the data row.
                    oRequestParams = new object[11];
                    oRequestParams[0] = m_oActivity.m_sU_ID;
                    oRequestParams[1] = false;
                    oRequestParams[2] = m_oActivity.m_sAgencyORI;
                    oRequestParams[3] = m_oActivity.m_sDeviceORI;
                    oRequestParams[4] = m_oActivity.m_sDeviceMnemonic;
                    oRequestParams[5] = m_oActivity.m_sDeviceIdentifier;
                    oRequestParams[6] = m_oActivity.m_oAppPreferences.getDeviceType();
                    oRequestParams[7] = m_oActivity.m_oAppPreferences.getRFP();
                    oRequestParams[8] = m_oActivity.m_oAppPreferences.getSettings();
                    // The field names go with a leading comma, for example ",Result,FBI,SID,...".
                    oRequestParams[9] = "," + m_oActivity.m_sFieldsConcatenatedToSend;
                    oRequestParams[10] = oDataRow;

                    iFinish = m_oActivity.m_oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "SubmitAndWaitVersion300", ref oRequestParams, ref m_oActivity.m_sLastError);
                    if (iFinish != 0)
                    {
                        Common.logMsg("DoOneSubmission err: " + m_oActivity.m_sLastError);
                        m_oActivity.m_sLastError = "Search error: " + m_oActivity.m_sLastError;
                        // A failed request stores "Error" as both result and message, and
                        // PollForSubmissions then marks the transaction as an error.
                        oTransaction.setResult("Error");
                        oTransaction.setMessage("Error");
                        return 1;
                    }

                    // The server returns its reply as the same row layout in slot 10, and the
                    // values below are read from it by field name.
                    oDataRow = (object[])oRequestParams[10];

                    oTransaction.setTCN((string)Common.getFieldValue("TCN", m_oActivity.m_sFields, oDataRow));
                    oTransaction.setMessage((string)Common.getFieldValue("Message", m_oActivity.m_sFields, oDataRow));

                    oTransaction.setRISCResult((string)Common.getFieldValue("RISCResult", m_oActivity.m_sFields, oDataRow));
                    oTransaction.setRISCIdFlag((string)Common.getFieldValue("RISCIdFlag", m_oActivity.m_sFields, oDataRow));
                    oTransaction.setRISCAction((string)Common.getFieldValue("RISCAction", m_oActivity.m_sFields, oDataRow));

                    // Both flags start false, so a RISCResult other than the four letters below
                    // counts as no RISC hit.
                    bHitVALVARO = false;
                    bHitRISC = false;
                    // Maps the RISC result letter to a hit flag: "R" and "Y" count as hits, while
                    // "G" and "T" do not. Any other letter leaves bHitRISC false.
                    if (oTransaction.getRISCResult().Equals("R"))
                    {
                        bHitRISC = true;
                    }
                    else if (oTransaction.getRISCResult().Equals("G"))
                    {
                        bHitRISC = false;
                    }
                    else if (oTransaction.getRISCResult().Equals("Y"))
                    {
                        bHitRISC = true;
                    }
                    else if (oTransaction.getRISCResult().Equals("T"))
                    {
                        bHitRISC = false;
                    }

                    // The Message field decides the VALVARO hit. RISC and VALVARO stay separate
                    // results.
                    iFinish = HandleInitialFalconResultValue(oTransaction, ref oDataRow, ref bHitVALVARO);
                    // A failure in the Message check stops the submission with that code.
                    if (iFinish != 0) return iFinish;

                    // The array holds one slot per result type, in m_sResultTypes order: index 0
                    // is VALVARO and index 1 is RISC.
                    iNumHits = new int[2];
                    // The two flags are combined into the result text and per-type hit counts; for
                    // example RISC "Y" with Message "NO HIT" gives "Hit (RISC)" with counts {0,
                    // 1}.
                    if (bHitRISC || bHitVALVARO)
                    {
                        if (bHitRISC && !bHitVALVARO)
                        {
                            sResult = "Hit (RISC)";
                            iNumHits[0] = 0;
                            iNumHits[1] = 1;
                        }
                        else if (!bHitRISC && bHitVALVARO)
                        {
                            sResult = "Hit (VALVARO)";
                            iNumHits[0] = 1;
                            iNumHits[1] = 0;
                        }
                        else if (bHitRISC && bHitVALVARO)
                        {
                            sResult = "Hit (RISC, VALVARO)";
                            iNumHits[0] = 1;
                            iNumHits[1] = 1;
                        }
                    }
                    else
                    {
                        sResult = "No Hit";
                        iNumHits[0] = 0;
                        iNumHits[1] = 0;
                    }

                    Common.logMsg("DoOneSubmission sResult = " + sResult);
                    oTransaction.setResult(sResult);
                    oTransaction.setNumHits(iNumHits);

                    // The starting review description is set from the same Message.
                    iFinish = HandleInitialReviewSet(oTransaction, ref oDataRow);
                    if (iFinish != 0) return iFinish;
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Sets bHit from the Message. The no-hit list is tested first so "NO HIT" is not
            /// caught by the "HIT" check; "AMBIGUOUS" counts as a hit; any other text leaves bHit
            /// as the caller set it. A null Message throws inside the no-hit check and returns 1.
            /// </summary>
            private int HandleInitialFalconResultValue(Transaction oTransaction, ref object[] oDataRow, ref bool bHit)
            {
                string sResult = string.Empty;
                try
                {
                    sResult = oTransaction.getMessage();

                    if (IsResponseNoHitMessage(sResult))
                    {
                        bHit = false;
                    }
                    else if (sResult.ToUpper().Contains("AMBIGUOUS"))
                    {
                        bHit = true;
                    }
                    else if (sResult.ToUpper().Contains("HIT"))
                    {
                        bHit = true;
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Sets the starting review description from the Message. The tests run in order:
            /// no-hit list, "AMBIGUOUS", "REG_ERR", "ERROR", then "HIT". So "HIT ERROR" gets the
            /// Other description, since ERROR is tested first, and text matching none of them
            /// leaves the description empty.
            /// </summary>
            private int HandleInitialReviewSet(Transaction oTransaction, ref object[] oDataRow)
            {
                string sResult = string.Empty;

                try
                {
                    /// Intialize blank review description.
                    sResult = oTransaction.getMessage();
                    oTransaction.setReviewDescription("");

                    if (IsResponseNoHitMessage(sResult))
                    {
                        oTransaction.setReviewDescription(m_oActivity.m_sNoHITReviewDescription);
                    }
                    else if (sResult.ToUpper().Contains("AMBIGUOUS"))
                    {
                        oTransaction.setReviewDescription(m_oActivity.m_sOtherReviewDescription);
                    }
                    else if (sResult.ToUpper().Contains("REG_ERR"))
                    {
                        oTransaction.setReviewDescription(m_oActivity.m_sOtherReviewDescription);
                    }
                    else if (sResult.ToUpper().Contains("ERROR"))
                    {
                        oTransaction.setReviewDescription(m_oActivity.m_sOtherReviewDescription);
                    }
                    else if (sResult.ToUpper().Contains("HIT"))
                    {
                        oTransaction.setReviewDescription(m_oActivity.m_sDefaultHITReviewDescription);
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// True only when the whole message, trimmed and upper-cased, equals one of the listed
            /// no-hit replies; the spaces after the commas in the list are removed by Trim.
            /// </summary>
            private bool IsResponseNoHitMessage(string sMessage)
            {
                string[] oPossibleNoHitResponses = null;
                oPossibleNoHitResponses = m_oActivity.m_sPossibleNoHitResponses.Split(new char[] { ',' });

                for (int i = 0; i < oPossibleNoHitResponses.Length; i++)
                {
                    if (sMessage.ToUpper().Trim().Equals(oPossibleNoHitResponses[i].ToUpper().Trim()))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Sends every transaction marked for review in list order; the first failure stops the
            /// run and leaves that transaction marked, so it is sent again on a later run.
            /// </summary>
            private int PollForReviewsToSend()
            {
                Transaction oTransaction = null;
                int iFinish = 0;

                try
                {
                    for (int iTransaction = 0; iTransaction < m_oActivity.m_oTransactions.Count; iTransaction++)
                    {
                        oTransaction = m_oActivity.m_oTransactions[iTransaction];
                        if (oTransaction.getSendReviewToServer())
                        {
                            iFinish = SendReviewToServer(oTransaction);
                            if (iFinish != 0)
                            {
                                /// leave the send pending to send again
                                return iFinish;
                            }

                            // The mark is cleared only after the server accepted the review, then
                            // saved with TransactionUpdate.
                            oTransaction.setSendReviewToServer(false);

                            iFinish = m_oActivity.TransactionUpdate(oTransaction);
                            if (iFinish != 0)
                                return 1;
                        }
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            /// <summary>
            /// Sends one review as "ReviewTransactionWithRefNum": user id, TCN, comment, case
            /// number, reference number and description. Returns 0 on success or the failing code
            /// with m_sLastError set.
            /// </summary>
            private int SendReviewToServer(Transaction oTransaction)
            {
                object[] loParams = null;
                int iFinish = 0;

                try
                {
                    Common.logMsg("SendReviewToServer Case No: " + oTransaction.getReviewCaseNumber());
                    Common.logMsg("SendReviewToServer Ref No: " + oTransaction.getReviewReferenceNumber());
                    Common.logMsg("SendReviewToServer Desc: " + oTransaction.getReviewDescription());
                    Common.logMsg("SendReviewToServer Com: " + oTransaction.getReviewComment());

                    loParams = new object[6];
                    loParams[0] = m_oActivity.m_sU_ID;
                    loParams[1] = oTransaction.getTCN();
                    loParams[2] = oTransaction.getReviewComment().ToString();
                    loParams[3] = oTransaction.getReviewCaseNumber().ToString();
                    loParams[4] = oTransaction.getReviewReferenceNumber().ToString();
                    loParams[5] = oTransaction.getReviewDescription().ToString();

                    // The TCN from the search reply identifies which server transaction the review
                    // belongs to.
                    iFinish = m_oActivity.m_oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "ReviewTransactionWithRefNum", ref loParams, ref m_oActivity.m_sLastError);
                    if (iFinish != 0)
                    {
                        m_oActivity.m_sLastError = "Review Error: " + m_oActivity.m_sLastError;
                        return iFinish;
                    }
                }
                catch (Exception oException)
                {
                    m_oActivity.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + oException.Message;
                    return 1;
                }

                return 0;
            }

            protected override void OnPostExecute(int result)
            {
                // Clearing the reference lets the timer start the next SearchTask on a later tick.
                m_oActivity.m_oSearchTask = null;

                // Remove process screen
                m_oActivity.showProgress(false);

                // Errors from the run are shown on the status line once, then the flag is cleared.
                if (m_oActivity.m_bError)
                {
                    Common.setText(m_oActivity, m_oActivity.m_txtStatusMessage, m_oActivity.m_sLastError);
                    m_oActivity.m_bError = false;
                }
            }

            /// <summary>
            /// Clearing the reference lets the timer start a new search on a later tick.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oSearchTask = null;
            }
        }

        #endregion asynctask
    }
}
