// Stand-ins for Android.Runtime.ResourceIdManager and GeneratedEnumAttribute of Xamarin.Android.
// Resource ids keep the values compiled into Resource.Designer.cs, so updating them does nothing.
using System;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
