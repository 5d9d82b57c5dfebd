// Stand-in for Android.Hardware.Camera (Mono.Android), compile-level only: it is used by
// PhotoCaptureActivity, which nothing starts (the app takes photos through the camera app, whose
// stand-in is in Android.App). The one back camera opens, keeps its parameters, and never
// delivers a picture.
using System.Collections.Generic;

namespace Android.Hardware
{
    /// <summary>
    /// Lets camera code compile without hardware: each opened Camera keeps only its own Parameters
    /// object, and the preview, orientation, picture and release calls do nothing.
    /// </summary>
    public enum CameraFacing
    {
        Back = 0,
        Front = 1
    }

    public class Camera : Java.Lang.Object
    {
        public interface IPictureCallback
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public interface IShutterCallback
        {
        }

        public class CameraInfo : Java.Lang.Object
        {
            public CameraFacing Facing { get; set; }
        }

        public class Size : Java.Lang.Object
        {
            internal Size(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; private set; }
            public int Height { get; private set; }
        }

        public class Parameters : Java.Lang.Object
        {
            internal Parameters()
            {
                FlashMode = "off";
                FocusMode = "auto";
                SupportedFlashModes = new List<string> { "off" };
                PreviewSize = new Size(1280, 720);
            }

            public string FlashMode { get; set; }
            public string FocusMode { get; set; }
            public IList<string> SupportedFlashModes { get; private set; }
            public Size PreviewSize { get; private set; }
        }

        Parameters parameters = new Parameters();

        Camera()
        {
        }

        public static int NumberOfCameras
        {
            get { return 1; }
        }

        /// <summary>
        /// cameraId is ignored here and every id reports Back, unlike Android, which describes the
        /// camera with that id.
        /// </summary>
        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = CameraFacing.Back;
        }

        public static Camera Open(int cameraId)
        {
            return new Camera();
        }

        /// <summary>
        /// Hands out the stored object itself, so edits apply without SetParameters; Android
        /// returns a new copy each call.
        /// </summary>
        public Parameters GetParameters()
        {
            return parameters;
        }

        public void SetParameters(Parameters parameters)
        {
            this.parameters = parameters;
        }

        public void SetDisplayOrientation(int degrees)
        {
        }

        public void SetPreviewTexture(Android.Graphics.SurfaceTexture surfaceTexture)
        {
        }

        public void StartPreview()
        {
        }

        public void StopPreview()
        {
        }

        /// <summary>Never calls back: there is no sensor.</summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
        }

        public void Release()
        {
        }
    }
}
