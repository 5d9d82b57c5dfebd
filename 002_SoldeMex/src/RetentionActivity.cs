/*
 * Lets the user pick a transaction retention choice from a fixed three-item spinner and returns it
 * to the caller as the "Retention" string extra. OnCreate preselects the choice passed in under
 * the same key. The OK handler sends the selected text back with Result.Ok, while cancel and the
 * action bar's up button return Result.Canceled with no extra.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Provider;
using Android.Content.PM;

using Java.Interop;

namespace SoldeMex
{
    /// <summary>
    /// Listing orientation, keyboard and screen-size changes means Android delivers those changes
    /// to the activity instead of recreating it, so the spinner keeps its selection.
    /// </summary>
    [Activity(Label = "RetentionActivity", ParentActivity=typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Landscape, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class RetentionActivity : Activity
    {
        Spinner m_spinRetention;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.app_name);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.activity_retention);

            m_spinRetention = FindViewById<Spinner>(Resource.Id.spinRetention);

            String sRetention = this.Intent.GetStringExtra("Retention");

            // The display strings are themselves the values passed in and out, so a caller must
            // send exactly one of these texts for it to be preselected.
            List<String> lstInformation = new List<String>();
            lstInformation.Add("12 Hours");// 1
            lstInformation.Add("10 Transactions");// 2
            lstInformation.Add("20 Transactions");// 3
            ArrayAdapter<String> alInformation = new ArrayAdapter<string>(this, global::Android.Resource.Layout.SimpleSpinnerItem, lstInformation);
            alInformation.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);
            m_spinRetention.Adapter = alInformation;

            // A missing or unknown extra fails Contains (GetStringExtra gives null when absent),
            // which leaves the spinner on its first item, "12 Hours".
            if ( lstInformation.Contains(sRetention) ) m_spinRetention.SetSelection(((ArrayAdapter)m_spinRetention.Adapter).GetPosition(sRetention));
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    btnCancel_Click(null);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent intent = new Intent();
            this.SetResult(Result.Canceled, intent);
            this.Finish();
        }

        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            // Fallback used only when the spinner reports no selected item.
            String sRetention = "10 Transactions";
            if (m_spinRetention.SelectedItem != null)
            {
                sRetention = m_spinRetention.SelectedItem.ToString();
            }
            Intent intent = new Intent();
            intent.PutExtra("Retention", sRetention);
            this.SetResult(Result.Ok, intent);
            this.Finish();
        }
    }
}
