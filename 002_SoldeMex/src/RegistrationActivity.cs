/*
 * Registers the device with a remote service, or shows an existing registration, and returns the
 * registration values to the caller as result extras. OnCreate picks the mode from whether
 * AppPreferences holds a device identifier. In registered mode, fields are filled from preferences
 * and locked, and the pull button is relabelled. In unregistered mode, fields are editable, the
 * Falcon user ID defaults to "UNKNOWN", and OK becomes "Register". OK in registered mode just
 * finishes. Otherwise it validates, calls RegisterDeviceVersion300 and returns the values along
 * with the new identifier. Pull Registration looks the device up by scanner serial number and
 * returns what it finds. The server calls run synchronously inside the click handlers. Nothing
 * here writes to AppPreferences.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Text;

namespace SoldeMex
{
    [Activity(Label = "RegistrationActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    
    class RegistrationActivity : Activity
    {
        /// <summary>
        /// Both come from the launching Intent and are sent only in the registration request.
        /// </summary>
        private string m_sU_ID = string.Empty;
        private string m_sDeviceType = string.Empty;
        
        private string m_sLastError = "";

        private AppPreferences m_oAppPreferences;

        /// <summary>
        /// The button references are kept only so OnCreate can change their labels.
        /// </summary>
        private Button m_btnOK;
        private Button m_btnPullRegistration;

        private EditText m_txtAgencyORI;
        private EditText m_txtDeviceORI;
        private EditText m_txtDeviceMnemonic;
        private EditText m_txtFalconUserID;
        private EditText m_txtScannerSerialNumber;
        /// <summary>
        /// The server assigns this value. Its presence in preferences is what IsDeviceRegistered
        /// treats as registered.
        /// </summary>
        private EditText m_txtDeviceIdentifier;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.ActionBar.SetTitle(Resource.String.app_name);
            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            
            this.SetContentView(Resource.Layout.Layout_RegistrationActivity);

            this.m_oAppPreferences = new AppPreferences(this);
            this.m_sU_ID = this.Intent.GetStringExtra("U_ID");
            this.m_sDeviceType = this.Intent.GetStringExtra("DeviceType");

            this.m_btnOK = (Button)this.FindViewById(Resource.Id.btnOK);            
            this.m_btnPullRegistration = (Button)this.FindViewById(Resource.Id.btnPullRegistration);            
            
            this.m_txtAgencyORI = (EditText)this.FindViewById(Resource.Id.txtAgencyORI);
            this.m_txtDeviceORI = (EditText)this.FindViewById(Resource.Id.txtDeviceORI);
            this.m_txtDeviceMnemonic = (EditText)this.FindViewById(Resource.Id.txtDeviceMnemonic);
            this.m_txtFalconUserID = (EditText)this.FindViewById(Resource.Id.txtFalconUserID);
            this.m_txtScannerSerialNumber = (EditText)this.FindViewById(Resource.Id.txtScannerSerialNumber);
            this.m_txtDeviceIdentifier = (EditText)this.FindViewById(Resource.Id.txtDeviceIdentifier);

            // The filters uppercase input and cap it at 9 characters, so typing "abc" shows "ABC".
            // The later exact-9 checks can therefore fail only on input that is too short.
            this.m_txtAgencyORI.SetFilters(new IInputFilter[] { new InputFilterAllCaps(), new InputFilterLengthFilter(9) });
            this.m_txtDeviceORI.SetFilters(new IInputFilter[] { new InputFilterAllCaps(), new InputFilterLengthFilter(9) });
            this.m_txtDeviceMnemonic.SetFilters(new IInputFilter[] { new InputFilterAllCaps(), new InputFilterLengthFilter(9) });

            if (this.IsDeviceRegistered())
            {
                // Device is already registered

                // Transfer Registration from Preferences
                Common.setText(this, Resource.Id.txtAgencyORI, this.m_oAppPreferences.getAgencyORI());
                Common.setText(this, Resource.Id.txtDeviceORI, this.m_oAppPreferences.getDeviceORI());
                Common.setText(this, Resource.Id.txtDeviceMnemonic, this.m_oAppPreferences.getDeviceMnemonic());
                Common.setText(this, Resource.Id.txtFalconUserID, this.m_oAppPreferences.getFalconUserID());
                // The scanner serial number field is filled from getDeviceId in both modes, and
                // the pull lookup later keys on it.
                Common.setText(this, Resource.Id.txtScannerSerialNumber, this.m_oAppPreferences.getDeviceId());
                Common.setText(this, Resource.Id.txtDeviceIdentifier, this.m_oAppPreferences.getDeviceIdentifier());

                // Disable device registration fields
                Common.setEnabled(this, Resource.Id.txtAgencyORI, false);
                Common.setEnabled(this, Resource.Id.txtDeviceORI, false);
                Common.setEnabled(this, Resource.Id.txtDeviceMnemonic, false);
                Common.setEnabled(this, Resource.Id.txtFalconUserID, false);

                // Change Pull Registration button label
                Common.setText(this, m_btnPullRegistration, "Re-Pull Registration");
            }
            else
            {
                // Device is not registered

                // Enable device registration fields
                Common.setEnabled(this, Resource.Id.txtAgencyORI, true);
                Common.setEnabled(this, Resource.Id.txtDeviceORI, true);
                Common.setEnabled(this, Resource.Id.txtDeviceMnemonic, true);
                Common.setEnabled(this, Resource.Id.txtFalconUserID, true);
                
                // Set default values
                Common.setText(this, Resource.Id.txtFalconUserID, "UNKNOWN");
                Common.setText(this, Resource.Id.txtScannerSerialNumber, this.m_oAppPreferences.getDeviceId());
                // The Done shortcut is attached only in unregistered mode, where the Falcon user
                // ID field is editable.
                this.m_txtFalconUserID.EditorAction += HandleEditorAction;

                // Change OK button label
                Common.setText(this, m_btnOK, "Register");

            }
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

        /// <summary>
        /// The device counts as registered when the stored identifier is neither null nor empty.
        /// </summary>
        private bool IsDeviceRegistered()
        {
            if (string.IsNullOrEmpty(this.m_oAppPreferences.getDeviceIdentifier()))
                // Device is not registered
                return false;
            else
                // Device is registered
                return true;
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

        [Java.Interop.Export("btnPullRegistration_Click")]
        public void btnPullRegistration_Click(View view)
        {
            int nReturn = 0;

            nReturn = this.doRegistrationPull();

            if (nReturn != 0)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), this.m_sLastError);
                return;
            }

            Intent oResult = new Intent();

            oResult.PutExtra("AgencyORI", this.m_txtAgencyORI.Text.ToString());
            oResult.PutExtra("DeviceORI", this.m_txtDeviceORI.Text.ToString());
            oResult.PutExtra("DeviceMnemonic", this.m_txtDeviceMnemonic.Text.ToString());
            oResult.PutExtra("FalconUserID", this.m_txtFalconUserID.Text.ToString());
            oResult.PutExtra("DeviceIdentifier", this.m_txtDeviceIdentifier.Text.ToString());
            oResult.PutExtra("Registered", true);
            oResult.PutExtra("RegistrationPulled", true);

            // OK button was clicked
            this.SetResult(Android.App.Result.Ok, oResult);
            this.Finish();
        }

        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            int nReturn = 0;

            // Check for device registration
            if (this.IsDeviceRegistered())
            {
                Intent oResult = new Intent();
                
                // Device already registered, roll activity
                this.SetResult(Android.App.Result.Ok, oResult);
                this.Finish();
                return;
            }

            // Perform device registration

            // Validate inputs
            if (this.m_txtAgencyORI.Text.Length != 9)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Agency ORI must be 9 characters.");
                return;
            }
            if (this.m_txtDeviceORI.Text.Length != 9)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Device ORI must be 9 characters.");
                return;
            }
            if (this.m_txtDeviceMnemonic.Text.Length != 9)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Device Mnemonic must be 9 characters.");
                return;
            }
            // Only a maximum is enforced here, so an empty Falcon user ID passes.
            if (this.m_txtFalconUserID.Text.Length > 20)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "Invalid Falcon UserID (20 characters maximum).");
                return;
            }
            
            // Do Registration
            nReturn = this.doRegistration();

            if (nReturn != 0)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), this.m_sLastError);
                return;
            }

            // This result has no "RegistrationPulled" extra, which separates it from the pull
            // path's result.
            Intent oResult2 = new Intent();

            // Pass results back to activity
            oResult2.PutExtra("AgencyORI", this.m_txtAgencyORI.Text.ToString());
            oResult2.PutExtra("DeviceORI", this.m_txtDeviceORI.Text.ToString());
            oResult2.PutExtra("DeviceMnemonic", this.m_txtDeviceMnemonic.Text.ToString());
            oResult2.PutExtra("FalconUserID", this.m_txtFalconUserID.Text.ToString());
            oResult2.PutExtra("DeviceIdentifier", this.m_txtDeviceIdentifier.Text.ToString());
            oResult2.PutExtra("Registered", true);

            // OK button was clicked
            this.SetResult(Android.App.Result.Ok, oResult2);
            this.Finish();
        }        

        private int doRegistration()
        {
            try
            {
                object[] Params = null;
                int nErrLvl = 0;

                SoldeMex.MUGRemoteServer.MUGRemoteService oMUGRemoteServer = new SoldeMex.MUGRemoteServer.MUGRemoteService();
                oMUGRemoteServer.Url = this.m_oAppPreferences.getURL();
                oMUGRemoteServer.Timeout = -1;
                
                // The 9 slots are: U_ID, agency ORI, device ORI, mnemonic, device type from
                // preferences, scanner serial, Falcon user ID, DeviceType from the Intent, and an
                // empty slot at index 8. The server fills index 8 with the device identifier
                // through the ref array.
                Params = new object[] { this.m_sU_ID, this.m_txtAgencyORI.Text.ToString(), this.m_txtDeviceORI.Text.ToString(),this.m_txtDeviceMnemonic.Text.ToString(),
                    this.m_oAppPreferences.getDeviceType(), this.m_txtScannerSerialNumber.Text, this.m_txtFalconUserID.Text.ToString(),  m_sDeviceType, string.Empty };

                nErrLvl = oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex",
                    "RegisterDeviceVersion300", ref Params, ref this.m_sLastError);

                // Check return code
                if (nErrLvl != 0)
                {
                    this.m_sLastError = "Device registration failed: " + this.m_sLastError;
                    return 1;
                }

                // Even with a zero error level, a null or empty identifier in slot 8 counts as
                // failure.
                if (string.IsNullOrEmpty((string)Params[8]))
                {
                    // Device identifier not stored
                    this.m_sLastError = "Device registration failed: A blank Device Identifier was returned.";
                    return 1;
                }

                // The identifier is written into its field because btnOK_Click reads it back from
                // there to return it.
                Common.setText(this, Resource.Id.txtDeviceIdentifier, (string)Params[8]);                
            }
            catch (System.Exception ex)
            {
                // Reflection builds a prefix naming the class and method, giving "Error
                // (RegistrationActivity.doRegistration): " followed by the exception message.
                this.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + ex.Message;
                return 1;
            }

            return 0;
        }

        private int doRegistrationPull()
        {
            try
            {
                object[] Params = null;
                int nErrLvl = 0;

                SoldeMex.MUGRemoteServer.MUGRemoteService oMUGRemoteServer = new SoldeMex.MUGRemoteServer.MUGRemoteService();
                oMUGRemoteServer.Url = this.m_oAppPreferences.getURL();
                oMUGRemoteServer.Timeout = -1;

                // Slot 0 carries the scanner serial number. Slots 1 to 4 start empty and come back
                // holding agency ORI, device ORI, mnemonic and device identifier.
                Params = new object[] { this.m_txtScannerSerialNumber.Text, string.Empty, string.Empty, string.Empty, string.Empty };

                nErrLvl = oMUGRemoteServer.HandleRequest(Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex",
                    "RetrieveDeviceRegistrationInfoBySerialNumber", ref Params, ref this.m_sLastError);

                 // Check return code
                if (nErrLvl != 0)
                {
                    this.m_sLastError = "Pull device registration failed: " + this.m_sLastError;
                    return 1;
                }

                // Fields are filled in both modes, including ones disabled in registered mode, so
                // the values returned afterwards reflect the lookup.
                Common.setText(this, Resource.Id.txtAgencyORI, (string)Params[1]);
                Common.setText(this, Resource.Id.txtDeviceORI, (string)Params[2]);
                Common.setText(this, Resource.Id.txtDeviceMnemonic, (string)Params[3]);
                Common.setText(this, Resource.Id.txtDeviceIdentifier, (string)Params[4]);
                // The lookup returns no Falcon user ID, so the field is reset to its default.
                Common.setText(this, Resource.Id.txtFalconUserID, "UNKNOWN");
                                
            }
            catch (System.Exception ex)
            {
                this.m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + ex.Message;
                return 1;
            }

            return 0;
        }        
    }
}
