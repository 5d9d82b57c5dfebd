/*
 * Collects three security questions and answers for a user and saves them through the clsFPS web
 * service on a background task. OnCreate takes the server URL, the username and two index-aligned
 * arrays of question texts and group numbers from the launching intent, and fills one spinner for
 * each group. Pressing Next (or the Up button) validates the form, cross-fades to a status view
 * and starts EnrollQuestionTask. The task saves questions 1 to 3 in order and then asks the
 * service whether the user now has questions enrolled. Its result is returned to the caller as an
 * activity result with an "Enrolled" extra, or shown in an alert on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Views;
using Android.Widget;

namespace SoldeMex
{
    /// <summary>
    /// Because orientation and screen-size changes are handled by the activity itself, rotating the
    /// device does not recreate it, so a running EnrollQuestionTask and the spinner and answer
    /// state survive rotation.
    /// </summary>
    [Activity(Label = "EnrollQuestionsInstructionsActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class EnrollQuestionsInstructionsActivity : Activity, Android.Animation.Animator.IAnimatorListener
    {
        private AppPreferences m_oAppPreferences;
        private EnrollQuestionTask m_oEnrollQuestionTask = null;

        private string m_sURL = "";
        /// <summary>
        /// Derived from m_sURL in OnCreate by swapping the service path; used by doEnrollQuestions.
        /// </summary>
        private string m_sFPSURL = "";
        /// <summary>
        /// Written by setInstructionsMessage and by the background task, and read by OnPostExecute
        /// to fill the error alert.
        /// </summary>
        private string m_sLastError = "";
        /// <summary>
        /// Remembers the last showProgress direction so OnAnimationEnd knows which view to leave
        /// visible.
        /// </summary>
        bool m_bShow;
        string m_sUsername;

        private View m_oLayoutFormView;
        private View m_oLayoutStatusView;
        private TextView m_txtStatus;
        private TextView m_txtInstructions;
        Spinner m_spinQuestion1;
        Spinner m_spinQuestion2;
        Spinner m_spinQuestion3;
        private EditText m_txtQuestionAnswer1;
        private EditText m_txtQuestionAnswer2;
        private EditText m_txtQuestionAnswer3;
        private Button m_btnNext;

        /// <summary>
        /// Index-aligned with m_sQuestions: entry i says which spinner (1, 2 or 3) question i
        /// belongs to.
        /// </summary>
        int[] m_iQuestionNumbers;
        string[] m_sQuestions;
        int m_iQuestionTotal;
        /// <summary>
        /// Filled by reference in getUserEnrolledQuestions from the service's UserQuestionFound
        /// reply.
        /// </summary>
        bool m_bUserQuestionsEnrolled = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.title_activity_main);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.activity_questions_instructions);

            m_oAppPreferences = new AppPreferences(this);

            m_sURL = this.Intent.GetStringExtra("URL");
            m_sFPSURL = m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx");

            m_iQuestionNumbers = this.Intent.GetIntArrayExtra("QuestionNumbers");
            m_sQuestions = this.Intent.GetStringArrayExtra("Questions");
            m_iQuestionTotal = this.Intent.GetIntExtra("QuestionTotal", 0) ;

            Common.logMsg("EnrollQuestionsInstructions: m_sURL = " + m_sURL);

            m_sUsername = this.Intent.GetStringExtra("Username");

            m_oLayoutFormView = FindViewById<View>(Resource.Id.activity_enroll_wiz_dialog);
            m_oLayoutStatusView = FindViewById<View>(Resource.Id.enroll_wiz_status);
            m_txtStatus = FindViewById<TextView>(Resource.Id.enroll_wiz_status_message);

            m_txtInstructions = FindViewById<TextView>(Resource.Id.txtEnrollInstructionsMessage);

            m_spinQuestion1 = FindViewById<Spinner>(Resource.Id.spinQuestion1);
            m_txtQuestionAnswer1 = FindViewById<EditText>(Resource.Id.txtQuestionAnswer1);

            m_spinQuestion2 = FindViewById<Spinner>(Resource.Id.spinQuestion2);
            m_txtQuestionAnswer2 = FindViewById<EditText>(Resource.Id.txtQuestionAnswer2);

            m_spinQuestion3 = FindViewById<Spinner>(Resource.Id.spinQuestion3);
            m_txtQuestionAnswer3 = FindViewById<EditText>(Resource.Id.txtQuestionAnswer3);

            m_btnNext = FindViewById<Button>(Resource.Id.btnNext);

            // Runs before the spinners are filled, but only needs m_iQuestionTotal, which is
            // already read. A total of 0 shows the "no security questions" text.
            setInstructionsMessage();

            Button btnNext = FindViewById<Button>(Resource.Id.btnNext);
            btnNext.Click += delegate { btnNext_Click(FindViewById<Button>(Resource.Id.btnNext)); };

            // With a total of 0, or an empty question array, the spinners get no adapter. Their
            // SelectedItem then stays null, and btnNext_Click rejects the form with "You must
            // select three questions."
            if(m_iQuestionTotal > 0)
            {
                List<string> oQuestions = m_sQuestions.ToList<string>();

                List<String> oQuestions1 = new List<String>();
                List<String> oQuestions2 = new List<String>();
                List<String> oQuestions3 = new List<String>();

                if(oQuestions.Count > 0)
                {
                    // Each spinner starts with a "Select" placeholder entry, which btnNext_Click
                    // treats as no choice.
                    oQuestions1.Add("Select");
                    oQuestions2.Add("Select");
                    oQuestions3.Add("Select");

                    // Each question is placed in a spinner by the group number at the same index,
                    // and numbers other than 1 to 3 are dropped. For example, numbers [1,2,1,3]
                    // with questions [A,B,C,D] give spinner 1 "Select, A, C", spinner 2 "Select,
                    // B" and spinner 3 "Select, D".
                    for (int i = 0; i < oQuestions.Count; i++)
                    {
                        if (m_iQuestionNumbers[i] == 1)
                            oQuestions1.Add(oQuestions[i]);
                        else if (m_iQuestionNumbers[i] == 2)
                            oQuestions2.Add(oQuestions[i]);
                        else if (m_iQuestionNumbers[i] == 3)
                            oQuestions3.Add(oQuestions[i]);
                    }

                    ArrayAdapter<String> adapter1 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, oQuestions1);
                    adapter1.SetDropDownViewResource(Resource.Layout.spinner_item);
                    m_spinQuestion1.Adapter = adapter1;
                    m_spinQuestion1.Prompt = "Select";

                    ArrayAdapter<String> adapter2 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, oQuestions2);
                    adapter2.SetDropDownViewResource(Resource.Layout.spinner_item);
                    m_spinQuestion2.Adapter = adapter2;

                    ArrayAdapter<String> adapter3 = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, oQuestions3);
                    adapter3.SetDropDownViewResource(Resource.Layout.spinner_item);
                    m_spinQuestion3.Adapter = adapter3;
                }
            }
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.task_enroll_wiz, menu);
            return true;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // The skip item from the task_enroll_wiz menu is hidden every time the menu is
            // prepared.
            IMenuItem item = menu.FindItem(Resource.Id.action_skip);
            item.SetVisible(false);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handle item selection
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The Up button does not navigate back; it runs the same validation and submit
                    // as Next.
                    btnNext_Click(null);
                    return true;
                case Resource.Id.action_skip:
                    {
                        // Tells the caller that enrollment was skipped rather than completed, with
                        // Enrolled set to false.
                        Intent data = new Intent();

                        data.PutExtra("SkipQuestionEnrollment", true);
                        data.PutExtra("Enrolled", false);
                        this.SetResult(Result.Ok, data);
                        Finish();

                        return true;
                    }
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
        /// <summary>
        /// Checks run in order, and the first one that fails shows an alert and returns without
        /// starting the task. First, all spinners must have a selection. Next, none may still show
        /// "Select". Then all answers must be non-empty. Last, no two answers may match ignoring
        /// case, so "Rex" and "rex" are rejected. Answers are compared as typed, without trimming.
        /// </summary>
        public void btnNext_Click(View view)
        {
            if((this.m_spinQuestion1.SelectedItem == null) || (this.m_spinQuestion2.SelectedItem == null) || (this.m_spinQuestion3.SelectedItem == null))
            {
                Common.makeAlert(this, "Security Questions", "You must select three questions.");
                return;
            }

            if(this.m_spinQuestion1.SelectedItem.ToString().Equals("Select") || this.m_spinQuestion2.SelectedItem.ToString().Equals("Select") || this.m_spinQuestion3.SelectedItem.ToString().Equals("Select"))
            {
                Common.makeAlert(this, "Security Questions", "You must select three questions.");
                return;
            }

            if (m_txtQuestionAnswer1.Text.Equals("") || m_txtQuestionAnswer2.Text.Equals("") || m_txtQuestionAnswer3.Text.Equals(""))
            {
                Common.makeAlert(this, "Security Questions", "You must answer all three questions.");
                return;
            }

            if (m_txtQuestionAnswer1.Text.Equals(m_txtQuestionAnswer2.Text, StringComparison.OrdinalIgnoreCase)
            || m_txtQuestionAnswer1.Text.Equals(m_txtQuestionAnswer3.Text, StringComparison.OrdinalIgnoreCase)
            || m_txtQuestionAnswer2.Text.Equals(m_txtQuestionAnswer3.Text, StringComparison.OrdinalIgnoreCase))
            {
                Common.makeAlert(this, "Security Questions", "Your answers must be unique.");
                return;
            }

            showProgress(true);

            // A new task is built for each submit. OnPostExecute or OnCancelled clears the
            // reference again.
            m_oEnrollQuestionTask = new EnrollQuestionTask(this);
            m_oEnrollQuestionTask.Execute();
        }

        /// <summary>
        /// Returns 0 on success, or 1 with m_sLastError set if setting the text throws.
        /// </summary>
        int setInstructionsMessage()
        {
            try
            {
                if (this.m_iQuestionTotal == 0)
                {
                    Common.setText(this, m_txtInstructions, "The server has no security questions defined.");
                }
                else
                {
                    Common.setText(this, m_txtInstructions, "Select " + Constants.m_iNumRequiredUserEnrolledQuestions.ToString() + " security questions below. These will help verify your identity if your fingerprints are unavailable.");
                }
            }
            catch (Exception e)
            {
                this.m_sLastError = "Error (setInstructionsMessage): " + e.Message;
                return (1);
            }

            return (0);
        }

        /// <summary>
        /// Cross-fades between the form and the "Enrolling ..." status view over the platform's
        /// short animation time. Both views are made visible first so both fades can be seen, and
        /// OnAnimationEnd then hides whichever one faded out.
        /// </summary>
        void showProgress(bool bShow)
        {
            int shortAnimTime = Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);

            m_bShow = bShow;

            Common.setVisible(this, m_oLayoutStatusView, true);

            if (m_bShow)
            {
                Common.setText(this, m_txtStatus, "Enrolling ...");
            }

            // This activity is the listener for both animations, so OnAnimationEnd runs for each
            // one. It applies the same visibility both times.
            m_oLayoutStatusView.Animate().SetDuration(shortAnimTime).Alpha(bShow ? 1 : 0f).SetListener(this);

            Common.setVisible(this, m_oLayoutFormView, true);
            m_oLayoutFormView.Animate().SetDuration(shortAnimTime).Alpha(bShow ? 0 : 1f).SetListener(this);
        }

        public void OnAnimationStart(Android.Animation.Animator animation)
        {
        }

        public void OnAnimationRepeat(Android.Animation.Animator animation)
        {
        }

        public void OnAnimationCancel(Android.Animation.Animator animation)
        {
        }

        /// <summary>
        /// Sets the final visibility from m_bShow: status shown and form hidden while enrolling,
        /// and the reverse afterwards.
        /// </summary>
        public void OnAnimationEnd(Android.Animation.Animator animation)
        {
            Common.setVisible(this, m_oLayoutStatusView, m_bShow);
            Common.setVisible(this, m_oLayoutFormView, !m_bShow);
        }

        /// <summary>
        /// Keeps a reference to the owning activity. It reads the selected questions and typed
        /// answers from its views, and writes results and errors back into its fields.
        /// </summary>
        public class EnrollQuestionTask : AsyncTask<string, int, int>
        {
            private EnrollQuestionsInstructionsActivity m_oActivity;

            public EnrollQuestionTask(EnrollQuestionsInstructionsActivity oActivity)
            {
                this.m_oActivity = oActivity;
            }

            /// <summary>
            /// Returns 0 only if both service steps succeed. The first non-zero code stops the
            /// sequence, so the enrollment check runs only after all three saves succeed.
            /// </summary>
            protected override int RunInBackground(params string[] @params)
            {
                int iResult = 0;

                iResult = doEnrollQuestions();

                if (iResult != 0)
                    return (iResult);

                iResult = getUserEnrolledQuestions();

                if (iResult != 0)
                    return (iResult);

                return (0);
            }

            /// <summary>
            /// Saves the questions in order 1, 2, 3 with the spinner text as the question and the
            /// typed answer. It stops at the first non-zero service result and copies the service's
            /// LastError. Saves that already succeeded are not undone here. Any exception is turned
            /// into result 1 with its message.
            /// </summary>
            int doEnrollQuestions()
            {
                FPS.clsFPS oFingerprintServiceWrapper = null;
                int iResult = 0;

                string sUsername = m_oActivity.m_sUsername;
                string sQuestion = "";
                string sAnswer = "";
                int iQuestionNumber = 0;

                try
                {
                    Common.logMsg("EnrollQuestionsInstructions: doEnrollQuestion");

                    oFingerprintServiceWrapper = new FPS.clsFPS(m_oActivity.m_sFPSURL, 0);

                    iQuestionNumber = 1;
                    sQuestion = m_oActivity.m_spinQuestion1.SelectedItem.ToString();
                    sAnswer = m_oActivity.m_txtQuestionAnswer1.Text;
                    
                    iResult = oFingerprintServiceWrapper.UserQuestionSave(sUsername, iQuestionNumber, sQuestion, sAnswer);

                    if (iResult != 0)
                    {
                        m_oActivity.m_sLastError = oFingerprintServiceWrapper.LastError();
                        return (iResult);
                    }

                    iQuestionNumber = 2;
                    sQuestion = m_oActivity.m_spinQuestion2.SelectedItem.ToString();
                    sAnswer = m_oActivity.m_txtQuestionAnswer2.Text;

                    iResult = oFingerprintServiceWrapper.UserQuestionSave(sUsername, iQuestionNumber, sQuestion, sAnswer);

                    if (iResult != 0)
                    {
                        m_oActivity.m_sLastError = oFingerprintServiceWrapper.LastError();
                        return (iResult);
                    }

                    iQuestionNumber = 3;
                    sQuestion = m_oActivity.m_spinQuestion3.SelectedItem.ToString();
                    sAnswer = m_oActivity.m_txtQuestionAnswer3.Text;

                    iResult = oFingerprintServiceWrapper.UserQuestionSave(sUsername, iQuestionNumber, sQuestion, sAnswer);

                    if (iResult != 0)
                    {
                        m_oActivity.m_sLastError = oFingerprintServiceWrapper.LastError();
                        return (iResult);
                    }

                    return (0);
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (doEnrollQuestions): " + e.Message;
                    return (1);
                }
            }

            int getUserEnrolledQuestions()
            {
                FPS.clsFPS oFingerprintServiceWrapper = null;
                int iResult = 0;

                try
                {
                    // Builds the service URL again with the same lowercase-and-replace rule used
                    // for m_sFPSURL.
                    string sFPSURL = m_oActivity.m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx");

                    oFingerprintServiceWrapper = new FPS.clsFPS(sFPSURL, 0);

                    // The service writes its answer straight into the activity's
                    // m_bUserQuestionsEnrolled field through the ref argument.
                    iResult = oFingerprintServiceWrapper.UserQuestionFound(m_oActivity.m_sUsername, ref m_oActivity.m_bUserQuestionsEnrolled);

                    if (iResult != 0)
                    {
                        m_oActivity.m_sLastError = oFingerprintServiceWrapper.LastError();
                        return (iResult);
                    }

                    return (0);
                }
                catch (Exception e)
                {
                    m_oActivity.m_sLastError = "Error (getUserEnrolledQuestions): " + e.Message;
                    return (1);
                }
            }

           
            /// <summary>
            /// Runs back on the UI thread. It clears the task reference and fades the form back in.
            /// On success it returns Enrolled=true to the caller and closes. On failure it logs and
            /// alerts m_sLastError and leaves the form open, so the user can submit again.
            /// </summary>
            protected override void OnPostExecute(int result)
            {
                m_oActivity.m_oEnrollQuestionTask = null;
                m_oActivity.showProgress(false);

                if (result == 0)
                {
                    Common.logMsg("EnrollQuestionsInstructions: Questions enrolled");

                    m_oActivity.setInstructionsMessage();

                    Intent data = new Intent();

                    data.PutExtra("Enrolled", true);

                    m_oActivity.SetResult(Result.Ok, data);
                    m_oActivity.Finish();
                }
                else
                {
                    Common.logMsg("EnrollQuestionsInstructions: Question enroll error");
                    Common.logMsg(m_oActivity.m_sLastError);
                    Common.makeAlert(m_oActivity, m_oActivity.Resources.GetString(Resource.String.title_activity_main), m_oActivity.m_sLastError);
                  
                }
            }

            /// <summary>
            /// Clears the task reference and restores the form without setting an activity result.
            /// </summary>
            protected override void OnCancelled()
            {
                m_oActivity.m_oEnrollQuestionTask = null;
                m_oActivity.showProgress(false);
            }
        }
    }
}
