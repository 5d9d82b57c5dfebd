/*
 * Shows a block of text passed in through the Intent, with another extra as its subtitle, at a
 * font size kept in app preferences. The action bar's minus and plus items shrink or grow the text
 * by one sp and save the new size, so later openings start at that size. The up item just
 * finishes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace SoldeMex
{
    [Activity(Label = "TextBlobActivity", Theme = "@style/AppTheme", ParentActivity = typeof(DisplayRecordActivity),
        ScreenOrientation = ScreenOrientation.SensorPortrait, ConfigurationChanges = (ConfigChanges.Orientation | ConfigChanges.ScreenSize))]
    public class TextBlobActivity : Activity
    {
        /// <summary>
        /// Created in OnCreate and used both to load the starting size and to store each change.
        /// </summary>
        private AppPreferences m_oAppPreferences = null;
        private string m_sTitle = "";
        private string m_sTextBlob = "";
        private TextView m_txtTextBlob = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.app_name);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_textblob);

            m_oAppPreferences = new AppPreferences(this);
            float fTextBlobSize = m_oAppPreferences.getTextBlobSize();

            m_sTitle = Intent.GetStringExtra("Title");
            m_sTextBlob = Intent.GetStringExtra("TextBlob");

            ActionBar.Subtitle = m_sTitle;
            m_txtTextBlob = FindViewById<TextView>(Resource.Id.txt_TextBlob);
            // Setting TextSize from a float uses sp units, so the stored preference is in sp.
            m_txtTextBlob.TextSize = fTextBlobSize;

            Common.setText(this, m_txtTextBlob, m_sTextBlob);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning true makes the inflated minus and plus items appear in the action bar.
            MenuInflater.Inflate(Resource.Menu.textblob_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // TextSize reads back in pixels but is set in sp, so dividing by the scaled density
            // (density times font scale) converts it. For example, 36 px at 2 gives 18.
            float fTextSize = m_txtTextBlob.TextSize / Resources.DisplayMetrics.ScaledDensity;

            switch (item.ItemId)
            {
                case Android.Resource.Id.Home: // back button
                    Finish();
                    return true;

                case Resource.Id.menuMinus:
                    // For whole sizes the guard stops at 1: a press at 2 gives 1, and presses at 1
                    // are ignored, with nothing saved.
                    if (fTextSize > 1)
                    {
                        fTextSize--;
                        m_txtTextBlob.TextSize = fTextSize;
                        m_oAppPreferences.putTextBlobSize(fTextSize);
                    }
                    return true;

                case Resource.Id.menuPlus:
                    // No upper bound is applied here; each press adds one sp and saves the result.
                    fTextSize++;
                    m_txtTextBlob.TextSize = fTextSize;
                    m_oAppPreferences.putTextBlobSize(fTextSize);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
