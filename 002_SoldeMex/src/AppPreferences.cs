/*
 * Persists the app's configuration and user choices as typed key/value pairs in one private
 * Android shared-preferences file, and reads them back with a fixed default for each key. The
 * constructor opens the file and one editor that every put method reuses. Each put writes one key
 * and commits at once, so nothing stays pending between calls and the value is stored before the
 * method returns. Each get reads straight from the store, so it reflects the latest commit from
 * any instance opened on the same file name. No order of calls is needed beyond constructing with
 * a valid Context.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.App;
using Android.Preferences;

namespace SoldeMex
{
    class AppPreferences
    {
        /// <summary>
        /// Read side of the store; every getter goes through it, so reads see committed values
        /// rather than a copy held by this class.
        /// </summary>
        ISharedPreferences m_oSharedPreferences;
        /// <summary>
        /// Created once per instance and shared by all put methods; because each of them commits
        /// right after its single put, no edit from one call carries over into another.
        /// </summary>
        ISharedPreferencesEditor m_oEditor;
        /// <summary>
        /// These key names are what is stored on disk; renaming one makes the value saved under the
        /// old name unreachable, and the getter then falls back to its default. Each key must also
        /// keep the value type its getter and setter use, since the Android store raises an error
        /// when a key is read as a different type than it was written.
        /// </summary>
        static string KEY_DEVICEID = "DeviceId";
        static string KEY_DEVICETYPE = "DeviceType";
        static string KEY_MACHINE = "Machine";
        static string KEY_MACHINETYPE = "MachineType";
        static string KEY_URL = "URL";
        static string KEY_SEXOFFENDERURL = "SexOffenderURL";
        static string KEY_AGENCYORI = "AgencyORI";
        static string KEY_DEVICEORI = "DeviceORI";
        static string KEY_DEVICEMNEMONIC = "DeviceMnemonic";
        static string KEY_FALCONUSERID = "FalconUserID";
        static string KEY_DEVICEIDENTIFIER = "DeviceIdentifier";
        static string KEY_REGISTRATIONCHECKED = "RegistrationChecked";
        static string KEY_TEXTBLOBSIZE = "TextBlobSize";
        static string KEY_CAPTUREASSOCIATIONPHOTO = "CaptureAssociationPhoto";
        static string KEY_LOGONFINGER = "UserVerifyFinger";
        static string KEY_FINGERS = "Fingers";
        static string KEY_USERENROLLEDFINGERS = "UserEnrolledFingers";
        static string KEY_RETENTION = "Retention";
        static string KEY_FPCAPTUREBEEP = "FPCaptureBeep";
        static string KEY_FPCAPTUREVIBRATE = "FPCaptureVibrate";
        static string KEY_FPCAPTUREAUTONEXT = "FPCaptureAutoNext";
        static string KEY_LASTUSERNAME = "LastUsername";
        static string KEY_RESPONSEBEEP = "ResponseBeep";
        static string KEY_RESPONSEVIBRATE = "ResponseVibrate";
        static string KEY_SCANNERSDK = "ScannerSDK";
        static string KEY_RFP = "RFP";
        static string KEY_SETTINGS = "Settings";
        static string KEY_CAPTUREASSOCIATION = "CaptureAssociationData";
        static string KEY_DEVICEINFOSUBMITTED = "DeviceInfoSubmitted";
        static string KEY_CAMERAID = "CameraId";
        static string KEY_CAMERAOVERLAY = "CameraOverlay";
        static string KEY_CAMERAFLASH = "CameraFlash";
        /// <summary>
        /// Name of the preference file; instances built with the same name share the same stored
        /// values.
        /// </summary>
        static string APP_PREFS = "MobileID.AppPreferences";

        public AppPreferences(Context context)
        {
            // Private mode restricts the file to this app.
            m_oSharedPreferences = context.GetSharedPreferences(APP_PREFS, FileCreationMode.Private);
            m_oEditor = m_oSharedPreferences.Edit();
        }

        public string getDeviceId()
        {
            // An empty result means either that no device id has been stored yet or that an empty
            // string was stored.
            return m_oSharedPreferences.GetString(KEY_DEVICEID, "");
        }

        public void putDeviceId(string value)
        {
            // Commit writes synchronously on the calling thread, so calling this from the UI
            // thread blocks it for the disk write.
            m_oEditor.PutString(KEY_DEVICEID, value);
            m_oEditor.Commit();
        }

        public string getAgencyORI()
        {
            return m_oSharedPreferences.GetString(KEY_AGENCYORI, "");
        }

        public void putAgencyORI(string value)
        {
            m_oEditor.PutString(KEY_AGENCYORI, value);
            m_oEditor.Commit();
        }

        public string getDeviceORI()
        {
            return m_oSharedPreferences.GetString(KEY_DEVICEORI, "");
        }

        public void putDeviceORI(string value)
        {
            m_oEditor.PutString(KEY_DEVICEORI, value);
            m_oEditor.Commit();
        }

        public string getDeviceMnemonic()
        {
            return m_oSharedPreferences.GetString(KEY_DEVICEMNEMONIC, "");
        }

        public void putDeviceMnemonic(string value)
        {
            m_oEditor.PutString(KEY_DEVICEMNEMONIC, value);
            m_oEditor.Commit();
        }

        public string getFalconUserID()
        {
            return m_oSharedPreferences.GetString(KEY_FALCONUSERID, "");
        }

        public void putFalconUserID(string value)
        {
            m_oEditor.PutString(KEY_FALCONUSERID, value);
            m_oEditor.Commit();
        }

        public string getDeviceIdentifier()
        {
            return m_oSharedPreferences.GetString(KEY_DEVICEIDENTIFIER, "");
        }

        public void putDeviceIdentifier(string value)
        {
            m_oEditor.PutString(KEY_DEVICEIDENTIFIER, value);
            m_oEditor.Commit();
        }

        public string getDeviceType()
        {
            return m_oSharedPreferences.GetString(KEY_DEVICETYPE, "");
        }

        public void putDeviceType(string value)
        {
            m_oEditor.PutString(KEY_DEVICETYPE, value);
            m_oEditor.Commit();
        }


        public string getMachine()
        {
            return m_oSharedPreferences.GetString(KEY_MACHINE, "");
        }

        public void putMachine(string value)
        {
            m_oEditor.PutString(KEY_MACHINE, value);
            m_oEditor.Commit();
        }


        public string getMachineType()
        {
            return m_oSharedPreferences.GetString(KEY_MACHINETYPE, "");
        }

        public void putMachineType(string value)
        {
            m_oEditor.PutString(KEY_MACHINETYPE, value);
            m_oEditor.Commit();
        }


        public string getURL()
        {
            return m_oSharedPreferences.GetString(KEY_URL, "");
        }

        public void putURL(string value)
        {
            m_oEditor.PutString(KEY_URL, value);
            m_oEditor.Commit();
        }


        public string getSexOffenderURL()
        {
            // Unlike most string keys here, the default is a built-in address rather than an empty
            // string, so this getter returns a usable value before anything is stored.
            return m_oSharedPreferences.GetString(KEY_SEXOFFENDERURL, "http://offender.example/SexPred_Maintenance/");
        }

        public void putSexOffenderURL(string value)
        {
            m_oEditor.PutString(KEY_SEXOFFENDERURL, value);
            m_oEditor.Commit();
        }


        public Boolean getRegistrationChecked()
        {
            // Defaults to false, so a fresh install reads false here until
            // putRegistrationChecked(true) is called.
            return m_oSharedPreferences.GetBoolean(KEY_REGISTRATIONCHECKED, false);
        }

        public void putRegistrationChecked(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_REGISTRATIONCHECKED, value);
            m_oEditor.Commit();
        }


        public Boolean getCaptureAssociationPhoto()
        {
            return m_oSharedPreferences.GetBoolean(KEY_CAPTUREASSOCIATIONPHOTO, false);
        }

        public void putCaptureAssociationPhoto(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_CAPTUREASSOCIATIONPHOTO, value);
            m_oEditor.Commit();
        }


        public float getTextBlobSize()
        {
            // Float key with a default of 14 when unset; putTextBlobSize must be used to change
            // it, since writing the key as another numeric type would break this read.
            return m_oSharedPreferences.GetFloat(KEY_TEXTBLOBSIZE, 14f);
        }

        public void putTextBlobSize(float value)
        {
            m_oEditor.PutFloat(KEY_TEXTBLOBSIZE, value);
            m_oEditor.Commit();
        }


        public string getLogonFinger()
        {
            return m_oSharedPreferences.GetString(KEY_LOGONFINGER, "");
        }

        public void putLogonFinger(string value)
        {
            m_oEditor.PutString(KEY_LOGONFINGER, value);
            m_oEditor.Commit();
        }

        public string getUserEnrolledFingers()
        {
            return m_oSharedPreferences.GetString(KEY_USERENROLLEDFINGERS, "");
        }

        public void putUserEnrolledFingers(string value)
        {
            m_oEditor.PutString(KEY_USERENROLLEDFINGERS, value);
            m_oEditor.Commit();
        }

        public string getFingers()
        {
            return m_oSharedPreferences.GetString(KEY_FINGERS, "");
        }

        public void putFingers(string value)
        {
            m_oEditor.PutString(KEY_FINGERS, value);
            m_oEditor.Commit();
        }


        public string getRetention()
        {
            // Stored as free text, not a number; on a fresh install a reader gets the literal "6
            // Transactions", so any code parsing it must accept that form.
            return m_oSharedPreferences.GetString(KEY_RETENTION, "6 Transactions");
        }

        public void putRetention(string value)
        {
            m_oEditor.PutString(KEY_RETENTION, value);
            m_oEditor.Commit();
        }


        public Boolean getFPCaptureBeep()
        {
            return m_oSharedPreferences.GetBoolean(KEY_FPCAPTUREBEEP, false);
        }

        public void putFPCaptureBeep(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_FPCAPTUREBEEP, value);
            m_oEditor.Commit();
        }


        public Boolean getFPCaptureVibrate()
        {
            // Defaults to true, unlike getFPCaptureBeep, which defaults to false.
            return m_oSharedPreferences.GetBoolean(KEY_FPCAPTUREVIBRATE, true);
        }

        public void putFPCaptureVibrate(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_FPCAPTUREVIBRATE, value);
            m_oEditor.Commit();
        }


        public Boolean getFPCaptureAutoNext()
        {
            return m_oSharedPreferences.GetBoolean(KEY_FPCAPTUREAUTONEXT, true);
        }

        public void putFPCaptureAutoNext(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_FPCAPTUREAUTONEXT, value);
            m_oEditor.Commit();
        }


        public string getLastUsername()
        {
            return m_oSharedPreferences.GetString(KEY_LASTUSERNAME, "");
        }

        public void putLastUsername(string value)
        {
            m_oEditor.PutString(KEY_LASTUSERNAME, value);
            m_oEditor.Commit();
        }


        public Boolean getResponseBeep()
        {
            // Both response feedback flags default to true, the opposite of the capture beep
            // default.
            return m_oSharedPreferences.GetBoolean(KEY_RESPONSEBEEP, true);
        }

        public void putResponseBeep(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_RESPONSEBEEP, value);
            m_oEditor.Commit();
        }


        public Boolean getResponseVibrate()
        {
            return m_oSharedPreferences.GetBoolean(KEY_RESPONSEVIBRATE, true);
        }

        public void putResponseVibrate(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_RESPONSEVIBRATE, value);
            m_oEditor.Commit();
        }


        public string getScannerSDK()
        {
            // Returns the marker "UNKNOWN" rather than an empty string when no scanner SDK has
            // been recorded.
            return m_oSharedPreferences.GetString(KEY_SCANNERSDK, "UNKNOWN");
        }

        public void putScannerSDK(string value)
        {
            m_oEditor.PutString(KEY_SCANNERSDK, value);
            m_oEditor.Commit();
        }


        public string getRFP()
        {
            // The default comes from Constants.sDEFAULTRFP, so an unset key yields that constant
            // rather than an empty string, and changing the constant changes what fresh installs
            // read.
            return m_oSharedPreferences.GetString(KEY_RFP, Constants.sDEFAULTRFP);
        }

        public void putRFP(string value)
        {
            m_oEditor.PutString(KEY_RFP, value);
            m_oEditor.Commit();
        }


        public string getSettings()
        {
            // Same pattern as getRFP, falling back to Constants.sDEFAULTSETTINGS when the key has
            // never been written.
            return m_oSharedPreferences.GetString(KEY_SETTINGS, Constants.sDEFAULTSETTINGS);
        }

        public void putSettings(string value)
        {
            m_oEditor.PutString(KEY_SETTINGS, value);
            m_oEditor.Commit();
        }


        public Boolean getCaptureAssociation()
        {
            // Defaults to true, while the photo flag in getCaptureAssociationPhoto defaults to
            // false; the two are stored under different keys and are independent.
            return m_oSharedPreferences.GetBoolean(KEY_CAPTUREASSOCIATION, true);
        }

        public void putCaptureAssociation(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_CAPTUREASSOCIATION, value);
            m_oEditor.Commit();
        }
        public Boolean getDeviceInfoSubmitted()
        {
            // False until putDeviceInfoSubmitted(true) has been committed.
            return m_oSharedPreferences.GetBoolean(KEY_DEVICEINFOSUBMITTED, false);
        }

        public void putDeviceInfoSubmitted(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_DEVICEINFOSUBMITTED, value);
            m_oEditor.Commit();
        }


        public int getCameraId()
        {
            // Returns 0 when no camera has been chosen; the value is stored as an int, so use
            // putCameraId rather than writing it as another type.
            return m_oSharedPreferences.GetInt(KEY_CAMERAID, 0);
        }

        public void putCameraId(int value)
        {
            m_oEditor.PutInt(KEY_CAMERAID, value);
            m_oEditor.Commit();
        }


        public Boolean getCameraOverlay()
        {
            return m_oSharedPreferences.GetBoolean(KEY_CAMERAOVERLAY, false);
        }

        public void putCameraOverlay(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_CAMERAOVERLAY, value);
            m_oEditor.Commit();
        }


        public Boolean getCameraFlash()
        {
            // Overlay and flash both default to false.
            return m_oSharedPreferences.GetBoolean(KEY_CAMERAFLASH, false);
        }

        public void putCameraFlash(Boolean value)
        {
            m_oEditor.PutBoolean(KEY_CAMERAFLASH, value);
            m_oEditor.Commit();
        }
    }
}
