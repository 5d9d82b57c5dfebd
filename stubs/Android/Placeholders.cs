// Stand-in placeholders for namespaces the app imports but uses nothing from (Mono.Android):
// Android.Preferences, Java.Net, Java.Security.Cert, Javax.Net.Ssl. A "using" of a namespace
// that does not exist is a compile error, so each holds one internal type.
namespace Android.Preferences
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Java.Net
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Java.Security.Cert
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Javax.Net.Ssl
{
    internal static class NamespacePlaceholder
    {
    }
}
