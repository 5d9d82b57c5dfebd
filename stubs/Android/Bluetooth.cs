// Stand-in for Android.Bluetooth.BluetoothAdapter (Mono.Android): the default adapter always
// exists and its name is the host name of the machine running the app.
namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        static readonly BluetoothAdapter defaultAdapter = new BluetoothAdapter();

        BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter
        {
            get { return defaultAdapter; }
        }

        public string Name
        {
            get { return System.Environment.MachineName; }
        }
    }
}
