// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): Bitmap is backed
// by a System.Drawing.Bitmap (libgdiplus on Mono); BitmapFactory decodes what GDI+ decodes (BMP,
// PNG, JPEG, GIF) and, like Android, returns null for empty or undecodable data. Matrix only
// keeps a rotation, which is all the app builds. Only the members the app and the other stand-ins
// call are here.
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        public enum Config { Argb8888 }

        public enum CompressFormat { Jpeg, Png }

        /// <summary>The pixels, always 32 bpp ARGB; other stand-ins may read them directly.</summary>
        public System.Drawing.Bitmap Image { get; private set; }

        internal Bitmap(System.Drawing.Bitmap image)
        {
            Image = image;
        }

        public int Width { get { return Image.Width; } }

        public int Height { get { return Image.Height; } }

        /// <summary>The colour at (x, y) as an ARGB int, like Android's getPixel.</summary>
        public int GetPixel(int x, int y)
        {
            return Image.GetPixel(x, y).ToArgb();
        }

        /// <summary>A bitmap from ARGB ints, row by row.</summary>
        public static Bitmap CreateBitmap(int[] colors, int width, int height, Config config)
        {
            if (colors.Length < width * height)
                throw new ArgumentException("colors.Length < width * height");
            var image = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData data = image.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < height; y++)
                    Marshal.Copy(colors, y * width, data.Scan0 + y * data.Stride, width);
            }
            finally
            {
                image.UnlockBits(data);
            }
            return new Bitmap(image);
        }

        /// <summary>
        /// The part (x, y, width, height) of source, turned by the matrix. Only rotations by a
        /// multiple of 90 degrees are supported, which is what the app builds.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > source.Width || y + height > source.Height)
                throw new ArgumentException("the region must lie within the bitmap and not be empty");
            System.Drawing.Bitmap image = source.Image.Clone(new System.Drawing.Rectangle(x, y, width, height), PixelFormat.Format32bppArgb);
            if (m != null)
            {
                int degrees = ((int)Math.Round(m.Degrees) % 360 + 360) % 360;
                if (degrees % 90 != 0 || Math.Abs(m.Degrees - Math.Round(m.Degrees)) > 0.001)
                    throw new NotSupportedException("stand-in Matrix: only rotations by multiples of 90 degrees");
                switch (degrees)
                {
                    case 90: image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone); break;
                    case 180: image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone); break;
                    case 270: image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone); break;
                }
            }
            return new Bitmap(image);
        }

        /// <summary>Writes the bitmap as PNG or JPEG (quality 0-100) to the stream.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
            {
                Image.Save(stream, ImageFormat.Png);
                return true;
            }
            if (format == CompressFormat.Jpeg)
            {
                ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (var parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)Math.Max(0, Math.Min(100, quality)));
                    Image.Save(stream, jpeg, parameters);
                }
                return true;
            }
            throw new NotSupportedException("stand-in Bitmap: " + format);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Image != null)
            {
                Image.Dispose();
                Image = null;
            }
            base.Dispose(disposing);
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public bool InDither { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return DecodeByteArray(data, offset, length, null);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (offset < 0 || length < 0 || offset + length > data.Length)
                throw new IndexOutOfRangeException();
            using (var stream = new MemoryStream(data, offset, length, false))
                return Decode(stream, opts);
        }

        public static Bitmap DecodeFile(string pathName)
        {
            return DecodeFile(pathName, null);
        }

        /// <summary>Null for a missing, empty or undecodable file, as on Android.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] data;
            try
            {
                data = System.IO.File.ReadAllBytes(pathName);
            }
            catch (Exception)
            {
                if (opts != null)
                    opts.OutWidth = opts.OutHeight = -1;
                return null;
            }
            return DecodeByteArray(data, 0, data.Length, opts);
        }

        // Android sets OutWidth/OutHeight to -1 when decoding fails, to the image's size with
        // InJustDecodeBounds (returning null), and otherwise to the size of the returned bitmap,
        // which InSampleSize (rounded down to a power of 2) divides.
        static Bitmap Decode(Stream stream, Options opts)
        {
            if (opts != null)
                opts.OutWidth = opts.OutHeight = -1;
            if (stream.Length == 0)
                return null;
            System.Drawing.Image decoded;
            try
            {
                decoded = System.Drawing.Image.FromStream(stream, false, true);
            }
            catch (Exception)
            {
                return null;
            }
            using (decoded)
            {
                if (!(decoded is System.Drawing.Bitmap))
                    return null;
                if (opts != null && opts.InJustDecodeBounds)
                {
                    opts.OutWidth = decoded.Width;
                    opts.OutHeight = decoded.Height;
                    return null;
                }
                int sample = 1;
                if (opts != null)
                    while (sample * 2 <= opts.InSampleSize)
                        sample *= 2;
                int width = Math.Max(1, decoded.Width / sample);
                int height = Math.Max(1, decoded.Height / sample);
                System.Drawing.Bitmap image;
                if (sample == 1)
                {
                    // An exact copy of the pixels, converted to 32 bpp ARGB.
                    image = ((System.Drawing.Bitmap)decoded).Clone(new System.Drawing.Rectangle(0, 0, width, height), PixelFormat.Format32bppArgb);
                }
                else
                {
                    image = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb);
                    using (var g = System.Drawing.Graphics.FromImage(image))
                    {
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                        g.DrawImage(decoded, new System.Drawing.Rectangle(0, 0, width, height));
                    }
                }
                if (opts != null)
                {
                    opts.OutWidth = width;
                    opts.OutHeight = height;
                }
                return new Bitmap(image);
            }
        }
    }

    /// <summary>Stand-in: holds only a rotation in degrees (pre- and post-rotation about the origin commute).</summary>
    public class Matrix : Java.Lang.Object
    {
        internal float Degrees { get; private set; }

        public bool PreRotate(float degrees)
        {
            Degrees += degrees;
            return true;
        }

        public bool PostRotate(float degrees)
        {
            Degrees += degrees;
            return true;
        }
    }

    /// <summary>An ARGB colour, as Xamarin's Android.Graphics.Color struct.</summary>
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public int ToArgb()
        {
            return argb;
        }

        public static Color White { get { return new Color(unchecked((int)0xFFFFFFFF)); } }

        public static Color LightGray { get { return new Color(unchecked((int)0xFFD3D3D3)); } }

        /// <summary>"#AARRGGBB" (the start program prints it).</summary>
        public override string ToString()
        {
            return "#" + argb.ToString("X8");
        }
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8
    }

    /// <summary>Compile-level stand-in (PhotoCaptureActivity only): no camera preview exists here.</summary>
    public class SurfaceTexture : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Stand-in: a drawable is only passed around (Resources.GetDrawable, ImageView.SetImageDrawable).</summary>
    public class Drawable : Java.Lang.Object
    {
        public interface ICallback
        {
        }

        public void SetCallback(ICallback cb)
        {
        }
    }
}
