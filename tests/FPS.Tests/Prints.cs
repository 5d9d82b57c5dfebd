// Synthetic fingerprint images for the tests: grey pixels made from a seed (different seeds give prints that the
// stand-in matcher tells apart), encoded as the stand-in WSQ (RAWGREY1, see stubs/IBScan/WsqUtilities.cs) or as an 8-bit BMP.
using System;
using System.IO;
using System.Text;

namespace FPS.Tests
{
    static class Prints
    {
        public const int Width = 96, Height = 128;

        public static byte[] Grey (int iSeed, int iWidth = Width)
        {
            var oPixels = new byte[iWidth * Height];
            var oRandom = new Random (iSeed);
            oRandom.NextBytes (oPixels);
            return oPixels;
        }

        public static byte[] Wsq (int iSeed) => RawGrey (Grey (iSeed), Width);

        public static byte[] RawGrey (byte[] oPixels, int iWidth)
        {
            var oOut = new MemoryStream ();
            var oWriter = new BinaryWriter (oOut);
            oWriter.Write (Encoding.ASCII.GetBytes ("RAWGREY1"));
            oWriter.Write (iWidth);
            oWriter.Write (oPixels.Length / iWidth);
            oWriter.Write (oPixels);
            return oOut.ToArray ();
        }

        /// <summary>8-bit BMP with a grey palette, rows bottom-up (as the app's BMP files).</summary>
        public static byte[] Bmp (int iSeed)
        {
            byte[] oPixels = Grey (iSeed);
            int iRow = (Width + 3) / 4 * 4, iData = 14 + 40 + 1024;
            var oOut = new MemoryStream ();
            var w = new BinaryWriter (oOut);
            w.Write ((byte) 'B'); w.Write ((byte) 'M'); w.Write (iData + iRow * Height); w.Write (0); w.Write (iData);
            w.Write (40); w.Write (Width); w.Write (Height); w.Write ((short) 1); w.Write ((short) 8);
            w.Write (0); w.Write (iRow * Height); w.Write (2835); w.Write (2835); w.Write (256); w.Write (0);
            for (int i = 0; i < 256; i++)
                w.Write (new byte[] { (byte) i, (byte) i, (byte) i, 0 });
            for (int y = Height - 1; y >= 0; y--)
            {
                w.Write (oPixels, y * Width, Width);
                w.Write (new byte[iRow - Width]);
            }
            return oOut.ToArray ();
        }

        /// <summary>Two prints side by side in one image, as a two-finger slap.</summary>
        public static byte[] Slap (int iLeftSeed, int iRightSeed)
        {
            byte[] oLeft = Grey (iLeftSeed), oRight = Grey (iRightSeed), oSlap = new byte[2 * Width * Height];
            for (int y = 0; y < Height; y++)
            {
                Buffer.BlockCopy (oLeft, y * Width, oSlap, y * 2 * Width, Width);
                Buffer.BlockCopy (oRight, y * Width, oSlap, y * 2 * Width + Width, Width);
            }
            return RawGrey (oSlap, 2 * Width);
        }
    }
}
