/*
 * Lets the user pick the device's function (Search or Match), the reason fingerprinted and a set
 * of report options, within limits passed in by the starting activity. OnCreate reads four intent
 * extras: parallel arrays of RFP codes and descriptions, an availability string for RFPs and one
 * for settings. It then looks up every control and calls fillSettings. fillSettings first enables
 * or disables controls from the availability strings and then restores saved choices from
 * AppPreferences, so a disabled option always starts unchecked. btnOK_Click checks the choices,
 * encodes them as a seven character settings string and saves it with the RFP code and the
 * capture-association flag. Failures while filling are reported through m_sLastError.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content.PM;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Java.Interop;

namespace SoldeMex
{
    [Activity (Label = "DeviceSettingsActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]			
	public class DeviceSettingsActivity : Activity
    {
        /// <summary>
        /// One character per RFP code. The character at position code minus one is "1" when that
        /// reason may be offered.
        /// </summary>
        private string m_sAvailableRFPs = string.Empty;
        /// <summary>
        /// The first character limits Search/Match. The characters at the Constants settings
        /// indexes say which report checkboxes may be used.
        /// </summary>
        private string m_sAvailableSettings = string.Empty;
        private string m_sLastError = "";
        private AppPreferences m_oAppPreferences;
        /// <summary>
        /// Parallel to m_sRFPDescriptionList. Common.getRFPCode and getRFPDescription translate
        /// between the two by these arrays.
        /// </summary>
        private string[] m_sRFPCodeList;
        private string[] m_sRFPDescriptionList;

        private RadioGroup m_oRadioGroup;
        private RadioButton m_rbSearch;
        private RadioButton m_rbMatch;
        private CheckBox m_chkCaptureAssociation;
        private Spinner m_spinRFP;
        private CheckBox m_chkCriminalHistoryFull;
        private CheckBox m_chkCriminalHistorySummary;
        private CheckBox m_chkSIDOnly;
        private CheckBox m_chkWantsWarrants;
        private CheckBox m_chkIIIStatusCheck;
        private CheckBox m_chkIIICriminalHistoryFull;

        protected override void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.ApplicationName);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.DeviceSettings);

            int iRetVal = 0;

            m_oAppPreferences = new AppPreferences(this);

            // Missing extras come back null. Any use of them in fillSettings then throws, and the
            // catch there reports the error.
            m_sRFPCodeList = this.Intent.GetStringArrayExtra("RFPCodeList");
            m_sRFPDescriptionList = this.Intent.GetStringArrayExtra("RFPDescriptionList");
            m_sAvailableRFPs = this.Intent.GetStringExtra("AvailableRFPs");
            m_sAvailableSettings = this.Intent.GetStringExtra("AvailableSettings");

            m_oRadioGroup = FindViewById<RadioGroup>(Resource.Id.radioGroupFunctions);
            m_rbSearch = FindViewById<RadioButton>(Resource.Id.rbSearch);
            m_rbMatch = FindViewById<RadioButton>(Resource.Id.rbMatch);
            m_chkCaptureAssociation = FindViewById<CheckBox>(Resource.Id.chkCaptureAssociation);
            m_spinRFP = FindViewById<Spinner>(Resource.Id.spinRFP);
            m_chkCriminalHistoryFull = FindViewById<CheckBox>(Resource.Id.chkCriminalHistoryFull);
            m_chkCriminalHistorySummary = FindViewById<CheckBox>(Resource.Id.chkCriminalHistorySummary);
            m_chkSIDOnly = FindViewById<CheckBox>(Resource.Id.chkSIDOnly);
            m_chkWantsWarrants = FindViewById<CheckBox>(Resource.Id.chkWantsWarrants);
            m_chkIIIStatusCheck = FindViewById<CheckBox>(Resource.Id.chkIIIStatusCheck);
            m_chkIIICriminalHistoryFull = FindViewById<CheckBox>(Resource.Id.chkIIICriminalHistoryFull);

            // The controls must be looked up before this call, since fillSettings works only
            // through the fields set above.
            iRetVal = fillSettings();
            if (iRetVal != 0)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.ApplicationName), m_sLastError);
            }
        }

        private int fillSettings()
        {
            try
            {
                // Clearing first makes sure exactly one radio button ends up checked from the
                // saved settings.
                m_oRadioGroup.ClearCheck();
                // The saved choice is applied first. An availability code of "1" or "2" below then
                // overrides it.
                if (Common.ParseSettingsSearchMatch(m_oAppPreferences.getSettings()).Equals("Match"))
                {
                    m_rbMatch.Checked = true;
                }
                else
                {
                    m_rbSearch.Checked = true;
                }

                // "1" allows only Search and "2" only Match, and either one forces the matching
                // button on. "3" enables both and keeps the saved choice. Any other character
                // leaves the buttons as the layout set them. An empty string makes Substring
                // throw, and fillSettings returns 1.
                if (m_sAvailableSettings.Substring(0, 1) == "1")
                {
                    Common.setEnabled(this, m_rbSearch, true);
                    Common.setEnabled(this, m_rbMatch, false);
                    m_rbSearch.Checked = true;
                    m_rbMatch.Checked = false;
                }
                else if (m_sAvailableSettings.Substring(0, 1) == "2")
                {
                    Common.setEnabled(this, m_rbSearch, false);
                    Common.setEnabled(this, m_rbMatch, true);
                    m_rbSearch.Checked = false;
                    m_rbMatch.Checked = true;
                }
                else if (m_sAvailableSettings.Substring(0, 1) == "3")
                {
                    Common.setEnabled(this, m_rbSearch, true);
                    Common.setEnabled(this, m_rbMatch, true);
                }

                m_chkCaptureAssociation.Checked = m_oAppPreferences.getCaptureAssociation();

                // Only descriptions whose RFP is available are offered in the spinner.
                List<string> lstRFPDescriptionList = new List<string>();
                foreach (string s in m_sRFPDescriptionList)
                {
                    // The description is mapped back to its code and used as a 1-based position.
                    // For code "3", the character at index 2 of m_sAvailableRFPs must be "1". A
                    // non-numeric code, or one beyond the string's length, throws and ends the
                    // method with 1.
                    if (m_sAvailableRFPs.Substring(((int.Parse(Common.getRFPCode(m_sRFPCodeList, m_sRFPDescriptionList, s)) - 1)), 1).Equals("1"))
                    {
                        lstRFPDescriptionList.Add(s);
                    }
                }

                var adpRFPDescriptionList = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstRFPDescriptionList);
                adpRFPDescriptionList.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                m_spinRFP.Adapter = adpRFPDescriptionList;

                // The saved RFP is reselected only if it is still offered; otherwise the default
                // RFP from Constants is selected instead.
                if (lstRFPDescriptionList.Contains(Common.getRFPDescription(m_sRFPCodeList, m_sRFPDescriptionList, m_oAppPreferences.getRFP())))
                {
                    m_spinRFP.SetSelection(((ArrayAdapter)m_spinRFP.Adapter).GetPosition(Common.getRFPDescription(m_sRFPCodeList, m_sRFPDescriptionList, m_oAppPreferences.getRFP())));
                }
                else
                {
                    m_spinRFP.SetSelection(((ArrayAdapter)m_spinRFP.Adapter).GetPosition(Common.getRFPDescription(m_sRFPCodeList, m_sRFPDescriptionList, Constants.sDEFAULTRFP)));
                }

                // Each checkbox is enabled from the availability string at its Constants index.
                // This must happen before the Checked lines below, which read Enabled.
                Common.setEnabled(this, m_chkCriminalHistoryFull, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_CriminalHistoryFull));
                Common.setEnabled(this, m_chkCriminalHistorySummary, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_CriminalHistorySummary));
                Common.setEnabled(this, m_chkSIDOnly, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_SIDOnly));
                Common.setEnabled(this, m_chkWantsWarrants, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_WantsWarrants));
                Common.setEnabled(this, m_chkIIIStatusCheck, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_IIIStatusCheck));
                Common.setEnabled(this, m_chkIIICriminalHistoryFull, Common.ParseSettings(m_sAvailableSettings, Constants.iSettingsIndex_IIICriminalHistoryFull));

                // A saved option is restored only if its checkbox is enabled, so an option that is
                // no longer available is shown and saved as unchecked.
                m_chkCriminalHistoryFull.Checked = (m_chkCriminalHistoryFull.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_CriminalHistoryFull));
                m_chkCriminalHistorySummary.Checked = (m_chkCriminalHistorySummary.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_CriminalHistorySummary));
                m_chkSIDOnly.Checked = (m_chkSIDOnly.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_SIDOnly));
                m_chkWantsWarrants.Checked = (m_chkWantsWarrants.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_WantsWarrants));
                m_chkIIIStatusCheck.Checked = (m_chkIIIStatusCheck.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_IIIStatusCheck));
                m_chkIIICriminalHistoryFull.Checked = (m_chkIIICriminalHistoryFull.Enabled && Common.ParseSettings(m_oAppPreferences.getSettings(), Constants.iSettingsIndex_IIICriminalHistoryFull));
            }
            catch (Exception ex)
            {
                m_sLastError = "Error (fillSettings): " + ex.Message;
                return 1;
            }

            return 0;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Respond to the action bar's Up/Home button
                case Android.Resource.Id.Home:
                    {
                        // Up saves like OK, so leaving through the action bar also runs the
                        // validation and may stop on an alert.
                        btnOK_Click(null);
                        return true;
                    }
            }

            return base.OnOptionsItemSelected (item);			
		}

        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            string sSettings = string.Empty;

            // The first character of the saved string is "2" for Match or "1" for Search.
            // ParseSettingsSearchMatch reads it back when the screen is filled next time.
            if (m_rbMatch.Checked)
            {
                sSettings = "2";
            }
            else if (m_rbSearch.Checked)
            {
                sSettings = "1";
            }
            else
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.ApplicationName), "You must select either Search or Match.");
                return;
            }

            // An empty spinner, when no RFP is available, cannot be saved.
            if ((m_spinRFP.SelectedItem == null) || String.IsNullOrEmpty(m_spinRFP.SelectedItem.ToString()))
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.ApplicationName), "You must select a Reason Fingerprinted.");
                return;
            }

            // The six option characters follow in a fixed order. For example, Search with the
            // criminal history full and wants/warrants options checked gives "1100100".
            sSettings += FindViewById<CheckBox>(Resource.Id.chkCriminalHistoryFull).Checked ? "1" : "0";
            sSettings += FindViewById<CheckBox>(Resource.Id.chkCriminalHistorySummary).Checked ? "1" : "0";
            sSettings += FindViewById<CheckBox>(Resource.Id.chkSIDOnly).Checked ? "1" : "0";
            sSettings += FindViewById<CheckBox>(Resource.Id.chkWantsWarrants).Checked ? "1" : "0";
            sSettings += FindViewById<CheckBox>(Resource.Id.chkIIIStatusCheck).Checked ? "1" : "0";
            sSettings += FindViewById<CheckBox>(Resource.Id.chkIIICriminalHistoryFull).Checked ? "1" : "0";
            m_oAppPreferences.putCaptureAssociation(m_chkCaptureAssociation.Checked);
            // The spinner shows descriptions, so the selected text is mapped back to its code
            // before it is stored.
            m_oAppPreferences.putRFP(Common.getRFPCode(m_sRFPCodeList, m_sRFPDescriptionList, m_spinRFP.SelectedItem.ToString()));

            // Preferences change only after both checks pass. A rejected OK leaves every saved
            // value as it was and keeps the screen open.
            m_oAppPreferences.putSettings(sSettings);

            Intent goBackIntent = new Intent();
            SetResult(Result.Ok, goBackIntent);
            Finish();
        }
    }
}
