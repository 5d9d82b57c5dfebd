// Stand-in for the IBScanUltimate SDK's NBIS WSQ encoder (Java class
// com.integratedbiometrics.nbisutilities.WsqUtilities).
// NOT WSQ: Compress writes the team's plain, deterministic "RAWGREY1" encoding of the pixels,
// which the server stand-ins read back:
//   8 ASCII bytes "RAWGREY1", int32 little-endian width, int32 little-endian height, then
//   width*height grey bytes, rows top to bottom, grey = (299*R + 587*G + 114*B) / 1000.
// The bit rate is ignored.
using System.IO;
using System.Text;

using Android.Graphics;

namespace Com.Integratedbiometrics.NbisUtilities
{
    public class WsqUtilities
    {
        public static byte[] Compress(Bitmap bitmap, float bitRate)
        {
            int iWidth = bitmap.Width;
            int iHeight = bitmap.Height;
            using (MemoryStream oStream = new MemoryStream(16 + iWidth * iHeight))
            using (BinaryWriter oWriter = new BinaryWriter(oStream))
            {
                oWriter.Write(Encoding.ASCII.GetBytes("RAWGREY1"));
                oWriter.Write(iWidth);
                oWriter.Write(iHeight);
                for (int y = 0; y < iHeight; y++)
                {
                    for (int x = 0; x < iWidth; x++)
                    {
                        int iColor = bitmap.GetPixel(x, y);
                        int r = (iColor >> 16) & 0xff;
                        int g = (iColor >> 8) & 0xff;
                        int b = iColor & 0xff;
                        oWriter.Write((byte)((299 * r + 587 * g + 114 * b) / 1000));
                    }
                }
                oWriter.Flush();
                return oStream.ToArray();
            }
        }
    }
}
