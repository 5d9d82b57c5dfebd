// Stand-in for the fingerprint matcher behind the FPS and MUGRemoteServer services: it reads a print (a BMP file,
// 8-bit palettised, 24-bit or 32-bit, or the stand-in "WSQ" encoding RAWGREY1 written by the scanner stand-in) as
// grey pixels and calls two prints a match when they have the same size and a mean absolute pixel difference of
// at most 8. It is not a fingerprint matcher.
using System;
using System.Text;

namespace Servers
{
    public class Grey
    {
        public int Width;
        public int Height;
        public byte[] Pixels;

        /// <summary>Decodes a BMP or RAWGREY1 image; null when the bytes are neither (or an unsupported BMP).</summary>
        public static Grey Decode(byte[] b)
        {
            if (b == null || b.Length < 16)
                return null;

            if (Encoding.ASCII.GetString(b, 0, 8) == "RAWGREY1")
            {
                int w = BitConverter.ToInt32(b, 8), h = BitConverter.ToInt32(b, 12);
                if (w <= 0 || h <= 0 || (long)w * h != b.Length - 16)
                    return null;
                var px = new byte[w * h];
                Buffer.BlockCopy(b, 16, px, 0, px.Length);
                return new Grey { Width = w, Height = h, Pixels = px };
            }

            if (b[0] != 'B' || b[1] != 'M' || b.Length < 54)
                return null;

            int dataOffset = BitConverter.ToInt32(b, 10);
            int headerSize = BitConverter.ToInt32(b, 14);
            int width = BitConverter.ToInt32(b, 18);
            int height = BitConverter.ToInt32(b, 22);
            int bpp = BitConverter.ToInt16(b, 28);
            int compression = BitConverter.ToInt32(b, 30);
            int colorsUsed = BitConverter.ToInt32(b, 46);
            bool bottomUp = height > 0;
            height = Math.Abs(height);
            if (width <= 0 || height == 0 || !(bpp == 8 || bpp == 24 || bpp == 32) || !(compression == 0 || compression == 3))
                return null;

            int rowSize = (bpp * width + 31) / 32 * 4;
            if ((long)dataOffset + (long)rowSize * height > b.Length)
                return null;

            int paletteOffset = 14 + headerSize;
            int paletteCount = bpp == 8 ? (colorsUsed > 0 ? colorsUsed : 256) : 0;

            var g = new Grey { Width = width, Height = height, Pixels = new byte[width * height] };
            for (int y = 0; y < height; y++)
            {
                int row = dataOffset + (bottomUp ? height - 1 - y : y) * rowSize;
                for (int x = 0; x < width; x++)
                {
                    int r, gr, bl, p;
                    if (bpp == 8)
                    {
                        int index = b[row + x];
                        if (index >= paletteCount || paletteOffset + index * 4 + 2 >= b.Length)
                            return null;
                        p = paletteOffset + index * 4;
                    }
                    else
                    {
                        p = row + x * (bpp / 8);
                    }
                    bl = b[p]; gr = b[p + 1]; r = b[p + 2];
                    g.Pixels[y * width + x] = (byte)((299 * r + 587 * gr + 114 * bl) / 1000);
                }
            }
            return g;
        }

        /// <summary>The stand-in WSQ encoding: "RAWGREY1", int32 LE width, int32 LE height, grey rows top to bottom.</summary>
        public byte[] ToRawGrey()
        {
            var b = new byte[16 + Pixels.Length];
            Encoding.ASCII.GetBytes("RAWGREY1").CopyTo(b, 0);
            BitConverter.GetBytes(Width).CopyTo(b, 8);
            BitConverter.GetBytes(Height).CopyTo(b, 12);
            Pixels.CopyTo(b, 16);
            return b;
        }

        public bool Matches(Grey other)
        {
            if (other == null || other.Width != Width || other.Height != Height)
                return false;
            long sum = 0;
            for (int i = 0; i < Pixels.Length; i++)
                sum += Math.Abs(Pixels[i] - other.Pixels[i]);
            return sum <= 8L * Pixels.Length;
        }

        /// <summary>Left or right half of the image (a two-finger slap holds two prints side by side).</summary>
        public Grey Half(bool right)
        {
            int w = Width / 2, x0 = right ? Width - w : 0;
            var h = new Grey { Width = w, Height = Height, Pixels = new byte[w * Height] };
            for (int y = 0; y < Height; y++)
                Buffer.BlockCopy(Pixels, y * Width + x0, h.Pixels, y * w, w);
            return h;
        }
    }
}
