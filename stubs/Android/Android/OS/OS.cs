// Stand-ins for small Android.OS types: Bundle, Handler, IBinder, IParcelable, Vibrator, Build and the
// battery enums. The vibrator records that it fired.
using Android.Runtime;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
    }

    /// <summary>The UI thread's handler; views attached to a window return it from View.Handler.</summary>
    public class Handler : Java.Lang.Object
    {
        internal static readonly Handler Main = new Handler();

        Handler()
        {
        }
    }

    public interface IBinder
    {
    }

    public interface IParcelable
    {
    }

    public class Vibrator : Java.Lang.Object
    {
        internal Vibrator()
        {
        }

        public void Vibrate(long milliseconds)
        {
            StandIn.Record("vibrate " + milliseconds + "ms");
        }
    }

    public static class Build
    {
        public static string Serial
        {
            get { return "unknown"; }
        }
    }

    public enum BatteryStatus
    {
        Unknown = 1,
        Charging = 2,
        Discharging = 3,
        NotCharging = 4,
        Full = 5
    }

    public enum BatteryPlugged
    {
        Ac = 1,
        Usb = 2,
        Wireless = 4
    }
}

namespace Android.OS
{
    public static class SystemClock
    {
        /// <summary>Milliseconds since an arbitrary start (Android: since boot).</summary>
        public static long UptimeMillis()
        {
            return System.Diagnostics.Stopwatch.GetTimestamp() * 1000 / System.Diagnostics.Stopwatch.Frequency;
        }
    }
}
