// Stand-in for the Integrated Biometrics IBScanUltimate SDK's Xamarin binding
// (Java package com.integratedbiometrics.ibscanultimate): the scanner manager IBScan, one
// scanner IBScanDevice, its listener and the image it delivers. It holds only what the app and
// its capture screen (ScannerCaptureIBActivity) call.
// There is one stand-in scanner. Its serial number is the setting SOLDEMEX_SCANNER_SERIAL
// (default "IBSCAN-00001"). When a capture begins it "reads a finger" by decoding the image file
// named by SOLDEMEX_FINGER; with that setting unset or its file missing there is no finger, and
// BeginCaptureImage throws IBScanException.
using System;

using Android.Content;
using Android.Graphics;

namespace Com.Integratedbiometrics.Ibscanultimate
{
    public class IBScan : Java.Lang.Object
    {
        /// <summary>
        /// Finger positions as the app numbers them (1..10 as in ANSI/NIST), then the slaps.
        /// </summary>
        public enum FingerPositions
        {
            RightThumb = 1,
            RightIndex = 2,
            RightMiddle = 3,
            RightRing = 4,
            RightLittle = 5,
            LeftThumb = 6,
            LeftIndex = 7,
            LeftMiddle = 8,
            LeftRing = 9,
            LeftLittle = 10,
            RightSlap = 11,
            LeftSlap = 12
        }

        public class SdkVersion : Java.Lang.Object
        {
            public string Product;
        }

        private static IBScan m_oInstance;

        private IBScan()
        {
        }

        public static IBScan GetInstance(Context context)
        {
            if (m_oInstance == null)
                m_oInstance = new IBScan();
            return m_oInstance;
        }

        public int DeviceCount
        {
            get { return 1; }
        }

        public SdkVersion GetSdkVersion()
        {
            return new SdkVersion { Product = "IBScanUltimate stand-in 1.0" };
        }

        public IBScanDevice OpenDevice(int deviceIndex)
        {
            if (deviceIndex < 0 || deviceIndex >= DeviceCount)
                throw new IBScanException("No scanner at index " + deviceIndex.ToString() + ".");
            return new IBScanDevice();
        }
    }

    public class IBScanDevice : Java.Lang.Object
    {
        public enum PropertyId
        {
            SerialNumber
        }

        public enum ImageType
        {
            FlatSingleFinger
        }

        public enum ImageResolution
        {
            Resolution500
        }

        public const int OptionAutoContrast = 1;
        public const int OptionAutoCapture = 2;

        private IIBScanDeviceListener m_oListener;
        private bool m_bOpen = true;

        internal IBScanDevice()
        {
        }

        public string GetProperty(PropertyId propertyId)
        {
            checkOpen();
            string sSerial = Environment.GetEnvironmentVariable("SOLDEMEX_SCANNER_SERIAL");
            return string.IsNullOrEmpty(sSerial) ? "IBSCAN-00001" : sSerial;
        }

        public void SetScanDeviceListener(IIBScanDeviceListener listener)
        {
            m_oListener = listener;
        }

        /// <summary>
        /// The stand-in finger is on the scanner at once, so the result is delivered to the
        /// listener before this returns (the real SDK calls it later from its own thread).
        /// </summary>
        public void BeginCaptureImage(ImageType imageType, ImageResolution resolution, int captureOptions)
        {
            checkOpen();
            string sFile = Environment.GetEnvironmentVariable("SOLDEMEX_FINGER");
            Bitmap oBitmap = null;
            if (!string.IsNullOrEmpty(sFile) && System.IO.File.Exists(sFile))
                oBitmap = BitmapFactory.DecodeFile(sFile);
            if (oBitmap == null)
                throw new IBScanException("No finger detected on the scanner (capture timed out).");
            if (m_oListener != null)
                m_oListener.DeviceImageResultAvailable(this, new ImageData(oBitmap), imageType, new ImageData[0]);
        }

        public void Close()
        {
            m_bOpen = false;
            m_oListener = null;
        }

        private void checkOpen()
        {
            if (!m_bOpen)
                throw new IBScanException("Device is closed.");
        }
    }

    /// <summary>
    /// The binding's name for the Java interface IBScanDeviceListener (only the result callback).
    /// </summary>
    public interface IIBScanDeviceListener
    {
        void DeviceImageResultAvailable(IBScanDevice device, ImageData image, IBScanDevice.ImageType imageType, ImageData[] splitImageArray);
    }

    public class ImageData : Java.Lang.Object
    {
        private Bitmap m_oBitmap;

        internal ImageData(Bitmap oBitmap)
        {
            m_oBitmap = oBitmap;
        }

        public Bitmap ToBitmap()
        {
            return m_oBitmap;
        }
    }

    /// <summary>
    /// A Java exception in the binding; a plain .NET one here.
    /// </summary>
    public class IBScanException : Exception
    {
        public IBScanException(string message) : base(message)
        {
        }
    }
}
