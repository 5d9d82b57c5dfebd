/*
 * Shows one security question, with instruction text passed in the launching intent, and returns
 * the user's typed answer to the caller as the activity result. The URL, username, question and
 * instructions all come from intent extras read in OnCreate. Next and the Up button both run the
 * same check: an empty answer is refused with an alert. A non-empty answer finishes the activity
 * with the answer attached. A cross-fade between the form and a "Verifying ..." status view is
 * provided through the same animator-listener pattern used elsewhere.
 */
using System;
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
    /// Handling orientation and screen-size changes in the activity keeps it from being recreated
    /// on rotation, so the typed answer is kept.
    /// </summary>
    [Activity(Label = "UserQuestionCaptureActivity",ParentActivity = typeof(MainActivity) ,Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class UserQuestionCaptureActivity : Activity, Android.Animation.Animator.IAnimatorListener
    {
        private AppPreferences m_oAppPreferences;

        private string m_sURL = "";
        private string m_sFPSURL = "";
        private string m_sLastError = "";
        bool m_bShow;
        string m_sUsername;
        string m_sQuestion;

        private View m_oLayoutFormView;
        private View m_oLayoutStatusView;
        private TextView m_txtStatus;
        private TextView m_txtInstructions;
        private TextView m_txtQuestion;
        private EditText m_txtQuestionAnswer;
        private Button m_btnNext;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.title_activity_main);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.activity_verify_questions);

            m_oAppPreferences = new AppPreferences(this);

            m_sURL = this.Intent.GetStringExtra("URL");
            m_sFPSURL = m_sURL.ToLower().Replace("mugremoteserver/mugremoteservice.asmx", "fps/fps.asmx");

            Common.logMsg("UserQuestionCaptureActivity: m_sURL = " + m_sURL);

            m_sUsername = this.Intent.GetStringExtra("Username");
            m_sQuestion = this.Intent.GetStringExtra("Question");
            string sInstructions = this.Intent.GetStringExtra("Instructions");

            m_oLayoutFormView = FindViewById<View>(Resource.Id.activity_verify_questions);
            m_oLayoutStatusView = FindViewById<View>(Resource.Id.verify_status);
            m_txtStatus = FindViewById<TextView>(Resource.Id.verify_status_message);

            m_txtInstructions = FindViewById<TextView>(Resource.Id.txtVerifyInstructionsMessage);
            m_txtQuestion = FindViewById<TextView>(Resource.Id.txtQuestion);
            m_txtQuestionAnswer = FindViewById<EditText>(Resource.Id.txtQuestionAnswer);
            m_btnNext = FindViewById<Button>(Resource.Id.btnNext);

            Common.setText(this, m_txtQuestion, m_sQuestion);
            Common.setText(this, m_txtInstructions, sInstructions);

            Button btnNext = FindViewById<Button>(Resource.Id.btnNext);
            btnNext.Click += delegate { btnNext_Click(FindViewById<Button>(Resource.Id.btnNext)); };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Handle item selection
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Up does not navigate back. It submits the answer exactly as Next does, so an
                    // empty answer shows the same alert.
                    btnNext_Click(null);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Returns the answer to the caller as the activity result.
        /// </summary>
        public void btnNext_Click(View view)
        {
            if (m_txtQuestionAnswer.Text.Equals(""))
            {
                Common.makeAlert(this, "Security Question", "You must answer the question to login.");
                return;
            }

            Intent data = new Intent();
            // The flag is sent as a string: true.ToString() gives "True", so the caller must read
            // it as a string extra, not a boolean.
            data.PutExtra("Captured", true.ToString());
            // The answer is passed exactly as typed, without trimming or changing its case.
            data.PutExtra("QuestionAnswer", m_txtQuestionAnswer.Text);

            this.SetResult(Result.Ok, data);
            Finish();
        }

        /// <summary>
        /// Fades the status view in and the form out when bShow is true, and the reverse when it is
        /// false. Both views are made visible first, and OnAnimationEnd then hides the faded one
        /// based on m_bShow.
        /// </summary>
        void showProgress(bool bShow)
        {
            int shortAnimTime = Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);

            m_bShow = bShow;

            Common.setVisible(this, m_oLayoutStatusView, true);

            if (m_bShow)
            {
                Common.setText(this, m_txtStatus, "Verifying ...");
            }
            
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
        /// Called once for each of the two animations, and applies the same visibility each time.
        /// </summary>
        public void OnAnimationEnd(Android.Animation.Animator animation)
        {
            Common.setVisible(this, m_oLayoutStatusView, m_bShow);
            Common.setVisible(this, m_oLayoutFormView, !m_bShow);
        }
    }
}
