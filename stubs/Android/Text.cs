// Stand-in for Android.Text (Mono.Android): input types and input filters.
// EditText/TextView.SetFilters: a filter is applied to a whole text with
// InputFilters.Apply(filter, text) (or filter.Apply(text)), which returns the text the filter lets
// through. EditText applies its filters, in order, to text that is typed or set; e.g.
// InputFilterAllCaps upper-cases, InputFilterLengthFilter(9) keeps the first 9 characters.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 0x1,
        TextVariationPassword = 0x80,
        TextVariationVisiblePassword = 0x90
    }

    public interface IInputFilter
    {
        /// <summary>The text as this filter lets it through.</summary>
        string Apply(string text);
    }

    public class InputFilterAllCaps : Java.Lang.Object, IInputFilter
    {
        public string Apply(string text)
        {
            return text == null ? null : text.ToUpperInvariant();
        }
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        readonly int max;

        public InputFilterLengthFilter(int max)
        {
            this.max = max;
        }

        public string Apply(string text)
        {
            return text != null && text.Length > max ? text.Substring(0, max) : text;
        }
    }

    /// <summary>Stand-in helper (no Android counterpart) for the text views that apply filters.</summary>
    public static class InputFilters
    {
        public static string Apply(IInputFilter filter, string text)
        {
            return filter.Apply(text);
        }
    }
}
