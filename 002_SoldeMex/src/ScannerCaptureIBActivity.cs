/*
 * Runs the fingerprint capture screen on the IB scanner through its SDK, and also a one-shot
 * serial number read that needs no screen. OnCreate either reads the serial at once or fills the
 * finger spinner from the extras. Each Capture tap opens the scanner if needed and starts an SDK
 * capture. The SDK answers in DeviceImageResultAvailable, which hands the bitmap to
 * doImageCaptured on the UI thread; that method saves a BMP and a WSQ file, moves on to the second
 * finger in two-finger mode, and then returns the result or waits for OK. The open device is kept
 * in m_oDevice until OnDestroy, and failures are reported through m_sLastError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;

using Com.Integratedbiometrics.Ibscanultimate;
using Com.Integratedbiometrics.NbisUtilities;

namespace SoldeMex
{
    /// <summary>
    /// Captures one finger (two with "TwoFinger") on the IB USB scanner and writes its BMP and WSQ
    /// to the paths given in "FPFileNameBMP"/"FPFileNameWSQ" (the second finger to the ...2 paths).
    /// The result is Ok with the string extras "Captured", "Finger" and "QuestionLoginInstead", or
    /// Canceled. With "GetSerialNumber" it only reads the scanner serial and returns it as
    /// "DeviceId". The "URL" and "ForEnrollment" extras some callers send are not needed here.
    /// </summary>
    [Activity(Label = "ScannerCaptureIBActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ScannerCaptureIBActivity : Activity, IIBScanDeviceListener
    {
        /// <summary>
        /// Holds the auto next, beep and vibrate switches, read on every capture, and stores the
        /// SDK name that openScanner records.
        /// </summary>
        private AppPreferences m_oAppPreferences;

        /// <summary>
        /// The plain pair of paths receives capture index 0 and the "2" pair receives index 1.
        /// </summary>
        private string m_sFPFileNameWSQ = "";
        private string m_sFPFileNameBMP = "";
        private string m_sFPFileNameWSQ2 = "";
        private string m_sFPFileNameBMP2 = "";
        private bool m_bTwoFinger = false;
        private bool m_bAllowQuestionLoginInstead = false;
        private string m_sInstructions = "";

        /// <summary>
        /// Numeric finger code of the first finger; in two-finger mode the second finger is
        /// m_iFinger + 1.
        /// </summary>
        private int m_iFinger = 0;
        // 0 while the first finger is awaited, 1 while the second one is (two-finger mode only).
        private int m_iCaptureIndex = 0;
        /// <summary>
        /// Set only after the last finger of the set is saved. It enables OK and makes the next
        /// Capture start over.
        /// </summary>
        private bool m_bCaptured = false;

        /// <summary>
        /// Null means no scanner is open; openScanner sets it and closeScanner clears it.
        /// </summary>
        private IBScanDevice m_oDevice;

        private TextView m_txtInstructions;
        private Spinner m_spinFinger;
        private ImageView m_imgPreview;
        private Button m_btnOK;

        /// <summary>
        /// Filled by openScanner, doGetSerialNumber, the Capture handler and Common.writeFile, and
        /// shown in alerts or toasts.
        /// </summary>
        private string m_sLastError = "";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.app_name);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.activity_scanner_capture_ib);

            m_oAppPreferences = new AppPreferences(this);

            // The first-run serial request needs no screen: it answers at once. On a failure the
            // serial comes back empty, which the caller reports.
            if (Intent.GetBooleanExtra("GetSerialNumber", false))
            {
                string sSerialNumber = "";
                // On success the scanner is already closed again by doGetSerialNumber's finally
                // block, so this mode leaves no device open.
                if (doGetSerialNumber(ref sSerialNumber) != 0)
                    Common.makeToast(this, m_sLastError, ToastLength.Long);
                Intent oResult = new Intent();
                oResult.PutExtra("DeviceId", sSerialNumber);
                SetResult(Result.Ok, oResult);
                Finish();
                return;
            }

            m_sFPFileNameWSQ = Intent.GetStringExtra("FPFileNameWSQ");
            m_sFPFileNameBMP = Intent.GetStringExtra("FPFileNameBMP");
            m_sFPFileNameWSQ2 = Intent.GetStringExtra("FPFileNameWSQ2");
            m_sFPFileNameBMP2 = Intent.GetStringExtra("FPFileNameBMP2");
            m_bTwoFinger = Intent.GetBooleanExtra("TwoFinger", false);
            m_bAllowQuestionLoginInstead = Intent.GetBooleanExtra("AllowQuestionLoginInstead", false);
            m_sInstructions = Intent.GetStringExtra("Instructions");
            // If the extra is missing or not a number, TryParse leaves m_iFinger at 0.
            int.TryParse(Intent.GetStringExtra("Finger"), out m_iFinger);

            m_txtInstructions = FindViewById<TextView>(Resource.Id.txtInstructions);
            m_spinFinger = FindViewById<Spinner>(Resource.Id.spinFinger);
            m_imgPreview = FindViewById<ImageView>(Resource.Id.imgPreview);
            m_btnOK = FindViewById<Button>(Resource.Id.btnOK);

            // The spinner offers the allowed fingers by full name, e.g. "RT,RI" gives "Right Thumb"
            // and "Right Index". The requested finger is selected; one that is not allowed (the
            // login may send "0") leaves the first allowed finger selected.
            List<string> lstFingers = new List<string>();
            string sAllowedFingers = Intent.GetStringExtra("AllowedFingers");
            if (!string.IsNullOrEmpty(sAllowedFingers))
            {
                foreach (string sLabel in sAllowedFingers.Split(','))
                {
                    // Labels that map to 0 are skipped, so unknown entries never reach the
                    // spinner.
                    int iFinger = Common.getFingerNumberByLabelTwoCharacter(sLabel.Trim());
                    if (iFinger != 0)
                        lstFingers.Add(Common.getFingerLabel(iFinger));
                }
            }
            // Falling back to the requested finger keeps the spinner from being empty, so index 0
            // below is always valid.
            if (lstFingers.Count == 0)
                lstFingers.Add(Common.getFingerLabel(m_iFinger));
            ArrayAdapter<string> adpFingers = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, lstFingers);
            adpFingers.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            m_spinFinger.Adapter = adpFingers;
            // IndexOf gives -1 when the requested finger is not offered. For example, with "RT,RI"
            // and Finger "0" it gives -1, position 0 is selected, and m_iFinger becomes the Right
            // Thumb number.
            int iPosition = lstFingers.IndexOf(Common.getFingerLabel(m_iFinger));
            m_spinFinger.SetSelection(iPosition < 0 ? 0 : iPosition);
            // m_iFinger is derived again from the selected label, so it always matches what the
            // spinner shows.
            m_iFinger = Common.getFingerNumberByLabel(lstFingers[iPosition < 0 ? 0 : iPosition]);

            // OK stays disabled until doImageCaptured has saved a full set.
            Common.setEnabled(this, m_btnOK, false);
            setInstructionsMessage();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_scanner_capture_ib, menu);
            // The check marks show the stored preferences, which persist between runs.
            menu.FindItem(Resource.Id.action_fpcaptureautonext).SetChecked(m_oAppPreferences.getFPCaptureAutoNext());
            menu.FindItem(Resource.Id.action_fpcapturebeep).SetChecked(m_oAppPreferences.getFPCaptureBeep());
            menu.FindItem(Resource.Id.action_fpcapturevibrate).SetChecked(m_oAppPreferences.getFPCaptureVibrate());
            // Hidden unless the caller passed AllowQuestionLoginInstead.
            menu.FindItem(Resource.Id.action_questionlogininstead).SetVisible(m_bAllowQuestionLoginInstead);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The Up arrow cancels just like Back.
                    btnCancel_Click(null);
                    return true;
                case Resource.Id.action_fpcaptureautonext:
                    // Toggles the stored value, then reads it back so the check mark shows what
                    // was saved.
                    m_oAppPreferences.putFPCaptureAutoNext(!m_oAppPreferences.getFPCaptureAutoNext());
                    item.SetChecked(m_oAppPreferences.getFPCaptureAutoNext());
                    return true;
                case Resource.Id.action_fpcapturebeep:
                    m_oAppPreferences.putFPCaptureBeep(!m_oAppPreferences.getFPCaptureBeep());
                    item.SetChecked(m_oAppPreferences.getFPCaptureBeep());
                    return true;
                case Resource.Id.action_fpcapturevibrate:
                    m_oAppPreferences.putFPCaptureVibrate(!m_oAppPreferences.getFPCaptureVibrate());
                    item.SetChecked(m_oAppPreferences.getFPCaptureVibrate());
                    return true;
                case Resource.Id.action_questionlogininstead:
                    // The login switches to the security question on Captured=False with this.
                    returnResult(false, true);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public override void OnBackPressed()
        {
            // Back always ends with Canceled and never with a partial capture.
            btnCancel_Click(null);
        }

        protected override void OnDestroy()
        {
            // Frees the scanner when the screen goes; closeScanner does nothing if none is open.
            closeScanner();
            base.OnDestroy();
        }

        /// <summary>
        /// Starts a capture of the finger chosen in the spinner. A capture after a finished one
        /// starts over, so Capture doubles as "recapture".
        /// </summary>
        [Export("btnCapture_Click")]
        public void btnCapture_Click(View view)
        {
            try
            {
                // Starts over after a finished set or while still on the first finger. In
                // two-finger mode after the first finger (index 1, not captured), this is skipped,
                // so the tap captures the second finger with the same m_iFinger.
                if (m_bCaptured || m_iCaptureIndex == 0)
                {
                    m_bCaptured = false;
                    m_iCaptureIndex = 0;
                    Common.setEnabled(this, m_btnOK, false);
                    m_iFinger = Common.getFingerNumberByLabel(m_spinFinger.SelectedItem.ToString());
                }

                // Reuses a device that is already open; only the first tap actually opens it.
                if (openScanner() != 0)
                {
                    Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                    return;
                }

                // With index 1 the label is of m_iFinger + 1, the finger awaited next.
                Common.setText(this, m_txtInstructions, "Capturing " + Common.getFingerLabel(m_iFinger + m_iCaptureIndex) + " ...");
                // The image arrives in DeviceImageResultAvailable.
                m_oDevice.BeginCaptureImage(IBScanDevice.ImageType.FlatSingleFinger, IBScanDevice.ImageResolution.Resolution500,
                    IBScanDevice.OptionAutoCapture | IBScanDevice.OptionAutoContrast);
            }
            catch (Exception e)
            {
                m_sLastError = "Error (btnCapture_Click): " + e.Message;
                setInstructionsMessage();
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
            }
        }

        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            if (!m_bCaptured)
            {
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "No fingerprint has been captured yet.");
                return;
            }
            returnResult(true, false);
        }

        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Intent oIntent = new Intent();
            SetResult(Result.Canceled, oIntent);
            Finish();
        }

        /// <summary>
        /// Scanner callback; the SDK may call it from its own thread.
        /// </summary>
        public void DeviceImageResultAvailable(IBScanDevice device, ImageData image, IBScanDevice.ImageType imageType, ImageData[] splitImageArray)
        {
            // The bitmap is built on the SDK's thread. A missing image becomes a null bitmap and
            // is reported on the UI thread.
            Bitmap oBitmap = (image == null ? null : image.ToBitmap());
            // Views may only be changed on the UI thread, so all handling of the result is
            // marshalled there.
            RunOnUiThread(() => doImageCaptured(oBitmap));
        }

        private void doImageCaptured(Bitmap oBitmap)
        {
            if (oBitmap == null)
            {
                setInstructionsMessage();
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), "The scanner returned no image; please try again.");
                return;
            }

            Common.setBitmap(this, m_imgPreview, oBitmap);

            // The capture index picks the file pair, so the second finger never overwrites the
            // first.
            string sFileNameBMP = (m_iCaptureIndex == 0 ? m_sFPFileNameBMP : m_sFPFileNameBMP2);
            string sFileNameWSQ = (m_iCaptureIndex == 0 ? m_sFPFileNameWSQ : m_sFPFileNameWSQ2);
            // Because || short-circuits, the WSQ is not written when the BMP write fails;
            // writeFile sets m_sLastError.
            if (Common.writeFile(sFileNameBMP, getGreyBMP(oBitmap), ref m_sLastError) != 0 ||
                Common.writeFile(sFileNameWSQ, WsqUtilities.Compress(oBitmap, 2.0f), ref m_sLastError) != 0)
            {
                // The capture index is left unchanged, so the next Capture retries the same
                // finger.
                setInstructionsMessage();
                Common.makeAlert(this, Resources.GetString(Resource.String.app_name), m_sLastError);
                return;
            }

            if (m_oAppPreferences.getFPCaptureBeep())
                Common.doBeepSound(this);
            if (m_oAppPreferences.getFPCaptureVibrate())
                Common.doVibrate(this, 500);

            // In two-finger mode the next finger (Finger + 1) follows the first.
            if (m_bTwoFinger && m_iCaptureIndex == 0)
            {
                // m_bCaptured stays false here, so the next Capture keeps index 1 instead of
                // starting over.
                m_iCaptureIndex = 1;
                setInstructionsMessage();
                return;
            }

            m_bCaptured = true;
            Common.setEnabled(this, m_btnOK, true);
            // Auto next hands the capture straight to a caller that awaits it; a scanner test from a
            // menu (started without a result) stays open so the print can be seen.
            if (m_oAppPreferences.getFPCaptureAutoNext() && CallingActivity != null)
            {
                returnResult(true, false);
                return;
            }
            Common.setText(this, m_txtInstructions, "Captured " + Common.getFingerLabel(m_iFinger) + (m_bTwoFinger ? " and " + Common.getFingerLabel(m_iFinger + 1) : "") + ". Tap OK to use it or Capture to capture again.");
        }

        private void setInstructionsMessage()
        {
            string sText;
            if (m_iCaptureIndex == 1)
                sText = "Place the " + Common.getFingerLabel(m_iFinger + 1) + " on the scanner and tap Capture.";
            else if (!string.IsNullOrEmpty(m_sInstructions))
                sText = m_sInstructions;
            else
                sText = "Choose the finger, place it on the scanner and tap Capture.";
            Common.setText(this, m_txtInstructions, sText);
        }

        /// <summary>
        /// The caller parses every extra with bool.Parse/int.Parse, so all three are always sent
        /// as strings ("True"/"False").
        /// </summary>
        private void returnResult(bool bCaptured, bool bQuestionLoginInstead)
        {
            Intent oIntent = new Intent();
            oIntent.PutExtra("Captured", bCaptured.ToString());
            // Only the first finger of a pair is returned; the caller can infer the second as
            // Finger + 1.
            oIntent.PutExtra("Finger", m_iFinger.ToString());
            oIntent.PutExtra("QuestionLoginInstead", bQuestionLoginInstead.ToString());
            SetResult(Result.Ok, oIntent);
            Finish();
        }

        private int doGetSerialNumber(ref string sSerialNumber)
        {
            try
            {
                if (openScanner() != 0)
                    return 1;
                // Reads the serial number property of scanner 0 as a string.
                sSerialNumber = m_oDevice.GetProperty(IBScanDevice.PropertyId.SerialNumber);
            }
            catch (Exception e)
            {
                m_sLastError = "Error (doGetSerialNumber): " + e.Message;
                return 1;
            }
            finally
            {
                // Runs on success and on failure alike, so the device is closed before either
                // return value is used.
                closeScanner();
            }
            return 0;
        }

        /// <summary>
        /// Opens the first scanner unless one is open, and records the SDK version shown on the
        /// device info screen. Returns 0, or 1 with m_sLastError set.
        /// </summary>
        private int openScanner()
        {
            // An open device is reused as it is, with its listener already set.
            if (m_oDevice != null)
                return 0;
            try
            {
                // The SDK instance is a static shared through Common, created once and kept for
                // later screens.
                if (Common.m_ibScan == null)
                    Common.m_ibScan = IBScan.GetInstance(ApplicationContext);
                // Only device index 0 is ever opened, even when more scanners are attached.
                if (Common.m_ibScan.DeviceCount < 1)
                {
                    m_sLastError = "No fingerprint scanner found; please connect the scanner.";
                    return 1;
                }
                m_oDevice = Common.m_ibScan.OpenDevice(0);
                // The listener must be set before BeginCaptureImage, or the image would never
                // reach this activity.
                m_oDevice.SetScanDeviceListener(this);
                m_oAppPreferences.putScannerSDK(Common.m_ibScan.GetSdkVersion().Product);
            }
            catch (Exception e)
            {
                m_sLastError = "Error (openScanner): " + e.Message;
                return 1;
            }
            return 0;
        }

        private void closeScanner()
        {
            if (m_oDevice == null)
                return;
            try
            {
                // Errors on close are ignored, and the field is cleared anyway, so the next
                // openScanner opens the device afresh.
                m_oDevice.Close();
            }
            catch (Exception)
            {
            }
            m_oDevice = null;
        }

        /// <summary>
        /// Encodes the image as an 8-bit grey BMP: 256-entry grey palette, rows bottom-up, each
        /// padded to 4 bytes, 500 dpi.
        /// </summary>
        private static byte[] getGreyBMP(Bitmap oBitmap)
        {
            int iWidth = oBitmap.Width;
            int iHeight = oBitmap.Height;
            // Rounds the width up to a multiple of 4; for example, a width of 258 gives 260.
            int iRowSize = (iWidth + 3) & ~3;
            // 14-byte file header, 40-byte info header and 1024-byte palette: the pixels start at
            // byte 1078.
            int iOffset = 14 + 40 + 256 * 4;
            using (MemoryStream oStream = new MemoryStream(iOffset + iRowSize * iHeight))
            using (BinaryWriter oWriter = new BinaryWriter(oStream))
            {
                // BITMAPFILEHEADER
                oWriter.Write((byte)'B');
                oWriter.Write((byte)'M');
                // The total file size is the pixel offset plus the padded rows.
                oWriter.Write(iOffset + iRowSize * iHeight);
                oWriter.Write(0);
                oWriter.Write(iOffset);
                // BITMAPINFOHEADER
                oWriter.Write(40);
                oWriter.Write(iWidth);
                // A positive height marks the rows as stored bottom-up, which matches the loop
                // below.
                oWriter.Write(iHeight);
                oWriter.Write((short)1);
                // One plane at 8 bits per pixel, each byte an index into the palette.
                oWriter.Write((short)8);
                // A compression of 0 means uncompressed; the next field is the size of the pixel
                // data.
                oWriter.Write(0);
                oWriter.Write(iRowSize * iHeight);
                // 19685 pixels per metre is about 500 dpi, horizontally and vertically.
                oWriter.Write(19685);
                oWriter.Write(19685);
                // All 256 palette colours are used; the 0 that follows marks them all as
                // important.
                oWriter.Write(256);
                oWriter.Write(0);
                for (int i = 0; i < 256; i++)
                    oWriter.Write(new byte[] { (byte)i, (byte)i, (byte)i, 0 });
                // Rows are written from the bottom row of the image to the top.
                for (int y = iHeight - 1; y >= 0; y--)
                {
                    for (int x = 0; x < iRowSize; x++)
                    {
                        // Pads each row with zero bytes up to the rounded row size.
                        if (x >= iWidth)
                        {
                            oWriter.Write((byte)0);
                            continue;
                        }
                        // GetPixel returns ARGB packed in an int; the alpha byte is ignored.
                        int iColor = oBitmap.GetPixel(x, y);
                        // The weights add up to 1000, so white gives 255. Pure red 0xFF0000 gives
                        // 299 * 255 / 1000 = 76 after integer division.
                        oWriter.Write((byte)((299 * ((iColor >> 16) & 0xff) + 587 * ((iColor >> 8) & 0xff) + 114 * (iColor & 0xff)) / 1000));
                    }
                }
                oWriter.Flush();
                return oStream.ToArray();
            }
        }
    }
}
