// Stand-in for Java.Interop.ExportAttribute (Mono.Android.Export): marks a method that a layout's
// android:onClick names. The layout inflater of the stand-in finds the method by this name.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
