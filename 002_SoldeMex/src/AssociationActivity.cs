/*
 * Lets the user enter a moniker and a description and choose whether to capture a photo, then
 * hands those values back to the starting activity in a result Intent. OnCreate binds the views
 * and seeds the checkbox from the caller's CaptureAssociationPhoto extra. The Done key on the
 * description field and the OK button both go through btnOK_Click, while the action-bar home
 * button goes through btnCancel_Click; either way the activity finishes after setting its result.
 */
using System;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;

namespace SoldeMex
{
    [Activity(Label = "AssociationActivity",
        Theme = "@style/AppTheme",
        ParentActivity = typeof(MainActivity),
        ScreenOrientation = Android.Content.PM.ScreenOrientation.FullUser,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class AssociationActivity : Activity
    {
        EditText m_txtMoniker;
        EditText m_txtDescription;
        CheckBox m_chkCapturePhoto;
        Button m_btnOK;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetTitle(Resource.String.app_name);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.AssociationView);

            m_txtMoniker = (EditText)FindViewById(Resource.Id.txtMoniker);
            m_txtDescription = (EditText)FindViewById(Resource.Id.txtDescription);
            m_chkCapturePhoto = (CheckBox)FindViewById(Resource.Id.chkCapturePhoto);
            m_btnOK = (Button)FindViewById(Resource.Id.btnOK);

            m_txtDescription.EditorAction += HandleEditorAction;
            // A caller that omits this extra gets an unchecked box.
            m_chkCapturePhoto.Checked = Intent.GetBooleanExtra("CaptureAssociationPhoto", false);
        }

        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;
            // Only the Done action submits; any other IME action is left unhandled, so the
            // keyboard's default behaviour still runs.
            if ((e.ActionId == Android.Views.InputMethods.ImeAction.Done))
            {
                btnOK_Click(null);
                e.Handled = true;
            }
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            int id = item.ItemId;

            if(id == Android.Resource.Id.Home)
            {
                btnCancel_Click(null);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Exported to Java under this name so a layout click handler can call it; calls from code
        /// pass null, which causes no problem because the view argument is unused.
        /// </summary>
        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(Android.Views.View view)
        {
            Intent oIntent = new Intent();
            oIntent.PutExtra("Moniker", m_txtMoniker.Text.ToString());
            oIntent.PutExtra("Description", m_txtDescription.Text.ToString());
            // CapturePhoto is present in the result either way, so the receiver never falls back
            // to a missing-extra default.
            if(m_chkCapturePhoto.Checked)
                oIntent.PutExtra("CapturePhoto", true);
            else
                oIntent.PutExtra("CapturePhoto", false);

            this.SetResult(Result.Ok, oIntent);
            this.Finish();
        }

        [Java.Interop.Export("btnCancel_Click")]
        public void btnCancel_Click(Android.Views.View view)
        {
            Intent oIntent = new Intent();
            // Canceled carries an empty Intent, so the receiver gets no moniker, description or
            // photo flag.
            this.SetResult(Result.Canceled, oIntent);
            this.Finish();
        }
    }
}
