// Stand-in for ZXing.Net.Mobile on Android (assembly ZXingNetMobile): BarcodeWriter encodes
// with ZXing.Net (NuGet ZXing.Net, private to this project and seen only through the extern alias
// zxingnet) and BitmapRenderer draws the result as an Android.Graphics.Bitmap, black modules on
// white. Only what the app uses is here: writing (no scanning), the PDF417 format, the margin and
// size options.
extern alias zxingnet;

using System;

namespace ZXing
{
    /// <summary>The formats the app writes; values as in ZXing.Net.</summary>
    public enum BarcodeFormat
    {
        PDF_417 = 1024
    }
}

namespace ZXing.Common
{
    public class EncodingOptions
    {
        /// <summary>Quiet zone, in modules (ZXing's margin hint); null leaves the format's default.</summary>
        public int? Margin { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

namespace ZXing.Rendering
{
    /// <summary>Placeholder: the namespace is imported by the app but nothing in it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace ZXing.Mobile
{
    public class BarcodeWriter
    {
        ZXing.Common.EncodingOptions options;

        public BarcodeFormat Format { get; set; }

        /// <summary>Made on first use with a width and height of 100, as ZXing.Net does.</summary>
        public ZXing.Common.EncodingOptions Options
        {
            get { return options ?? (options = new ZXing.Common.EncodingOptions { Width = 100, Height = 100 }); }
            set { options = value; }
        }

        public BitmapRenderer Renderer { get; set; }

        /// <summary>The barcode of contents, drawn by Renderer.</summary>
        public Android.Graphics.Bitmap Write(string contents)
        {
            if (Renderer == null)
                throw new InvalidOperationException("You have to set a renderer instance.");
            var hints = new zxingnet::ZXing.Common.EncodingOptions();
            if (Options.Margin.HasValue)
                hints.Margin = Options.Margin.Value;
            var format = (zxingnet::ZXing.BarcodeFormat)(int)Format;
            zxingnet::ZXing.Common.BitMatrix matrix;
            try
            {
                matrix = new zxingnet::ZXing.MultiFormatWriter().encode(contents, format, Options.Width, Options.Height, hints.Hints);
            }
            catch (zxingnet::ZXing.WriterException)
            {
                // ZXing.Net 0.16 fits a PDF417 symbol into the requested size and fails when it
                // cannot (the default 100 x 100 is too small even for 15 digits). Rather than fail,
                // the stand-in then draws the symbol at its natural size, which 0 x 0 asks for.
                matrix = new zxingnet::ZXing.MultiFormatWriter().encode(contents, format, 0, 0, hints.Hints);
            }
            return Renderer.Render(matrix);
        }
    }

    public class BitmapRenderer
    {
        const int Black = unchecked((int)0xFF000000);
        const int White = unchecked((int)0xFFFFFFFF);

        internal Android.Graphics.Bitmap Render(zxingnet::ZXing.Common.BitMatrix matrix)
        {
            int width = matrix.Width;
            int height = matrix.Height;
            var pixels = new int[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    pixels[y * width + x] = matrix[x, y] ? Black : White;
            return Android.Graphics.Bitmap.CreateBitmap(pixels, width, height, Android.Graphics.Bitmap.Config.Argb8888);
        }
    }
}
