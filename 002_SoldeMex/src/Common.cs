/*
 * Static helpers that the app's screens call directly. They cover device checks (network, Wi-Fi,
 * URL reachability, charging, phone identifiers), user feedback (vibration, notification sound, a
 * generated beep, toasts, alert dialogs), and file and asset I/O that reports failure through a
 * return code plus a ref message. They also convert finger positions to and from labels over the
 * IBScan enum, and set view properties either directly or by posting to the UI thread. Apart from
 * the static IBScan reference in Common, the helpers keep no state between calls. Several methods
 * take parallel arrays, where position i in one array pairs with position i in the other.
 * Constants holds app-wide flags, a default settings string and the 1-based positions that
 * ParseSettings reads from it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Timers;
using System.Net;

using System.Runtime;
using System.Text;


using Android.App;
using Android.OS;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using Android.Media;

using Java.Util;

using Com.Integratedbiometrics.Ibscanultimate;

namespace SoldeMex
{
	/// <summary>
	/// Has no instance state; every member is static and is reached as Common.member.
	/// </summary>
	internal class Common
    {
        /// <summary>
        /// Static, so every caller in the app shares one scanner reference; this class declares it
        /// but does not assign it.
        /// </summary>
        public static IBScan m_ibScan;

        public static void doGC()
        {
            // manually request a garbage collection - input parameter is generation ID (level to collect garbage at)
            // See http://msdn.microsoft.com/en-us/library/bb384202.aspx for discussion regarding garbage collection levels
            System.GC.Collect(1);
        }

        public static void logMsg(string sMsg)
        {
        }

        // api
        public static void setFieldValue(string sFieldName, string[] sFields, object[] oDataRow, object oValue)
        {
            int iFieldIndex = 0;

            // sFields names the columns of oDataRow by position: with sFields {"Name","Age"},
            // "Age" gives index 1 and oDataRow[1] receives the value. IndexOf returns the first
            // match, so a duplicated name only ever reaches its first column, and an unknown name
            // (-1) leaves the row untouched without raising an error.
            iFieldIndex = System.Array.IndexOf(sFields, sFieldName);
            logMsg("setFieldValue: " + sFieldName + " - " + iFieldIndex.ToString());
            if (iFieldIndex >= 0)
                oDataRow[iFieldIndex] = oValue;

        }

        // api
        public static object getFieldValue(string sFieldName, string[] sFields, object[] oDataRow)
        {
            int iFieldIndex = 0;

            // Same positional lookup as setFieldValue, so sFields and oDataRow must line up index
            // for index.
            iFieldIndex = System.Array.IndexOf(sFields, sFieldName);
            if (iFieldIndex >= 0)
                return oDataRow[iFieldIndex];

            // A null result is ambiguous: either the name is absent from sFields or the stored
            // value itself is null.
            return null;
        }

        public static bool IsNetworkConnected(Android.Content.Context oContext)
        {
            bool bRet = false;

            // SDK 16
            Android.Net.ConnectivityManager connectivityManager = (Android.Net.ConnectivityManager)oContext.GetSystemService("connectivity");
            Android.Net.NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
            // True only when an active network exists and reports connected; with no active
            // network ActiveNetworkInfo is null and the result is false.
            bRet = (activeNetworkInfo != null) && activeNetworkInfo.IsConnected;
            
            return bRet;
        }

        public static bool IsWifiConnected(Android.Content.Context oContext)
        {
            bool bRet = false;

            // SDK 16
            Android.Net.ConnectivityManager connectivityManager = (Android.Net.ConnectivityManager)oContext.GetSystemService("connectivity");
            Android.Net.NetworkInfo wifiNetworkInfo = connectivityManager.GetNetworkInfo(Android.Net.ConnectivityType.Wifi);
            // Asks for the Wi-Fi network by type rather than for the active network, so the answer
            // concerns Wi-Fi alone; a null entry counts as not connected.
            bRet = (wifiNetworkInfo != null) && wifiNetworkInfo.IsConnected;

			return bRet;
        }

        public static bool IsURLAvailable(Android.Content.Context oContext, string sURL)
        {
            try
            {
                // Only a 200 OK reply counts as available, so even a 204 No Content reply returns
                // false. HttpWebRequest throws WebException for error statuses and network
                // failures, and Create throws on a malformed URL; the catch turns all of these
                // into false.
                WebRequest request = WebRequest.Create(sURL);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    response?.Close();
                    return false;
                }
                response.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool IsCharging()
        {
            try
            {
                // Are we charging / charged?
                using (var ifilter = new IntentFilter(Intent.ActionBatteryChanged))
                {
                    // RegisterReceiver with a null receiver registers nothing and returns the last
                    // sticky ACTION_BATTERY_CHANGED broadcast, which carries the battery extras
                    // read below.
                    using (Intent battery = Android.App.Application.Context.RegisterReceiver(null, ifilter))
                    {
                        // How are we charging?
                        int status = battery.GetIntExtra("status", -1);
                        bool isCharging = status == (int)BatteryStatus.Charging || status == (int)BatteryStatus.Full;
                        int chargePlug = battery.GetIntExtra("plugged", -1);
                        bool usbCharge = chargePlug == (int)BatteryPlugged.Usb;
                        bool acCharge = chargePlug == (int)BatteryPlugged.Ac;
                        bool wirelessCharge = false;
                        wirelessCharge = chargePlug == (int)BatteryPlugged.Wireless;
                        // The result depends on the "plugged" extra: USB, AC or wireless gives
                        // true, while -1 (extra missing) or any other value gives false.
                        isCharging = acCharge || usbCharge || wirelessCharge;
                        if (!isCharging)
                            return false;
                        else
                        {
                            if (usbCharge)
                                return true;
                            else if (acCharge)
                                return true;
                            else if (wirelessCharge)
                                return true;
                            else
                                return false;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions reach the caller unchanged, unlike the vibration and sound helpers,
                // which swallow them.
                throw;
            }
        }

        public static void doVibrate(Android.Content.Context oContext, long lMilliseconds)
        {
            try
            {
                // A null service makes the cast yield null and Vibrate throw; the empty catch
                // swallows that, so a device without a vibrator simply does nothing.
                Vibrator oVibrator = (Vibrator)oContext.GetSystemService("vibrator");
                oVibrator.Vibrate(lMilliseconds);
            }
            catch (System.Exception)
            {
            }
        }

        public static void doNotificationSound(Android.Content.Context oContext)
        {
            try
            {
                // Plays the default notification sound once; GetRingtone can return null, and the
                // resulting throw from Play is hidden by the empty catch.
                Android.Net.Uri notification = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
                Android.Media.Ringtone r = RingtoneManager.GetRingtone(oContext, notification);
                r.Play();
            }
            catch (System.Exception)
            {
            }
        }

        public static void doBeepSound(Android.Content.Context oContext)
        {
            try
            {
                int durationInSeconds = 1;
                int soundRate = 8000;
                // One second at 8000 samples per second gives 8000 mono samples, each stored as 16
                // bits, hence the 16000-byte generatedSound buffer.
                int numSamples = durationInSeconds * soundRate;
                double[] sample = new double[numSamples];
                int freqOfTone = 880;
                byte[] generatedSound = new byte[2 * numSamples];
                // soundRate / freqOfTone is integer division, 8000 / 880 = 9, so each sine cycle
                // spans 9 samples and the tone comes out at 8000 / 9, about 889 Hz.
                for (int i = 0; i < numSamples; i++)
                    sample[i] = System.Math.Sin(2f * System.Math.PI * i / (soundRate / freqOfTone));
                int idx = 0;
                foreach (double value in sample)
                {
                    // Scales -1..1 to -32767..32767 and stores it little-endian, low byte first,
                    // as PCM 16-bit expects: 1.0 becomes 0x7FFF, written as 0xFF then 0x7F, and
                    // -1.0 becomes 0x8001, written as 0x01 then 0x80.
                    short sVal = (short)(value * 32767);
                    generatedSound[idx++] = (byte)(sVal & 0x00ff);
                    generatedSound[idx++] = (byte)((sVal & 0xff00) >> 8);
                }

                // Static mode needs the whole clip in the track before Play, which is why the
                // buffer size equals the clip length and Write runs before Play.
                AudioTrack audioTrack = new AudioTrack(
                    // Stream type
                    Android.Media.Stream.Music,
                    // Frequency
                    soundRate,
                    // Mono or stereo
                    ChannelOut.Mono,
                    // Audio encoding
                    Android.Media.Encoding.Pcm16bit,
                    // Length of the audio clip in bytes.
                    generatedSound.Length,
                    // Mode. Stream or static.
                    AudioTrackMode.Static);

                audioTrack.Write(generatedSound, 0, generatedSound.Length);
                // The track is released once the clip has played to its last sample.
                audioTrack.SetNotificationMarkerPosition(numSamples);
                // The marker position counts frames, not bytes; for mono 16-bit one frame is one
                // sample, so 8000 marks the end of the 16000-byte clip.
                audioTrack.MarkerReached += (sender, e) => audioTrack.Release();
                audioTrack.Play();

            }
            catch (System.Exception)
            {
            }
        }

        public static string getAppName(Activity oActivity)
        {
            return oActivity.Resources.GetString(Resource.String.app_name);
        }

        public static void makeToast(Activity oActivity, string _text, ToastLength _duration)
        {
            // IsNullOrWhiteSpace already rejects null and empty text, so blank text shows nothing.
            // The toast is posted through RunOnUiThread, so callers may be on any thread.
            if (!string.IsNullOrEmpty(_text) && !string.IsNullOrWhiteSpace(_text))
            {
                oActivity.RunOnUiThread(() => Toast.MakeText(oActivity.ApplicationContext, _text, _duration).Show());
            }

        }

        public static void makeAlert(Activity a, string title, string msg, params object[] args)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(a);
            // msg is a composite format string filled from args: "Saved {0} records" with args 3
            // shows "Saved 3 records". An unmatched brace in msg makes string.Format throw even
            // when no args are given.
            builder.SetMessage(string.Format(msg, args));
            builder.SetTitle(title);
            // Add the buttons
            builder.SetPositiveButton("OK", delegate(object senderAlert, DialogClickEventArgs args0)
            {
                // Not doing anything on button click..the alert box will be closed on
                // click automatically
                return;
            });
            builder.SetCancelable(true);
            // Create and Show run on the calling thread, unlike makeToast, so the caller has to be
            // on the UI thread.
            builder.Create().Show();

        }

        /// <summary>
        /// Same dialog as the Activity overload, which overload resolution prefers whenever an
        /// Activity is passed. The Context given here has to be able to host a window for Show to
        /// succeed.
        /// </summary>
        public static void makeAlert(Context a, string title, string msg, params object[] args)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(a);
            builder.SetMessage(string.Format(msg, args));
            builder.SetTitle(title);
            // Add the buttons
            builder.SetPositiveButton("OK", delegate(object senderAlert, DialogClickEventArgs args0)
            {
                // Not doing anything on button click..the alert box will be closed on
                // click automatically
                return;
            });
            builder.SetCancelable(true);
            builder.Create().Show();
        }

        public static void showKeyboard(Activity oActivity, Android.Views.View pView)
        {
            // Focus comes first so the soft keyboard attaches to this view rather than to whatever
            // held focus before.
            pView.RequestFocus();
            Android.Views.InputMethods.InputMethodManager imm = oActivity.GetSystemService("input_method") as Android.Views.InputMethods.InputMethodManager;
            imm.ShowSoftInput(pView, Android.Views.InputMethods.ShowFlags.Forced);
            // Runs after ShowSoftInput; because ToggleSoftInput toggles, its effect depends on
            // whether the keyboard is already visible at that moment.
            imm.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, Android.Views.InputMethods.HideSoftInputFlags.ImplicitOnly);
        }

        public static void hideKeyboard(Activity oActivity, Android.Views.View pView)
        {
            Android.Views.InputMethods.InputMethodManager imm = oActivity.GetSystemService("input_method") as Android.Views.InputMethods.InputMethodManager;
            // Hides the keyboard through the view's window token, so the view needs to be attached
            // to a window.
            imm.HideSoftInputFromWindow(pView.WindowToken, 0);
        }

        /// <summary>
        /// Returns 0 on success and 1 on failure with the message in sError. The stream is closed
        /// either way.
        /// </summary>
        public static int writeFile(string fileName, byte[] data, ref string sError)
        {
            try
            {
                // FileOutputStream creates the file, or truncates an existing one, before any byte
                // is written.
                Java.IO.FileOutputStream _output = new Java.IO.FileOutputStream(fileName);
                try
                {
                    _output.Write(data);
                }
                finally
                {
                    // Close out the connection even when Write throws, then dereference
                    _output.Close();
                }
                // Close has already run in the finally block; Dispose then releases the managed
                // wrapper around the Java stream.
                _output.Dispose();
                _output = null;
            }
            catch (Exception ex)
            {
                // sError is written only on failure; on success it keeps whatever the caller
                // passed in.
                sError = "Error (writeFile): " + ex.Message;
                return 1;           // error occurred
            }
            return 0;               // file is okay
        }

        // http://stackoverflow.com/questions/5961547/how-to-create-a-byte-from-a-file-with-c-sharp
        public static int readFile(string sFileName, ref byte[] data, ref string sError)
        {
            try
            {
				Java.IO.File f = new Java.IO.File(sFileName);
                // Opened read-only; a missing file throws inside the try and comes back as return
                // code 1.
                Java.IO.RandomAccessFile file = new Java.IO.RandomAccessFile(f, "r");
                try
                {
                    // Calculate the length of the file
                    long length = file.Length();

                    // Prepare the array
                    int count = (int)length;

                    // The int cast loses the value once the file reaches 2^31 bytes, so comparing
                    // it back with length detects files too large for one byte array.
                    if (count != length)
                        throw new Java.IO.IOException("File size >= 2 GB");

                    // data is replaced only after the size check, so on an earlier failure the
                    // caller's array is left as it was.
                    data = new byte[count];
                    // ReadFully fills the whole array or throws, so a 0 result never comes with a
                    // partly filled array.
                    file.ReadFully(data);
                }
                finally
                {
                    file.Close();
                }
                f.Dispose();
                f = null;
            }
            catch (Exception ex)
            {
                sError = "Error (readFile): " + ex.Message;
                return 1;           // error occurred
            }
            return 0;               // file is okay
        }

        public static int readAsset(Activity oActivity, string sAssetName, ref byte[] data, ref string sError)
        {
            int count = 0;

            try
            {
                // Reads in 16 KB chunks into a MemoryStream instead of sizing an array from the
                // asset's length; Read returning 0 marks the end of the asset.
                byte[] buffer = new byte[16384];
                Android.Content.Res.AssetManager assets = oActivity.Assets;
                // sAssetName is a path inside the APK's assets folder; a missing asset makes Open
                // throw, and the method returns 1.
                using (System.IO.Stream input = assets.Open(sAssetName))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memoryStream.Write(buffer, 0, count);
                        }
                        // ToArray copies exactly the bytes written, so data's length equals the
                        // asset's size.
                        data = memoryStream.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                sError = "Error (readAsset): " + ex.Message;
                return 1;           // error occurred
            }
            return 0;               // file is okay
        }

        public static string getFingerLabel(int iFinger)
        {
            // Values outside the twelve handled positions keep the "Unknown" default;
            // getFingerNumberByLabel reverses this mapping.
            string sLabel = "Unknown";

            switch (iFinger)
            {
                case (int)IBScan.FingerPositions.RightThumb:
                    sLabel = "Right Thumb";
                    break;
                case (int)IBScan.FingerPositions.RightIndex:
                    sLabel = "Right Index";
                    break;
                case (int)IBScan.FingerPositions.RightMiddle:
                    sLabel = "Right Middle";
                    break;
                case (int)IBScan.FingerPositions.RightRing:
                    sLabel = "Right Ring";
                    break;
                case (int)IBScan.FingerPositions.RightLittle:
                    sLabel = "Right Little";
                    break;
                case (int)IBScan.FingerPositions.LeftThumb:
                    sLabel = "Left Thumb";
                    break;
                case (int)IBScan.FingerPositions.LeftIndex:
                    sLabel = "Left Index";
                    break;
                case (int)IBScan.FingerPositions.LeftMiddle:
                    sLabel = "Left Middle";
                    break;
                case (int)IBScan.FingerPositions.LeftRing:
                    sLabel = "Left Ring";
                    break;
                case (int)IBScan.FingerPositions.LeftLittle:
                    sLabel = "Left Little";
                    break;
                case (int)IBScan.FingerPositions.LeftSlap:
                    sLabel = "Left Slap";
                    break;
                case (int)IBScan.FingerPositions.RightSlap:
                    sLabel = "Right Slap";
                    break;
            }
            return sLabel;
        }

        public static string getFingerLabelTwoCharacter(int iFinger)
        {
            // Side letter then finger letter: RightIndex gives "RI" and LeftSlap gives "LS", while
            // unhandled values give "XX". getFingerNumberByLabelTwoCharacter reverses it.
            string sLabel = "XX";

            switch (iFinger)
            {
                case (int)IBScan.FingerPositions.RightThumb:
                    sLabel = "RT";
                    break;
                case (int)IBScan.FingerPositions.RightIndex:
                    sLabel = "RI";
                    break;
                case (int)IBScan.FingerPositions.RightMiddle:
                    sLabel = "RM";
                    break;
                case (int)IBScan.FingerPositions.RightRing:
                    sLabel = "RR";
                    break;
                case (int)IBScan.FingerPositions.RightLittle:
                    sLabel = "RL";
                    break;
                case (int)IBScan.FingerPositions.LeftThumb:
                    sLabel = "LT";
                    break;
                case (int)IBScan.FingerPositions.LeftIndex:
                    sLabel = "LI";
                    break;
                case (int)IBScan.FingerPositions.LeftMiddle:
                    sLabel = "LM";
                    break;
                case (int)IBScan.FingerPositions.LeftRing:
                    sLabel = "LR";
                    break;
                case (int)IBScan.FingerPositions.LeftLittle:
                    sLabel = "LL";
                    break;
                case (int)IBScan.FingerPositions.LeftSlap:
                    sLabel = "LS";
                    break;
                case (int)IBScan.FingerPositions.RightSlap:
                    sLabel = "RS";
                    break;
            }
            return sLabel;
        }

        public static int getFingerNumberByLabelTwoCharacter(string sFinger)
        {
            // Matching is exact and case-sensitive, so "ri", "XX" or null match no case and return
            // the 0 default.
            int iFinger = 0;

            switch (sFinger)
            {
                case "RT":
                    iFinger = (int)IBScan.FingerPositions.RightThumb;
                    break;
                case "RI":
                    iFinger = (int)IBScan.FingerPositions.RightIndex;
                    break;
                case "RM":
                    iFinger = (int)IBScan.FingerPositions.RightMiddle;
                    break;
                case "RR":
                    iFinger = (int)IBScan.FingerPositions.RightRing;
                    break;
                case "RL":
                    iFinger = (int)IBScan.FingerPositions.RightLittle;
                    break;
                case "LT":
                    iFinger = (int)IBScan.FingerPositions.LeftThumb;
                    break;
                case "LI":
                    iFinger = (int)IBScan.FingerPositions.LeftIndex;
                    break;
                case "LM":
                    iFinger = (int)IBScan.FingerPositions.LeftMiddle;
                    break;
                case "LR":
                    iFinger = (int)IBScan.FingerPositions.LeftRing;
                    break;
                case "LL":
                    iFinger = (int)IBScan.FingerPositions.LeftLittle;
                    break;
                case "LS":
                    iFinger = (int)IBScan.FingerPositions.LeftSlap;
                    break;
                case "RS":
                    iFinger = (int)IBScan.FingerPositions.RightSlap;
                    break;
            }
            return iFinger;
        }

        public static int getFingerNumberByLabel(string sFinger)
        {
            // Labels must match getFingerLabel's text exactly, including capitals and the single
            // space; anything else, including "Unknown", returns 0.
            int iFinger = 0;

            switch (sFinger)
            {
                case "Right Thumb":
                    iFinger = (int)IBScan.FingerPositions.RightThumb;
                    break;
                case "Right Index":
                    iFinger = (int)IBScan.FingerPositions.RightIndex;
                    break;
                case "Right Middle":
                    iFinger = (int)IBScan.FingerPositions.RightMiddle;
                    break;
                case "Right Ring":
                    iFinger = (int)IBScan.FingerPositions.RightRing;
                    break;
                case "Right Little":
                    iFinger = (int)IBScan.FingerPositions.RightLittle;
                    break;
                case "Left Thumb":
                    iFinger = (int)IBScan.FingerPositions.LeftThumb;
                    break;
                case "Left Index":
                    iFinger = (int)IBScan.FingerPositions.LeftIndex;
                    break;
                case "Left Middle":
                    iFinger = (int)IBScan.FingerPositions.LeftMiddle;
                    break;
                case "Left Ring":
                    iFinger = (int)IBScan.FingerPositions.LeftRing;
                    break;
                case "Left Little":
                    iFinger = (int)IBScan.FingerPositions.LeftLittle;
                    break;
                case "Left Slap":
                    iFinger = (int)IBScan.FingerPositions.LeftSlap;
                    break;
                case "Right Slap":
                    iFinger = (int)IBScan.FingerPositions.RightSlap;
                    break;
            }
            return iFinger;
        }

        public static void setText(Activity oActivity, int iId, string sText)
        {
            // A missing id gives null from FindViewById, which the overload below ignores.
            Android.Views.View v = oActivity.FindViewById(iId);
            setText(oActivity, v, sText);
        }

        public static void setText(Activity oActivity, Android.Views.View v, string sText)
        {
            if (v == null)
                return;

            // A null Handler means the view is not attached to a window, so it is updated directly
            // on the calling thread; attached views are updated through RunOnUiThread.
            if (v.Handler == null)
            {
                // Types are compared exactly with GetType, so EditText and Button get their own
                // branches even though they derive from TextView. A view of any other subclass
                // matches no branch and is left unchanged.
                if (v.GetType() == typeof(Android.Widget.TextView))
                {
                    ((Android.Widget.TextView)v).SetText(sText, Android.Widget.TextView.BufferType.Normal);
                }
                else if (v.GetType() == typeof(Android.Widget.EditText))
                {
                    ((Android.Widget.EditText)v).SetText(sText, Android.Widget.TextView.BufferType.Normal);
                }
                else if (v.GetType() == typeof(Android.Widget.TextSwitcher))
                {
                    ((Android.Widget.TextSwitcher)v).SetText(sText);
                }
                else if (v.GetType() == typeof(Android.Widget.Button))
                {
                    ((Android.Widget.Button)v).SetText(sText, Android.Widget.TextView.BufferType.Normal);
                }
                return;
            }

            // RunOnUiThread runs the update at once when the caller is already on the UI thread;
            // otherwise it is queued there.
            if (v.GetType() == typeof(Android.Widget.TextView))
            {
                oActivity.RunOnUiThread(() => ((Android.Widget.TextView)v).SetText(sText, Android.Widget.TextView.BufferType.Normal));
            }
            else if (v.GetType() == typeof(Android.Widget.EditText))
            {
                oActivity.RunOnUiThread(() => ((Android.Widget.EditText)v).SetText(sText, Android.Widget.TextView.BufferType.Normal));
            }
            else if (v.GetType() == typeof(Android.Widget.TextSwitcher))
            {
                oActivity.RunOnUiThread(() => ((Android.Widget.TextSwitcher)v).SetText(sText));
            }
            else if (v.GetType() == typeof(Android.Widget.Button))
            {
                oActivity.RunOnUiThread(() => ((Android.Widget.Button)v).SetText(sText, Android.Widget.TextView.BufferType.Normal));
            }
        }

        public static void setEnabled(Activity oActivity, Android.Views.View v, bool bEnabled)
        {
            if (v == null)
                return;

            // Same attached-or-not rule as setText: a detached view is changed on the calling
            // thread.
            if (v.Handler == null)
            {
                v.Enabled = bEnabled;
                return;
            }

            oActivity.RunOnUiThread(() => v.Enabled = bEnabled);
        }

        public static void setEnabled(Activity oActivity, int iId, bool bEnabled)
        {
            Android.Views.View v = oActivity.FindViewById(iId);
            setEnabled(oActivity, v, bEnabled);
        }

        public static void setVisible(Activity oActivity, Android.Views.View v, bool bVisible)
        {
            if (v == null)
                return;
            if (v.Handler == null)
            {
                // Hiding uses Gone, so the view also gives up its layout space and its neighbours
                // shift; setVisibleInvisible is the variant that keeps the space.
                v.Visibility = bVisible == true ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                return;
            }

            oActivity.RunOnUiThread(() => v.Visibility = bVisible == true ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone);
        }

        public static void setVisible(Activity oActivity, int iId, bool bVisible)
        {
            Android.Views.View v = oActivity.FindViewById(iId);
            setVisible(oActivity, v, bVisible);
        }

        public static void setVisibleInvisible(Activity oActivity, Android.Views.View v, bool bVisible)
        {
            if (v == null)
                return;
            if (v.Handler == null)
            {
                // Hidden views use Invisible, so they keep their layout space.
                v.Visibility = bVisible == true ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible;
                return;
            }

            oActivity.RunOnUiThread(() => v.Visibility = bVisible == true ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Invisible);
        }

        public static void setProgress(Activity oActivity, Android.Views.View v, int iProgress)
        {
            if (v == null)
                return;
            // v is cast to ProgressBar, so any other view type throws InvalidCastException; on the
            // attached path the throw happens inside the posted action instead of here.
            if (v.Handler == null)
            {
                ((Android.Widget.ProgressBar)v).Progress = iProgress;
                return;
            }

            oActivity.RunOnUiThread(() => ((Android.Widget.ProgressBar)v).Progress = iProgress);
        }

        public static void setProgress(Activity oActivity, int iId, int iProgress)
        {
            Android.Views.View v = oActivity.FindViewById(iId);
            setProgress(oActivity, v, iProgress);
        }

        public static void setBitmap(Activity oActivity, Android.Widget.ImageView iv, Bitmap oBitmap)
        {
            if (iv == null)
                return;
            if (iv.Handler == null)
            {
                iv.SetImageBitmap(oBitmap);
                return;
            }

            oActivity.RunOnUiThread(() => iv.SetImageBitmap(oBitmap));
        }

        public static void setBitmap(Activity oActivity, int iId, Bitmap oBitmap)
        {
            // The cast happens before setBitmap's null check: a missing id passes null through
            // harmlessly, but a view that is not an ImageView throws here.
            Android.Widget.ImageView iv = (Android.Widget.ImageView)oActivity.FindViewById(iId);
            setBitmap(oActivity, iv, oBitmap);
        }

        // http://developer.android.com/training/displaying-bitmaps/manage-memory.html
        // start example code
        public static void unbindDrawables(Android.Views.View v)
        {
            // improvement reference for memory improvement
            // http://developer.android.com/training/displaying-bitmaps/manage-memory.html
            if (v.Background != null)
            {
                // Clearing the callback detaches the background drawable from the view, so the
                // drawable no longer points back at it.
                v.Background.SetCallback(null);
            }

            // Type tests, so subclasses such as layouts are handled too.
            if (v is Android.Widget.ImageView)
            {
                ((Android.Widget.ImageView)v).SetImageBitmap(null);
            }
            else if (v is Android.Views.ViewGroup)
            {
                // Recurses depth-first through every child before the parent removes them, so
                // nested image views are cleared too.
                for (int i = 0; i < ((Android.Views.ViewGroup)v).ChildCount; i++)
                {
                    unbindDrawables(((Android.Views.ViewGroup)v).GetChildAt(i));
                }
                // AdapterView does not support RemoveAllViews, so its children, which its adapter
                // manages, are left in place.
                if (!(v is Android.Widget.AdapterView))
                {
                    ((Android.Views.ViewGroup)v).RemoveAllViews();
                }
            }
            // Runs at every level of the recursion, so a tree of n views triggers n collections of
            // generations 0 and 1.
            System.GC.Collect(1);
        }
        // end example code

        public static bool ParseSettings(string sSettings, int iIndex)
        {
            // iIndex is 1-based: with the default "1100111", index 2 (CriminalHistoryFull) reads
            // '1' and gives true, while index 3 (CriminalHistorySummary) reads '0' and gives
            // false. Index 0 or past the end makes Substring throw ArgumentOutOfRangeException,
            // and any character other than '1' reads as false.
            return sSettings.Substring(iIndex - 1, 1) == "1";
        }

        public static string ParseSettingsSearchMatch(string sSettings)
        {
            // Only the first character is read: '1' gives "Search", '2' gives "Match", anything
            // else "Unknown", and an empty string throws. The default settings start with '1', so
            // they select "Search".
            if (sSettings.Substring(0, 1) == "1")
                return "Search";
            else if (sSettings.Substring(0, 1) == "2")
                return "Match";
            else
                return "Unknown";
        }

        public static bool IsDNARFP(string sRFP)
        {
            // Exact comparison of the whole code, so "8" or " 008" does not match, and a null sRFP
            // throws NullReferenceException; IsRISCRFP and IsSORFP follow the same rule.
            return sRFP.Equals("008");
        }

        public static bool IsRISCRFP(string sRFP)
        {
            return (sRFP.Equals("009") || sRFP.Equals("013") || sRFP.Equals("015") || sRFP.Equals("016"));
        }

        public static bool IsSORFP(string sRFP)
        {
            return sRFP.Equals("002");
        }

        public static string getRFPDescription(string[] sRFPCodeList, string[] sRFPDescriptionList, string sRFPCode)
        {
            // api
            int i = 0;
            // Position i of sRFPCodeList pairs with position i of sRFPDescriptionList. The first
            // matching code wins, and no match gives an empty string rather than null.
            for (i = 0; i < sRFPCodeList.Length; i++)
            {
                if (sRFPCodeList[i].Equals(sRFPCode))
                    return sRFPDescriptionList[i];
            }
            return string.Empty;
        }

        public static string getRFPCode(string[] sRFPCodeList, string[] sRFPDescriptionList, string sRFPDescription)
        {
            // api
            int i = 0;
            // Reverse of getRFPDescription over the same parallel arrays: the first matching
            // description returns its code, and no match gives an empty string.
            for (i = 0; i < sRFPDescriptionList.Length; i++)
            {
                if (sRFPDescriptionList[i].Equals(sRFPDescription))
                    return sRFPCodeList[i];
            }
            return string.Empty;
        }

        // http://stackoverflow.com/questions/2785485/is-there-a-unique-android-device-id
        // http://stackoverflow.com/questions/7290187/get-android-device-imei-number
        // http://developer.android.com/training/articles/user-data-ids.html
        public static string getTelephonyDeviceId(Android.Content.Context oContext)
        {
            string sRet = string.Empty;

            // Tries the single device ID first, then slots 0 and 1, then the hardware serial. Each
            // later step runs only while the result is still null or empty. Every exception, such
            // as a SecurityException when the phone permission is missing, is swallowed so the
            // next source gets its turn.
            try
            {
                Android.Telephony.TelephonyManager tm = (Android.Telephony.TelephonyManager)oContext.GetSystemService("phone");
                sRet = tm.DeviceId;
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(sRet))
            {
                try
                {
                    Android.Telephony.TelephonyManager tm = (Android.Telephony.TelephonyManager)oContext.GetSystemService("phone");
                    sRet = tm.GetDeviceId(0);
                }
                catch (Exception)
                {
                }
            }

            if (string.IsNullOrEmpty(sRet))
            {
                try
                {
                    Android.Telephony.TelephonyManager tm = (Android.Telephony.TelephonyManager)oContext.GetSystemService("phone");
                    sRet = tm.GetDeviceId(1);
                }
                catch (Exception)
                {
                }
            }

            if (string.IsNullOrEmpty(sRet))
            {
                // Used as is, so the method can still return null or empty when this value is.
                sRet = Build.Serial;
            }

            return sRet;
        }

        public static string getTelephonySimSerialNumber(Android.Content.Context oContext)
        {
            try
            {
                Android.Telephony.TelephonyManager tm = (Android.Telephony.TelephonyManager)oContext.GetSystemService("phone");
                // Returned exactly as the property gives it, with no null check; only an exception
                // leads to the empty-string result.
                return tm.SimSerialNumber;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        // perform bitmap resize
        // http://stackoverflow.com/questions/23514589/how-to-make-a-resized-version-of-an-image-in-xamarin-for-android
        // http://stackoverflow.com/questions/477572/android-strange-out-of-memory-issue-while-loading-an-image-to-a-bitmap-object/823966#823966
        public static Bitmap LoadAndResizeBitmap(string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true, InDither = true };
            // With InJustDecodeBounds set, DecodeFile reads only the header and fills OutWidth and
            // OutHeight without allocating pixel memory.
            BitmapFactory.DecodeFile(fileName, options);
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int inSampleSize = 1;
            inSampleSize = CalculateInSampleSize(options, width, height);
            // The sample size is never below 4, so even a small image shrinks: an 800x600 photo
            // with a 1000x1000 request gets 1 from CalculateInSampleSize, is raised to 4, and
            // decodes at 200x150.
            inSampleSize = (inSampleSize < 4 ? 4 : inSampleSize);
            options.InSampleSize = inSampleSize;

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InJustDecodeBounds = false;
            // Second decode, now with pixels, at 1/inSampleSize of each side; a 4000x3000 photo
            // with a 500x500 request decodes at about 1000x750.
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            // need to check if the image needs rotated and fix
            // rotate and display image properly
            // http://stackoverflow.com/questions/14066038/why-does-an-image-captured-using-camera-intent-gets-rotated-on-some-devices-on-a
            Matrix matrix = new Matrix();
            var originalImage = new Android.Media.ExifInterface(fileName);
            var orientation = originalImage.GetAttribute(Android.Media.ExifInterface.TagOrientation);
            // EXIF orientation values "6", "3" and "8" rotate the decoded bitmap by 90, 180 and
            // 270 degrees into a new bitmap. Any other value, including a missing tag (null),
            // leaves the bitmap as decoded.
            switch (orientation)
            {
                case "6":
                    matrix.PreRotate(90);
                    resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, false);
                    matrix.Dispose();
                    matrix = null;
                    break;
                case "3":
                    matrix.PreRotate(180);
                    resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, false);
                    matrix.Dispose();
                    matrix = null;
                    break;
                case "8":
                    matrix.PreRotate(270);
                    resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, false);
                    matrix.Dispose();
                    matrix = null;
                    break;
            }
            return resizedBitmap;
        }

        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Reads the header sizes from a bounds-only decode, so options must come from
            // DecodeFile with InJustDecodeBounds set. An image already within both limits returns
            // 1.
            float floatHeight = options.OutHeight;
            float floatWidth = options.OutWidth;
            double inSampleSize = 1D;
            if (floatHeight > reqHeight || floatWidth > reqWidth)
            {
                var halfHeight = (int)(floatHeight / 2);
                var halfWidth = (int)(floatWidth / 2);
                // Doubling stops when either halved side would fall to or below the request.
                // Example: a 4000x3000 photo with a 500x500 request gives halves 2000x1500, then
                // 1 and 2 pass the test and 4 fails (1500/4 = 375), so the result is 4.
                while (halfHeight / inSampleSize > reqHeight && halfWidth / inSampleSize > reqWidth)
                {
                    // Starting from 1 and only doubling, the result is always a power of two.
                    inSampleSize *= 2;
                }
            }
            return (int)inSampleSize;
        }
    }

    /// <summary>
    /// Compile-time constants; their values are copied into each call site when compiled, so
    /// changing one means rebuilding every assembly that uses it.
    /// </summary>
    public class Constants
    {
        public const string m_sMUAppName = "Android.SoldeMex";
        public const string LOG = "pelleto.soldemex"; // change to package name of application
        public const bool m_bLog = false;
        public const bool m_bGC = true;
        public const bool m_bUnbindViews = true;
        public const int m_iMUGRemoteServerClientVersion = 1;
        /// <summary>
        /// Not one of the codes matched by IsDNARFP, IsRISCRFP or IsSORFP, so all three return
        /// false for the default.
        /// </summary>
        public const string sDEFAULTRFP = "003";
        /// <summary>
        /// Seven characters, one per setting. Position 1 is read by ParseSettingsSearchMatch ('1'
        /// Search, '2' Match), and positions 2 to 7 match the iSettingsIndex_ constants below for
        /// ParseSettings.
        /// </summary>
        public const string sDEFAULTSETTINGS = "1100111";
        public const int iSettingsIndex_CriminalHistoryFull = 2;
        public const int iSettingsIndex_CriminalHistorySummary = 3;
        public const int iSettingsIndex_SIDOnly = 4;
        public const int iSettingsIndex_WantsWarrants = 5;
        public const int iSettingsIndex_IIIStatusCheck = 6;
        public const int iSettingsIndex_IIICriminalHistoryFull = 7;
        public const int m_iNumRequiredUserEnrolledFingers = 2;
        public const int m_iNumRequiredUserEnrolledQuestions = 3;
    }
}
