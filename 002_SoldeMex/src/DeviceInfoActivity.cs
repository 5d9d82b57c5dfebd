/*
 * Shows the device's identifiers (machine, MEID, SIM serial, device id, scanner SDK, app build and
 * URL) and lets the user send the serial number once. OnCreate builds AppPreferences and then
 * calls fillInfoFields, which fills each field and wires three of them to txtOnClick. txtOnClick
 * turns a field's text into a PDF417 barcode image and hands the PNG bytes to
 * DisplayImageActivity. btnSubmitData_Click asks for a serial number in a dialog and sends it with
 * the stored device id through submitData. It records success in preferences, so later attempts
 * are refused. Helpers report failure by returning 1 and leaving the reason in m_sLastError.
 */
using System;
using Android.App;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Java.Interop;

using ZXing.Mobile;
using ZXing;
using ZXing.Rendering;

using System.IO;
using Android.Telephony;

using EvolutionSubmitData;

namespace SoldeMex
{
	[Activity (Label = "DeviceInfoActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]			
	public class DeviceInfoActivity : Activity
	{
        private string m_sShellNum = string.Empty;
        /// <summary>
        /// Set by fillInfoFields and submitData just before they return 1. Callers show it in an
        /// alert, so it only holds a meaningful value right after a failing call.
        /// </summary>
        private string m_sLastError = "";
        /// <summary>
        /// Created in OnCreate before fillInfoFields runs, because both filling the fields and the
        /// submit flow read from it.
        /// </summary>
        private AppPreferences m_oAppPreferences;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

            ActionBar.SetTitle(Resource.String.ApplicationName);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.DeviceInfo);

            int iRetVal = 0;

            m_oAppPreferences = new AppPreferences(this);

            // Any nonzero result means fillInfoFields stopped early; the fields filled before the
            // failure stay on screen and the alert explains why.
            iRetVal = fillInfoFields();
            if(iRetVal != 0)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.ApplicationName), m_sLastError);
            }
        }

        private int fillInfoFields()
        {

            TelephonyManager telephonyManager;

            // Without the telephony service none of the phone identifiers can be read, so this is
            // the one lookup whose failure ends the method with 1.
            try
            {
                telephonyManager = (TelephonyManager)this.GetSystemService(Context.TelephonyService);
            }
            catch (Exception ex)
            {
                m_sLastError = "Error (fillInfoFields): " + ex.Message;
                return 1;
            }

            // Each field is filled in its own try block. A value that cannot be read leaves only
            // that field as the layout defined it, while the remaining fields still fill.
            try
            {
                Common.setText(this, Resource.Id.txtMachine, m_oAppPreferences.getMachine());
            }
            catch (Exception)
            {
                //  ignore
            }

            try
            {
                // DeviceId and SimSerialNumber can throw when the platform refuses access to phone
                // identifiers. The empty catch keeps that from stopping the rest.
                Common.setText(this, Resource.Id.txtMEID, telephonyManager.DeviceId);
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                Common.setText(this, Resource.Id.txtICC, telephonyManager.SimSerialNumber);
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                Common.setText(this, Resource.Id.txtDeviceId, m_oAppPreferences.getDeviceId());
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                Common.setText(this, Resource.Id.txtScannerSDK, m_oAppPreferences.getScannerSDK());
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                // VersionCode is the integer build number, not the version name. A code of 12
                // shows as "Android.SoldeMex v12".
                Common.setText(this, Resource.Id.txtApplication, "Android.SoldeMex v" + PackageManager.GetPackageInfo(PackageName, 0).VersionCode.ToString());
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                Common.setText(this, Resource.Id.txtURL, m_oAppPreferences.getURL());
            }
            catch (Exception)
            {
                // ignore
            }

            try
            {
                // Only these three identifier fields open a barcode on tap. A failure here, unlike
                // the value reads above, aborts with 1.
                FindViewById<EditText>(Resource.Id.txtMEID).Click += txtOnClick;
                FindViewById<EditText>(Resource.Id.txtICC).Click += txtOnClick;
                FindViewById<EditText>(Resource.Id.txtDeviceId).Click += txtOnClick;
            }
            catch(Exception ex)
            {
                m_sLastError = "Error (fillInfoFields): " + ex.Message;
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
                        // Up behaves exactly like the OK button: it returns Result.Ok and closes
                        // the screen.
                        btnOK_Click(null);
                        return true;
                    }
            }

            return base.OnOptionsItemSelected (item);			
        }

        void txtOnClick (object sender, EventArgs e)
        {
            // The sender is the tapped field, so one handler serves all three identifier fields;
            // its Tag supplies the label passed along below.
            TextView txtView = (TextView)sender;
            string sBarcode = txtView.Text;
            // An empty field, such as an identifier the device would not give, has nothing to
            // encode.
            if (string.IsNullOrEmpty(sBarcode))
                return;

            BarcodeWriter barcodeWriter = new BarcodeWriter();

            // A PDF417 symbol with a 10 unit margin is rendered into an Android Bitmap by
            // BitmapRenderer.
            barcodeWriter.Format = BarcodeFormat.PDF_417;
            barcodeWriter.Options.Margin = 10;
            barcodeWriter.Renderer = new BitmapRenderer();

            Bitmap oDisplayImage = barcodeWriter.Write(sBarcode);
            MemoryStream stream = new MemoryStream();
            // PNG is lossless, so the quality value of 100 has no effect. The bytes are passed in
            // the intent because a Bitmap is not sent directly as an extra here.
            oDisplayImage.Compress(Bitmap.CompressFormat.Png, 100, stream);
            byte[] bitmapData = stream.ToArray();

            Intent dispImageIntent = new Intent(this, typeof(DisplayImageActivity));

            // For a field whose Tag is "ICC" and whose text is "8901", DisplayImageActivity shows
            // the subtitle "ICC: 8901".
            dispImageIntent.PutExtra("Name",txtView.Tag + ": " + sBarcode);
            dispImageIntent.PutExtra("Image", bitmapData);
            StartActivity(dispImageIntent);
        }

        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            Intent goBackIntent = new Intent();
            // The empty intent only carries the result code back to whichever activity started
            // this one.
            SetResult(Result.Ok, goBackIntent);
            Finish();
        }

        private int submitData(string sShellNum, string sScannerNum)
        {
            try
            {
                // Any exception from building the client or sending the data is turned into the
                // return value 1. The message goes into m_sLastError for the caller's alert.
                var oSubmitData = new EvolutionSubmitData.clsEvolutionSubmitData("https://submit.example:444/", 0);
                oSubmitData.submitData(sShellNum, sScannerNum);
            }
            catch (Exception ex)
            {
                m_sLastError = "Error (submitData): " + ex.Message;
                return 1;
            }

            return 0;
        }

        [Export("btnSubmitData_Click")]
        public void btnSubmitData_Click(View view)
        {
            
                // Submission is one-time. Once the preference flag is set, for example after an
                // earlier success, the dialog is never shown again.
                if(m_oAppPreferences.getDeviceInfoSubmitted())
                {
                    Common.makeAlert(this, "Submit Info Failed","Device Info has already been submitted.");
                    return;
                }

                Dialog dlgShellNum = new Dialog(this);
                dlgShellNum.SetContentView(Resource.Layout.ShellNumDialog);
                dlgShellNum.SetTitle("Serial Number");
            // Opens the soft keyboard with the dialog so the serial number can be typed at once.
            dlgShellNum.Window.SetSoftInputMode(SoftInput.StateVisible); 

                EditText txtShellNum = dlgShellNum.FindViewById<EditText>(Resource.Id.txtSerialNumber);

                Button btnSubmit = dlgShellNum.FindViewById<Button>(Resource.Id.btnShellNumSubmit);
                btnSubmit.Click += delegate {
                    // Leading and trailing whitespace is removed, so an entry of only spaces
                    // counts as empty.
                    string sShellNum = txtShellNum.Text.TrimStart().TrimEnd();
                    int iRetVal = 0;
            

                    // The dialog is not dismissed here, so the user can correct the entry and
                    // press Submit again.
                    if (sShellNum.Length == 0)
                    {
                        Common.makeToast(this, "Serial Number is required to submit", ToastLength.Short);
                        return;
                    }

                    if (Common.IsNetworkConnected(this))
                    {
                        m_sShellNum = sShellNum;

                        // The dialog closes before submitData runs. Any failure message therefore
                        // appears in an alert over this screen rather than inside the dialog.
                        dlgShellNum.Dismiss();

                        // The serial number goes with the device id stored in preferences, not
                        // with the MEID read from the phone. The call runs on the UI thread inside
                        // the click handler.
                        iRetVal = submitData(sShellNum, m_oAppPreferences.getDeviceId());
                        if (iRetVal != 0)
                        {
                            Common.makeAlert(this,"Submit Device Info Failed", m_sLastError);
                            return;
                        }
                        else
                        {
                            // The flag is written only after a successful send, so a failed
                            // attempt can be retried.
                            m_oAppPreferences.putDeviceInfoSubmitted(true);
                        }

                        Common.makeAlert(this, "Device Info", sShellNum + " has been successfully submitted");
                    }
                    else
                    {
                        // Without a network connection the dialog stays open with its text, so the
                        // user can retry once connected.
                        Common.makeAlert(this, "Device Info", "There is no Network Connectivity");
                        return;
                    }
                };

                Button btnShellNumCancel = dlgShellNum.FindViewById<Button>(Resource.Id.btnShellNumCancel);
                btnShellNumCancel.Click += delegate {
                    // Cancel only closes the dialog; nothing is sent or stored.
                    dlgShellNum.Dismiss();
                };

                dlgShellNum.Show();
            
        }

    }
}
