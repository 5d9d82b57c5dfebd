// Stand-in for the Android support library v4 (Xamarin.Android.Support.v4): FileProvider hands
// out a file: Uri for the file itself (not a content: Uri), so that the camera stand-in can write
// to Uri.Path. Android.Support.V4.App is only imported by the app; the namespace must exist.
namespace Android.Support.V4.Content
{
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file)
        {
            return Android.Net.Uri.FromFile(file);
        }
    }
}

namespace Android.Support.V4.App
{
    /// <summary>Placeholder: the namespace is imported by the app but nothing in it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
