/*
 * Collects one match criterion from three text fields, validates it and returns it to the calling
 * activity as a key/value pair on the result Intent. The fields are checked in the order SID, DCN,
 * FBI. The first non-blank field sets the key, and any later non-blank field is rejected as a
 * second value. OK and the keyboard Done key end in btnOK_Click, which returns Result.Ok with
 * "MatchKey" and "MatchValue". Cancel and the Home arrow return Result.Canceled with an empty
 * Intent. If all three fields are blank, OK still returns Result.Ok with both extras set to empty
 * strings.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using System.Linq;
using Android.Views;
using Android.Views.InputMethods;
using Android.Text;
using Android.Content;

namespace SoldeMex
{
    /// <summary>
    /// The ConfigurationChanges flags keep the activity from being recreated on rotation or
    /// screen-size changes, so the field references set in OnCreate and the typed text survive
    /// those changes.
    /// </summary>
    [Activity(Label = "MatchDataActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
 
    public class MatchDataActivity : Activity
    {
        /// <summary>
        /// There is one input per match type, and at most one of them may hold non-blank text when
        /// OK is pressed.
        /// </summary>
        private EditText m_txtSID;
        private EditText m_txtDCN;
        private EditText m_txtFBI;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.app_name);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            this.SetContentView(Resource.Layout.Layout_MatchDataActivity);

            this.m_txtSID = (EditText)this.FindViewById(Resource.Id.txtSID);
            this.m_txtDCN = (EditText)this.FindViewById(Resource.Id.txtDCN);
            this.m_txtFBI = (EditText)this.FindViewById(Resource.Id.txtFBI);

            // All three fields share one handler, so pressing Done in any of them submits exactly
            // as the OK button would.
            this.m_txtSID.EditorAction += HandleEditorAction;
            this.m_txtDCN.EditorAction += HandleEditorAction;
            this.m_txtFBI.EditorAction += HandleEditorAction;
        }

        /// <summary>
        /// Export exposes the method to Java under this name, so the layout can bind a button click
        /// to it by name.
        /// </summary>
        [Java.Interop.Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent oResult = new Intent();
            
            // OK button was not clicked
            this.SetResult(Android.App.Result.Canceled, oResult);
            this.Finish();            
        }

        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            // sKey stays empty until a field is accepted. The DCN and FBI branches read that
            // emptiness to tell whether a second value was filled in.
            string sKey = string.Empty;
            string sValue = string.Empty;
            
            // Text is trimmed before every check, so a field holding only spaces counts as blank
            // and surrounding spaces are not sent.
            if (this.m_txtSID.Text.Trim().Length > 0)
			{
                sKey = "SID";
			    sValue = this.m_txtSID.Text.Trim();
			
			    // A SID must be 3 to 10 characters after trimming. For example, "AB1" passes and
			    // "AB" fails.
			    if (sValue.Length < 3 || sValue.Length > 10)
			    {
                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid SID entered.");
				    return;
			    }

			    // Char.IsNumber and Char.IsLetter accept any Unicode letter or digit, not only
			    // ASCII. Any space, hyphen or punctuation inside the value rejects it.
			    if (!sValue.All(c => Char.IsNumber(c) || Char.IsLetter(c)))
			    {
                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid SID entered.");
				    return;
			    }
			}

			if (this.m_txtDCN.Text.Trim().Length > 0)
			{
				if (string.IsNullOrEmpty(sKey))
				{
					// The DCN field is returned under the key "DOC", not "DCN".
					sKey = "DOC";
					sValue = this.m_txtDCN.Text.Trim();
					
					// A DC number must be exactly 6 characters after trimming.
					if (sValue.Length  != 6 )
					{
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid DC Number entered.");
						return;
					}
								
					if (!sValue.All(c => Char.IsNumber(c) || Char.IsLetter(c)))
					{
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid DC Number entered.");
						return;
					}
				}
				else
				{
                    // This branch is reached only when the SID field was already accepted.
                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Two values are filled in.  Only one match value can be filled in.");
					return;
				}
			}
			
			if (this.m_txtFBI.Text.Trim().Length > 0)
			{
				if (string.IsNullOrEmpty(sKey))
				{
					sKey = "FBI";
					sValue = this.m_txtFBI.Text.Trim();
					
					// The lower bound is already met by the non-blank check above, so in practice
					// only values longer than 9 characters fail here.
					if (sValue.Length < 1 || sValue.Length > 9)
					{
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid FBI Number entered.");
						return;
					}
					
					if (!sValue.All(c => Char.IsNumber(c) || Char.IsLetter(c)))
					{
                        Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid FBI Number entered.");
						return;
					}
				}
				else
				{
					Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Two values are filled in.  Only one match value can be filled in.");
					return;
				}
			}

            Intent oResult = new Intent();
            
            // Pass results
            oResult.PutExtra("MatchKey", sKey);
            oResult.PutExtra("MatchValue", sValue);
            
            // OK button was clicked
            this.SetResult(Result.Ok, oResult);
            this.Finish();            
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int Id = item.ItemId;

            // The up arrow enabled in OnCreate is handled as Cancel instead of navigating to the
            // parent activity.
            if (Id == Android.Resource.Id.Home)
            {
                this.btnCancel_Click(null);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Other IME actions stay unhandled so the keyboard keeps its default behaviour for
            // them.
            e.Handled = false;

            if (e.ActionId == ImeAction.Done)
            {
                this.btnOK_Click(null);
                e.Handled = true;
            }
        }
    }
}
