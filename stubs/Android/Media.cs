// Stand-in for Android.Media (Mono.Android): sounds are not played; they are recorded as device
// events through Android.Runtime.StandIn.Record. ExifInterface reads the Orientation tag of a
// JPEG's EXIF block and gives null when there is none.
// Note: the type Android.Media.Stream must exist (the app uses Android.Media.Stream.Music), so an
// unqualified "Stream" in a file that imports both System.IO and Android.Media is ambiguous.
using System;
using System.IO;

namespace Android.Media
{
    public enum RingtoneType
    {
        Notification = 2
    }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/notification_sound");
        }

        public static Ringtone GetRingtone(Android.Content.Context context, Android.Net.Uri ringtoneUri)
        {
            return new Ringtone(ringtoneUri);
        }
    }

    public class Ringtone : Java.Lang.Object
    {
        readonly Android.Net.Uri uri;

        internal Ringtone(Android.Net.Uri uri)
        {
            this.uri = uri;
        }

        public void Play()
        {
            Android.Runtime.StandIn.Record("sound: notification");
        }
    }

    public enum Stream
    {
        Music = 3
    }

    public enum ChannelOut
    {
        Mono = 4
    }

    public enum Encoding
    {
        Pcm16bit = 2
    }

    public enum AudioTrackMode
    {
        Static = 0
    }

    /// <summary>Keeps the samples written; Play records a "sound: tone" event, and the clip is at once
    /// played to its end: a marker within it is then reached (on the UI thread).</summary>
    public class AudioTrack : Java.Lang.Object
    {
        readonly int sampleRate;
        readonly MemoryStream samples = new MemoryStream();
        int markerInFrames;
        bool released;

        public event EventHandler MarkerReached;

        public AudioTrack(Stream streamType, int sampleRateInHz, ChannelOut channelConfig, Encoding audioFormat, int bufferSizeInBytes, AudioTrackMode mode)
        {
            sampleRate = sampleRateInHz;
        }

        public int Write(byte[] audioData, int offsetInBytes, int sizeInBytes)
        {
            samples.Write(audioData, offsetInBytes, sizeInBytes);
            return sizeInBytes;
        }

        public int SetNotificationMarkerPosition(int markerInFrames)
        {
            this.markerInFrames = markerInFrames;
            return 0;
        }

        public void Play()
        {
            if (released)
                throw new InvalidOperationException("play() called on uninitialized AudioTrack.");
            Android.Runtime.StandIn.Record("sound: tone (" + samples.Length + " bytes at " + sampleRate + " Hz)");
            // Frames of the one format the app writes: 16-bit mono.
            if (markerInFrames > 0 && markerInFrames <= samples.Length / 2 && MarkerReached != null)
                Android.Runtime.UiThread.Post(() => MarkerReached(this, EventArgs.Empty));
        }

        public void Release()
        {
            released = true;
        }
    }

    /// <summary>Reads the Orientation tag (0x0112) of a JPEG's EXIF block; other tags give null.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly string orientation;

        public ExifInterface(string filename)
        {
            byte[] data;
            try
            {
                data = System.IO.File.ReadAllBytes(filename);
            }
            catch (Exception e)
            {
                throw new Java.IO.IOException(filename + ": " + e.Message);
            }
            int value = ReadOrientation(data);
            orientation = value < 0 ? null : value.ToString();
        }

        /// <summary>The tag's value as text, or null when the file has no such tag.</summary>
        public string GetAttribute(string tag)
        {
            return tag == TagOrientation ? orientation : null;
        }

        // The orientation from the first IFD of a JPEG's APP1 "Exif" segment, or -1.
        static int ReadOrientation(byte[] d)
        {
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8)
                return -1;
            int p = 2;
            while (p + 4 <= d.Length && d[p] == 0xFF)
            {
                int marker = d[p + 1];
                if (marker == 0xDA || marker == 0xD9)
                    break;
                int length = (d[p + 2] << 8) | d[p + 3];
                int start = p + 4;
                if (marker == 0xE1 && length >= 8 && start + length - 2 <= d.Length
                    && System.Text.Encoding.ASCII.GetString(d, start, 4) == "Exif")
                    return ReadTiffOrientation(d, start + 6, start + length - 2);
                p += 2 + length;
            }
            return -1;
        }

        static int ReadTiffOrientation(byte[] d, int tiff, int end)
        {
            if (tiff + 8 > end)
                return -1;
            bool little = d[tiff] == 'I';
            Func<int, int> u16 = at => little ? d[at] | (d[at + 1] << 8) : (d[at] << 8) | d[at + 1];
            Func<int, int> u32 = at => little ? u16(at) | (u16(at + 2) << 16) : (u16(at) << 16) | u16(at + 2);
            int ifd = tiff + u32(tiff + 4);
            if (ifd + 2 > end)
                return -1;
            int count = u16(ifd);
            for (int i = 0; i < count; i++)
            {
                int entry = ifd + 2 + i * 12;
                if (entry + 12 > end)
                    break;
                if (u16(entry) == 0x0112)
                    return u16(entry + 8);
            }
            return -1;
        }
    }
}
