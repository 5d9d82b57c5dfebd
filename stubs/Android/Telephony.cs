// Stand-in for Android.Telephony.TelephonyManager (Mono.Android): fixed identifiers, the ones
// the Android emulator reports (an all-zero IMEI and the emulator's SIM serial number).
namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public string DeviceId
        {
            get { return "000000000000000"; }
        }

        public string SimSerialNumber
        {
            get { return "89014103211118510720"; }
        }

        /// <summary>The IMEI of SIM slot 0 or 1; this stand-in has one identifier for both.</summary>
        public string GetDeviceId(int slotIndex)
        {
            return DeviceId;
        }
    }
}
