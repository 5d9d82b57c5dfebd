// Stand-in for Java.Lang.Object of Xamarin.Android (Mono.Android): the base of every Java-side type.
// Here it is a plain .NET object. It can wrap a string or int the way Xamarin's conversions do, and it
// has no public instance properties, so app classes derived from it (Transaction) serialise cleanly.
using System;
using System.Globalization;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        // The wrapped value of a converted string or int; null for ordinary objects.
        readonly object m_oValue;

        public Object()
        {
        }

        Object(object value)
        {
            m_oValue = value;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString()
        {
            return m_oValue != null ? Convert.ToString(m_oValue, CultureInfo.InvariantCulture) : base.ToString();
        }

        public override bool Equals(object obj)
        {
            if (m_oValue == null)
                return base.Equals(obj);
            Object other = obj as Object;
            return other != null && m_oValue.Equals(other.m_oValue);
        }

        public override int GetHashCode()
        {
            return m_oValue != null ? m_oValue.GetHashCode() : base.GetHashCode();
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object(value);
        }

        public static implicit operator Object(int value)
        {
            return new Object(value);
        }

        public static explicit operator string(Object value)
        {
            return value == null ? null : value.ToString();
        }

        public static explicit operator int(Object value)
        {
            return Convert.ToInt32(value.m_oValue, CultureInfo.InvariantCulture);
        }
    }
}
