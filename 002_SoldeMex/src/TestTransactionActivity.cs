/*
 * Lets the user pick one of several canned test cases and returns it to the calling activity as a
 * result Intent. OnCreate binds the radio buttons from the layout and hides two of them.
 * btnOK_Click is reached from the layout's click handler or from the action bar's up button, and
 * maps the checked button to two sample file names and two finger numbers. With nothing checked it
 * shows an alert and the activity stays open; otherwise it sets Result.Ok with the extras and
 * finishes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace SoldeMex
{
    [Activity(Label = "TestTransactionActivity", Theme = "@style/AppTheme",
        ScreenOrientation = ScreenOrientation.SensorPortrait, ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    public class TestTransactionActivity : Activity
    {
        private RadioGroup m_oRadioGroup = null;
        /// <summary>
        /// One field per test case; OnCreate looks each one up by its own resource id, and
        /// btnOK_Click tests them in declaration order, so the first checked one wins.
        /// </summary>
        private RadioButton m_rbRIDHIT = null;
        private RadioButton m_rbRISCHITRIDHIT = null;
        private RadioButton m_rbRISCHITRIDNOHIT = null;
        private RadioButton m_rbRISCNOHITRIDHIT = null;
        private RadioButton m_rbFBINOMATCH = null;
        private RadioButton m_rbMickeyMouse = null;
        private RadioButton m_rbRIDAMBIGUOUS = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.app_name);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_testtransaction);

            m_oRadioGroup = FindViewById<RadioGroup>(Resource.Id.radioTestGroup);
            m_rbRIDHIT = FindViewById<RadioButton>(Resource.Id.radioRIDHIT);
            m_rbRISCHITRIDHIT = FindViewById<RadioButton>(Resource.Id.radioRISCHITRIDHIT);
            m_rbRISCHITRIDNOHIT = FindViewById<RadioButton>(Resource.Id.radioRISCHITRIDNoHIT);
            m_rbRISCNOHITRIDHIT = FindViewById<RadioButton>(Resource.Id.radioRISCNOHITRIDHIT);
            m_rbFBINOMATCH = FindViewById<RadioButton>(Resource.Id.radioFBINOMATCH);
            m_rbMickeyMouse = FindViewById<RadioButton>(Resource.Id.radioMickeyMouse);
            m_rbRIDAMBIGUOUS = FindViewById<RadioButton>(Resource.Id.radioRIDAMBIGUOUS);

            // These two options are hidden from the user through Common.setVisible, but
            // btnOK_Click still checks their branches.
            Common.setVisible(this, m_rbMickeyMouse, false);
            Common.setVisible(this, m_rbRIDAMBIGUOUS, false);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home: // back button
                    // The up button submits the same way OK does instead of just closing, so with
                    // no selection the alert appears and the activity stays open; returning true
                    // marks the item as handled.
                    btnOK_Click(null);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Export makes the method callable from Java under this name, which lets an
        /// android:onClick in the layout reach it; the body never reads view, which is why the up
        /// button can pass null.
        /// </summary>
        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            string sFile1 = string.Empty;
            string sFile2 = string.Empty;
            int iFinger1 = 0;
            int iFinger2 = 0;
            // Each test pairs two sample image files with two finger numbers: iFinger1 belongs to
            // sFile1 and iFinger2 to sFile2.
            if (m_rbRIDHIT.Checked)
            {
                sFile1 = "RIDHIT_7.bmp";
                sFile2 = "RIDHIT_8.bmp";
                iFinger1 = 7;
                iFinger2 = 8;
            }
            else if (m_rbRISCHITRIDHIT.Checked)
            {
                sFile1 = "RISCHITRIDHIT_2.BMP";
                sFile2 = "RISCHITRIDHIT_3.BMP";
                iFinger1 = 2;
                iFinger2 = 3;
            }
            else if (m_rbRISCHITRIDNOHIT.Checked)
            {
                sFile1 = "RISCHITRIDNOHIT_2.BMP";
                sFile2 = "RISCHITRIDNOHIT_7.BMP";
                iFinger1 = 2;
                iFinger2 = 7;
            }
            else if (m_rbRISCNOHITRIDHIT.Checked)
            {
                sFile1 = "RISCNOHITRIDHIT_2.BMP";
                sFile2 = "RISCNOHITRIDHIT_3.BMP";
                iFinger1 = 2;
                iFinger2 = 3;
            }
            else if (m_rbFBINOMATCH.Checked)
            {
                sFile1 = "FBINOMATCH_7.BMP";
                sFile2 = "FBINOMATCH_8.BMP";
                iFinger1 = 7;
                iFinger2 = 8;
            }
            else if (m_rbMickeyMouse.Checked)
            {
                sFile1 = "MickeyMouse_RI.BMP";
                sFile2 = "MickeyMouse_RM.BMP";
                iFinger1 = 2;
                iFinger2 = 3;
            }
            else if (m_rbRIDAMBIGUOUS.Checked)
            {
                sFile1 = "Ambiguous_RI.BMP";
                sFile2 = "Ambiguous_RM.BMP";
                iFinger1 = 2;
                iFinger2 = 3;
            }
            else
            {
                // Returning here skips SetResult and Finish, so the user can pick a test and try
                // again.
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "You must select a test to submit.");
                return;
            }

            // The caller reads these four extras by key, so the key strings have to match what it
            // looks up.
            Intent oResultsData = new Intent();
            oResultsData.PutExtra("FileName1", sFile1);
            oResultsData.PutExtra("FileName2", sFile2);
            oResultsData.PutExtra("Finger1", iFinger1);
            oResultsData.PutExtra("Finger2", iFinger2);
            // SetResult comes before Finish so that the result is delivered to the activity that
            // started this one.
            SetResult(Result.Ok, oResultsData);
            Finish();
        }
    }
}
