// Stand-in for Java.Util (Mono.Android's binding of java.util): UUID.RandomUUID and the
// Arrays.Fill overloads the app calls.
using System;

namespace Java.Util
{
    public sealed class UUID : Java.Lang.Object
    {
        readonly Guid guid;

        UUID(Guid guid)
        {
            this.guid = guid;
        }

        /// <summary>A random (version 4) UUID.</summary>
        public static UUID RandomUUID()
        {
            return new UUID(Guid.NewGuid());
        }

        /// <summary>"xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx", lower case, as Java prints it.</summary>
        public override string ToString()
        {
            return guid.ToString("D");
        }
    }

    public static class Arrays
    {
        public static void Fill(bool[] a, bool val)
        {
            for (int i = 0; i < a.Length; i++)
                a[i] = val;
        }

        public static void Fill(int[] a, int val)
        {
            for (int i = 0; i < a.Length; i++)
                a[i] = val;
        }
    }
}
