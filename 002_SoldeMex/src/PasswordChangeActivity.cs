/*
 * Changes a user's password through a remote service call made on a background AsyncTask, then
 * returns the username to the caller. btnOK_Click, or Done on the confirm field, runs
 * doChangePassword. That method validates the form, copies the field values into the activity,
 * shows the progress view and starts ChangePasswordTask. The task sends username, U_ID, old and
 * new password to the server. OnPostExecute then either finishes with Result.Ok or marks the
 * old-password field with the server's error. m_oChangePasswordTask is non-null only while a
 * request runs and blocks a second request. The nested task reads and writes the activity's
 * private fields directly.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Animation;
using Android.Content;
using Android.Views.InputMethods;

namespace SoldeMex
{
    [Activity(Label = "PasswordChangeActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]

    public class PasswordChangeActivity : Activity, Animator.IAnimatorListener
    {
		/// <summary>
		/// This is set in doChangePassword and reset to null in OnPostExecute and OnCancelled.
		/// While it is set, further OK presses are ignored.
		/// </summary>
		private ChangePasswordTask m_oChangePasswordTask;
		private AppPreferences m_oAppPreferences;

		/// <summary>
		/// These hold copies of the form values taken in doChangePassword. The background task
		/// reads these copies, not the views.
		/// </summary>
		private string m_sUsername = "";
        private string m_sU_ID = "";
        private string m_sOldPassword = "";
        private string m_sNewPassword = "";
        private string m_sNewPasswordConfirm = "";

		/// <summary>
		/// m_sLastError is written by the service call through its ref parameter or by the
		/// exception handlers. On failure, RunInBackground copies it into m_sChangePasswordError so
		/// OnPostExecute can show it on the form.
		/// </summary>
		private string m_sLastError = "";
		private string m_sChangePasswordError = "";

		 /// <summary>
		/// Keeps track of the animation state.
		/// </summary>
		private bool m_bShow;

   		/// <summary>
		/// The main content view.
		/// </summary>
		private View m_oFormView;

		/// <summary>
		/// The view that indicates that work is in progress.
		/// </summary>
		private View m_oStatusView;

		/// <summary>
		/// The view that contains text to show along with the main content view.
		/// </summary>
		private TextView m_oStatusMessageView;
		
		private EditText m_txtUsername;
		private EditText m_txtOldPassword;
		private EditText m_txtNewPassword;
        private EditText m_txtNewPasswordConfirm;

        /// <summary>
        /// This is set whenever an error marker is placed on a field. The next doChangePassword
        /// call clears all four markers and resets it.
        /// </summary>
        private bool m_bClearError;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.app_name);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            
            this.SetContentView(Resource.Layout.Layout_PasswordChangeActivity);

            this.m_oAppPreferences = new AppPreferences(this);
            // U_ID comes only from the launching Intent and is sent unchanged. Username only
            // prefills an editable field, and the edited value is what gets sent and returned.
            this.m_sU_ID = this.Intent.GetStringExtra("U_ID");
            this.m_sUsername = this.Intent.GetStringExtra("Username");

            this.m_oFormView = this.FindViewById(Resource.Id.ll_Form);
            this.m_oStatusView = this.FindViewById(Resource.Id.ll_Progress);
            this.m_oStatusMessageView = (TextView)this.FindViewById(Resource.Id.tv_Progress);
            
            this.m_txtUsername = (EditText)this.FindViewById(Resource.Id.txtUsername);
            this.m_txtOldPassword = (EditText)this.FindViewById(Resource.Id.txtOldPassword);
            this.m_txtNewPassword = (EditText)this.FindViewById(Resource.Id.txtNewPassword);
            this.m_txtNewPasswordConfirm = (EditText)this.FindViewById(Resource.Id.txtNewPasswordConfirm);
            // Only the last field submits on Done.
            this.m_txtNewPasswordConfirm.EditorAction += HandleEditorAction;
            
            Common.setText(this, m_txtUsername, this.m_sUsername);
		}

        private void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;

            if (e.ActionId == ImeAction.Done)
            {
                this.btnOK_Click(null);
                e.Handled = true;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int Id = item.ItemId;

            if (Id == Android.Resource.Id.Home)
            {
                this.btnCancel_Click(null);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
                
        [Java.Interop.Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent oResult = new Intent();

            // Cancel button was clicked
            this.SetResult(Android.App.Result.Canceled, oResult);
            this.Finish();
        }

        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            int nReturn = 0;

            // Errors from the remote call do not arrive here. They are reported later by
            // ChangePasswordTask.OnPostExecute on the form.
            try
            {
                nReturn = this.doChangePassword();

                if (nReturn != 0)
                {
                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), this.m_sLastError);
                    return;
                }            
            }
            catch (System.Exception ex)
            {
                this.m_sLastError = "Error (btnOK): " + ex.Message;
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), this.m_sLastError);
                return;
            }
        }
		
		public int doChangePassword()
        {
            // A press while a request is running is ignored and reported as success, so no alert
            // appears.
            if (this.m_oChangePasswordTask != null)
                return 0;

            // Old markers are removed before re-validating, so a field that is now valid does not
            // keep a stale message.
            if (this.m_bClearError == true)
			{
				this.m_txtUsername.SetError((string)null, null);
				this.m_txtOldPassword.SetError((string)null, null);
				this.m_txtNewPassword.SetError((string)null, null);
				this.m_txtNewPasswordConfirm.SetError((string)null, null);
				this.m_bClearError = false;
			}

			this.m_sUsername = this.m_txtUsername.Text.ToString();
			this.m_sOldPassword = this.m_txtOldPassword.Text.ToString();

			this.m_sNewPassword = this.m_txtNewPassword.Text.ToString();
			this.m_sNewPasswordConfirm = this.m_txtNewPasswordConfirm.Text.ToString();
			
			// Store values at the time of the login attempt.
			bool bCancel = false;
			View oFocusView = null;

			// Checks run in order and stop at the first failure, so each attempt marks at most one
			// field.
			if (string.IsNullOrEmpty(this.m_sUsername))
			{
				this.m_bClearError = true;
				this.m_txtUsername.SetError("Username is required to change password.", null);
				oFocusView = this.m_txtUsername;
				bCancel = true;
			}
			else if (string.IsNullOrEmpty(this.m_sNewPassword))
			{
				this.m_bClearError = true;
				this.m_txtNewPassword.SetError("New password cannot be blank.", null);
				oFocusView = this.m_txtNewPassword;
				bCancel = true;
			}
            else if (!this.m_sNewPassword.Equals(this.m_sNewPasswordConfirm))
            {
                this.m_bClearError = true;
                this.m_txtNewPassword.SetError("Passwords entered do not match.", null);
                oFocusView = this.m_txtNewPassword;
                Common.setText(this, m_txtNewPassword, "");
                Common.setText(this, m_txtNewPasswordConfirm, "");
                bCancel = true;
            }

			// Every branch that sets bCancel also sets oFocusView, so it is non-null here.
			if (bCancel)
			{
                // There was an error; don't attempt login and focus the first
				// form field with an error.
				oFocusView.RequestFocus();
			}
			else
			{
				// Show a progress spinner, and kick off a background task to
   				// perform the user change attempt.
				this.showProgress(true);

				// A new task is created for each attempt because an AsyncTask instance can be
				// executed only once. The field is assigned before Execute so the guard at the top
				// sees it at once.
				this.m_oChangePasswordTask = new ChangePasswordTask(this);
				this.m_oChangePasswordTask.Execute();
			}

            return 0;
		}		
		
		/// <summary>
		/// The task is nested so it can reach the activity's private fields. Its parameter and
		/// progress types go unused, and its result is 0 for success and 1 for failure.
		/// </summary>
		public class ChangePasswordTask : AsyncTask<string, int, int>
		{
			private PasswordChangeActivity m_oActivity;
			
            public ChangePasswordTask(PasswordChangeActivity oActivity)
            {
				this.m_oActivity = oActivity;
            }
			
			/// <summary>
			/// This runs on a worker thread. On failure it copies the error text where
			/// OnPostExecute expects it.
			/// </summary>
			protected override int RunInBackground(params string[] @params)
            {
				int nReturn = 0;
				
				nReturn = this.doChangePassword();
				
				if (nReturn != 0)
				{
					this.m_oActivity.m_sChangePasswordError = this.m_oActivity.m_sLastError;
					return 1;
				}
				
                return 0;
            }
			
			// Perform ChangePassword
            private int doChangePassword()
			{
				try
				{
                    object[] Params = null;
                    int nErrLvl = 0;

                    // A new service proxy is built for each call, pointed at the URL stored in
                    // preferences, with Timeout set to -1.
                    SoldeMex.MUGRemoteServer.MUGRemoteService oMUGRemoteServer = new SoldeMex.MUGRemoteServer.MUGRemoteService();
                    oMUGRemoteServer.Url = this.m_oActivity.m_oAppPreferences.getURL();
                    oMUGRemoteServer.Timeout = -1;

                    // The order is username, U_ID, old password, new password. The array is passed
                    // by ref, but nothing written back to it is read here.
                    Params = new object[] { this.m_oActivity.m_sUsername, this.m_oActivity.m_sU_ID, this.m_oActivity.m_sOldPassword, this.m_oActivity.m_sNewPassword };
                    // Arguments are the client version constant, the server handler class name and
                    // the method name. Any error text comes back in m_sLastError, and a non-zero
                    // result means failure.
                    nErrLvl = oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex",
                        "ChangePassword", ref Params, ref this.m_oActivity.m_sLastError);

                    // Check return code
                    if (nErrLvl != 0)
                        return 1;
					
					return 0;
				}
				catch(System.Exception ex)
				{
					this.m_oActivity.m_sLastError = "Error (doChangePassword): " + ex.Message;
					return 1;
				}
			}
			
			/// <summary>
			/// This runs on the UI thread after RunInBackground. Clearing the task reference first
			/// lets the user start a new attempt from the error state.
			/// </summary>
			protected override void OnPostExecute(int result)
			{
				this.m_oActivity.m_oChangePasswordTask = null;
				this.m_oActivity.showProgress(false);
				
				if (result == 0)
				{
                    Intent oResult = new Intent();

                    // Pass Username back to Login Activity
                    oResult.PutExtra("Username", this.m_oActivity.m_sUsername);
                    // "PasswordChanged" together with "Username" lets the caller know the change
                    // succeeded and for which user.
                    oResult.PutExtra("PasswordChanged", true);
                    
                    this.m_oActivity.SetResult(Result.Ok, oResult);
                    this.m_oActivity.Finish();					
				}
				else
				{
					// Cause error on form
					this.m_oActivity.m_bClearError = true;

					// The server's message is shown on the old-password field, all three password
					// fields are cleared, and focus moves there for a fresh entry.
					this.m_oActivity.m_txtOldPassword.SetError(this.m_oActivity.m_sChangePasswordError, null);
                    Common.setText(m_oActivity, this.m_oActivity.m_txtOldPassword, "");
                    Common.setText(m_oActivity, this.m_oActivity.m_txtNewPassword, "");
                    Common.setText(m_oActivity, this.m_oActivity.m_txtNewPasswordConfirm, "");
					this.m_oActivity.m_txtOldPassword.RequestFocus();
				}
			}

            /// <summary>
            /// This only resets the guard and restores the form. No result is set and the activity
            /// stays open.
            /// </summary>
            protected override void OnCancelled()
            {
                this.m_oActivity.m_oChangePasswordTask = null;
                this.m_oActivity.showProgress(false);
            }
		}
		
		/// <summary>
		/// Both views are made visible first so the crossfade can be seen. When bShow is true the
		/// status view fades to alpha 1 and the form to 0, and the reverse when false. Final
		/// visibility is applied in OnAnimationEnd.
		/// </summary>
		private void showProgress(bool bShow)
		{
			var shortAnimTime = this.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);
			
			// OnAnimationEnd gets no direction, so it reads this value to decide which view stays
			// visible.
			this.m_bShow = bShow;
			
			// On Honeycomb MR2 we have the ViewPropertyAnimator APIs, which allow
			// for very easy animations. If available, use these APIs to fade-in
			// the progress spinner.
			
			Common.setVisible(this, this.m_oStatusView, true);
			// Both animations share this activity as listener, so OnAnimationEnd runs once for
			// each. It sets the same state both times.
			this.m_oStatusView.Animate().SetDuration(shortAnimTime).Alpha(bShow ? 1 : 0).SetListener(this);

			Common.setVisible(this, this.m_oFormView, true);
			this.m_oFormView.Animate().SetDuration(shortAnimTime).Alpha(bShow ? 0 : 1).SetListener(this);			
		}
		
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
        /// This hides whichever view faded out. With m_bShow true, the status view stays and the
        /// form is hidden. If showProgress runs again before the end, the latest m_bShow wins.
        /// </summary>
        public void OnAnimationEnd(Animator animation)
        {
			Common.setVisible(this, this.m_oStatusView, this.m_bShow);
			Common.setVisible(this, this.m_oFormView, !this.m_bShow);
		}		
    }
}
