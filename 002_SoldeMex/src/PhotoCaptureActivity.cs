/*
 * Runs a portrait camera screen that previews through a TextureView, takes one JPEG, and on
 * confirmation rotates it and writes it to the file path passed in the "CacheName" intent extra
 * before finishing with Ok; cancel, back and the up arrow finish with Canceled. The camera is
 * opened only once the texture surface exists and released when it is destroyed. doOpenCamera and
 * doStopCamera report failure through m_sLastError and a return of 1, leaving the alert to their
 * callers. Taking a picture swaps the take button and options for the retry/OK row; retry restores
 * them and reopens the camera. Camera id, overlay and flash choices persist in AppPreferences.
 */
using System;
using System.IO;
using System.Reflection;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Java.Interop;

namespace SoldeMex
{
    /// <summary>
    /// Locked to portrait, and orientation and screen-size changes are declared handled, so
    /// rotation does not recreate the activity and lose the open camera or the captured bytes.
    /// </summary>
    [Activity(Label = "PhotoCaptureActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	internal class PhotoCaptureActivity : Activity, TextureView.ISurfaceTextureListener, Camera.IPictureCallback
	{
        AppPreferences m_oAppPreferences;
		/// <summary>
		/// File path that the confirmed JPEG is written to, taken from the caller's intent;
		/// GetStringExtra gives null if the extra is absent.
		/// </summary>
		private string m_sCacheName = string.Empty;
		/// <summary>
		/// Surface size last reported by the TextureView, -1 until OnSurfaceTextureAvailable runs;
		/// doOpenCamera sizes the view from these two fields.
		/// </summary>
		private int m_iWidth = -1;
		private int m_iHeight = -1;
        Android.Views.TextureView m_oTextureView;
        Android.Widget.Button m_btnTakePicture;
        Android.Widget.LinearLayout m_llOptionButtons;
        Android.Widget.LinearLayout m_llRetryOK;
        Android.Widget.ImageView m_imgFaceOverlay;
        Android.Widget.CheckBox m_chkFaceOverlay;
        Android.Widget.CheckBox m_chkFlash;
        /// <summary>
        /// Index passed to Camera.Open; the switch button and the OK rotation both treat 0
        /// differently from every other id.
        /// </summary>
        int m_iCameraId;
        Android.Graphics.SurfaceTexture m_oSurface;
        Android.Hardware.Camera m_oCamera;
        /// <summary>
        /// Raw JPEG bytes from the last OnPictureTaken, null until a picture has been taken.
        /// </summary>
        byte[] m_oImage;
        /// <summary>
        /// Text of the latest failure, shared so helpers that only return 1 can pass the message to
        /// their caller's alert.
        /// </summary>
        String m_sLastError = "";
        protected override void OnCreate(Bundle savedInstanceState)
		{
            try
            {
                base.OnCreate(savedInstanceState);

                ActionBar.Title = Common.getAppName(this);
                ActionBar.SetDisplayHomeAsUpEnabled(true);

                SetContentView(Resource.Layout.PhotoCapture);

                m_oAppPreferences = new AppPreferences(this);

                m_sCacheName = Intent.GetStringExtra("CacheName");

                m_oTextureView = (Android.Views.TextureView)FindViewById(Resource.Id.camera_preview_layout);
                m_oTextureView.SurfaceTextureListener = this;

                m_imgFaceOverlay = (Android.Widget.ImageView)FindViewById(Resource.Id.camera_preview_layout_img_face);
                m_chkFaceOverlay = (Android.Widget.CheckBox)FindViewById(Resource.Id.camera_preview_layout_chk_face);
                m_chkFlash = (Android.Widget.CheckBox)FindViewById(Resource.Id.camera_preview_layout_chk_flash);
                m_llOptionButtons = (Android.Widget.LinearLayout)FindViewById(Resource.Id.camera_preview_layout_option_buttons);
                m_btnTakePicture = (Android.Widget.Button)FindViewById(Resource.Id.camera_preview_layout_take_picture);
                m_llRetryOK = (Android.Widget.LinearLayout)FindViewById(Resource.Id.camera_preview_layout_retry_ok);

                m_chkFaceOverlay.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    if (m_imgFaceOverlay == null)
                    {
                        return;
                    }

                    Common.setVisible(this, m_imgFaceOverlay, args.IsChecked);

                    // Also runs when OnCreate restores a checked value from preferences, which
                    // simply stores the same value again.
                    m_oAppPreferences.putCameraOverlay(args.IsChecked);

                    m_imgFaceOverlay.SetScaleType(ImageView.ScaleType.CenterCrop);
                };

                m_chkFlash.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) =>
                {
                    // Returns early while no camera is open, so restoring the box in OnCreate
                    // leaves preferences alone; doOpenCamera applies the flash later.
                    if (m_oCamera == null)
                    {
                        return;
                    }

                    String sFlashMode = getFlashMode();

                    Camera.Parameters oParameters = m_oCamera.GetParameters();
                    oParameters.FlashMode = sFlashMode;
                    m_oCamera.SetParameters(oParameters);

                    // getFlashMode may have cleared the box, so its final state is saved.
                    m_oAppPreferences.putCameraFlash(m_chkFlash.Checked);
                };

                m_iCameraId = m_oAppPreferences.getCameraId();
                m_chkFaceOverlay.Checked = m_oAppPreferences.getCameraOverlay();
                m_chkFlash.Checked = m_oAppPreferences.getCameraFlash();

                // Starts in the capture state: overlay per its box, options and take button shown,
                // retry/OK row hidden; btnRetry_Click repeats these four calls.
                Common.setVisible(this, m_imgFaceOverlay, m_chkFaceOverlay.Checked);
                Common.setVisibleInvisible(this, m_llOptionButtons, true);
                Common.setVisible(this, m_btnTakePicture, true);
                Common.setVisible(this, m_llRetryOK, false);
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
		}

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            // The up arrow enabled in OnCreate behaves exactly like cancel.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.btnCancel_Click(null);

                return true;
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }
        }
        public override void OnBackPressed()
        {
            try
            {
                this.btnCancel_Click(null);
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, Common.getAppName(this), m_sLastError);
            }
        }
        /// <summary>
        /// Export makes the method callable from Java under this name, so the layout can bind it as
        /// a click handler; the up arrow and back key call it with a null view.
        /// </summary>
        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            try
            {
                Intent oIntent = new Intent();
                // An empty intent is returned, so the caller only learns the Canceled code.
                base.SetResult(Result.Canceled, oIntent);

                Finish();
            }
            catch (Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
        }

        [Export("btnRetry_Click")]
        public void btnRetry_Click(View view)
        {
            try
            {
                Common.setVisible(this, m_imgFaceOverlay, m_chkFaceOverlay.Checked);
                Common.setVisibleInvisible(this, m_llOptionButtons, true);
                Common.setVisible(this, m_btnTakePicture, true);
                Common.setVisible(this, m_llRetryOK, false);

                // The camera is released and opened again, because the preview stops once a
                // picture has been taken.
                if (doStopCamera() != 0 || doOpenCamera() != 0)
                {
                    Common.makeAlert(this, "Error", m_sLastError);
                }
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
        }
        [Export("btnOK_Click")]
        public void btnOK_Click(View view)
        {
            try
            {
                Android.Graphics.Bitmap oImage = null;
                Android.Graphics.Matrix oMatrix = null;
                System.IO.MemoryStream oStream = null;
                byte[] oPicture = null;

                // The OK row is hidden until OnPictureTaken stores m_oImage, so the bytes are
                // normally present; any decode failure lands in the catch below.
                oImage = Android.Graphics.BitmapFactory.DecodeByteArray(m_oImage, 0, m_oImage.Length);

                oMatrix = new Android.Graphics.Matrix();

                // The sensor image is landscape while the screen is portrait, so camera 0 is
                // turned 90 degrees and any other camera 270; a 1280x720 capture becomes a
                // 720x1280 bitmap.
                if (m_iCameraId == 0)
                {
                    oMatrix.PostRotate(90);
                }
                else
                {
                    oMatrix.PostRotate(270);
                }

                Android.Graphics.Bitmap oBitmap = Android.Graphics.Bitmap.CreateBitmap(oImage, 0, 0, oImage.Width, oImage.Height, oMatrix, true);

                oStream = new System.IO.MemoryStream();
                // Quality 100 re-encodes the rotated bitmap with the least JPEG loss; these bytes,
                // not the camera's originals, go to disk.
                oBitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, oStream);
                oPicture = oStream.ToArray();

                // On a write failure the activity stays open with the picture kept, so OK can be
                // pressed again or retry chosen.
                if (Common.writeFile(m_sCacheName, oPicture, ref m_sLastError) != 0)
                {
                    Common.makeAlert(this, Common.getAppName(this), m_sLastError);
                    return;
                }

                oStream.Dispose();
                oStream = null;

                Android.Content.Intent oIntent = new Android.Content.Intent();
                base.SetResult(Result.Ok, oIntent);

                Finish();
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
        }
        [Export("btnCameraFrontBack_Click")]
        public void btnCameraFrontBack_Click(View view){
			try{
				// Kept so the camera is reopened and the preference saved only when the id
				// actually changes.
				int iPreviousCameraId = m_iCameraId;

				if (m_iCameraId == 0)
				{
					Camera.CameraInfo oCameraInfo = new Camera.CameraInfo();

					// The loop does not break, so with several front cameras the highest index
					// wins; with none the id stays 0 and nothing further happens.
					for (int i = 0; i < Android.Hardware.Camera.NumberOfCameras; i++)
					{
						Android.Hardware.Camera.GetCameraInfo(i, oCameraInfo);

						if (oCameraInfo.Facing == Android.Hardware.CameraFacing.Front)
						{
							m_iCameraId = i;
						}
					}
				}
				else
				{
					m_iCameraId = 0;
				}

				if (iPreviousCameraId != m_iCameraId)
				{
					// The old camera is released before the new one is opened; if either step
					// fails the alert shows and m_iCameraId keeps the new value without it being
					// saved.
					if (doStopCamera() != 0)
					{
						Common.makeAlert(this, "Error", m_sLastError);

						return;
					}

					if (doOpenCamera() != 0)
					{
						Common.makeAlert(this, "Error", m_sLastError);

						return;
					}

					// Saved only after a successful reopen, so a failed switch is not remembered
					// for the next visit.
					m_oAppPreferences.putCameraId(m_iCameraId);
				}
			}
			catch (System.Exception e){
				m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
				Common.makeAlert(this, "Error", m_sLastError);
			}
		}

        [Export("btnTakePicture_Click")]
        public void btnTakePicture_Click(View view)
        {
            try
            {
                // Disabled to block a second TakePicture before the callback; OnPictureTaken or
                // the catch below enables it again.
                Common.setEnabled(this, m_btnTakePicture, false);

                Camera.Parameters oParameters = m_oCamera.GetParameters();

                // A torch or on mode is set to on for the shot, so the flash fires during capture.
                if (oParameters.FlashMode == "torch" || oParameters.FlashMode == "on")
                {
                    oParameters.FlashMode = "on";
                    m_oCamera.SetParameters(oParameters);
                }

                // Shutter and raw callbacks are null; only the JPEG arrives, through
                // OnPictureTaken on this activity.
                m_oCamera.TakePicture(null, null, this);
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
                Common.setEnabled(this, m_btnTakePicture, true);
            }
        }

        /// <summary>
        /// Returns 0 on success or when no camera is open, 1 with m_sLastError set on failure;
        /// nulling the field lets getFlashMode and the flash handler see that no camera is held.
        /// </summary>
        private int doStopCamera()
        {
            try
            {
                if (m_oCamera != null)
                {
                    m_oCamera.StopPreview();
                    m_oCamera.Release();
                    m_oCamera = null;
                }
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;

                return 1;
            }

            return 0;
        }
      
        /// <summary>
        /// Gives "auto" only when the flash box is checked and the open camera lists torch or on
        /// among its supported modes, otherwise "off"; any exception also yields "off", and a
        /// missing camera always does.
        /// </summary>
        private string getFlashMode()
        {
            string sFlashMode = "off";

            try
            {
                if (m_oCamera != null)
                {
                    Camera.Parameters oParameters = m_oCamera.GetParameters();

                    if (m_chkFlash.Checked && oParameters.SupportedFlashModes != null)
                    {
                        if (oParameters.SupportedFlashModes.Contains("torch"))
                        {
                            sFlashMode = "auto";
                        }
                        else if (oParameters.SupportedFlashModes.Contains("on"))
                        {
                            sFlashMode = "auto";
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }

            // The box is forced to match the result, so checking it on a camera without flash
            // clears it again; that change re-enters the flash handler, which calls this method
            // again with the box cleared and stores false.
            m_chkFlash.Checked = !sFlashMode.Equals("off");

            return sFlashMode;
        }

        /// <summary>
        /// Opens m_iCameraId and starts the preview on the surface stored by
        /// OnSurfaceTextureAvailable, so it needs that callback to have run; returns 0, or 1 with
        /// the camera id included in m_sLastError.
        /// </summary>
        private int doOpenCamera()
        {
            try
            {
                m_oCamera = Android.Hardware.Camera.Open(m_iCameraId);

                Camera.Parameters oParameters = m_oCamera.GetParameters();

                String sFlashMode = getFlashMode();
                
                // Uses the last reported surface size; OnSurfaceTextureAvailable then replaces it
                // with the preview size, while retry and the camera switch keep this one.
                m_oTextureView.LayoutParameters = new FrameLayout.LayoutParams(m_iWidth, m_iHeight);

                // Turns only the on-screen preview to match the portrait lock; the saved picture
                // is rotated separately in btnOK_Click.
                m_oCamera.SetDisplayOrientation(90);

                oParameters.FocusMode = "continuous-picture";
                oParameters.FlashMode = sFlashMode;

                // SetParameters throws if the camera rejects any value, such as continuous-picture
                // focus; the failure is ignored so the preview still starts with the camera's
                // current settings.
                try
                {
                    m_oCamera.SetParameters(oParameters);
                }
                catch (System.Exception)
                {
                }

                m_oCamera.SetPreviewTexture(m_oSurface);
                m_oCamera.StartPreview();
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + m_iCameraId + "): " + e.Message;

                return 1;
            }

            return 0;
        }

        public void OnSurfaceTextureAvailable(Android.Graphics.SurfaceTexture surface, int width, int height)
		{
            try
			{
				// Stored first because doOpenCamera reads the surface and the size from these
				// fields.
				m_oSurface = surface;
				m_iWidth = width;
				m_iHeight = height;

				if (doOpenCamera() != 0)
				{
					Common.makeAlert(this, "Error", m_sLastError);

					return;
				}

                // Preview width and height are swapped for the rotated display: a 1280x720 preview
                // gives a view 720 wide and 1280 tall.
                m_oTextureView.LayoutParameters = new FrameLayout.LayoutParams(m_oCamera.GetParameters().PreviewSize.Height, m_oCamera.GetParameters().PreviewSize.Width);
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
		}

		/// <summary>
		/// Releases the camera when the surface goes away; true is returned even after an error,
		/// telling the TextureView to release the SurfaceTexture itself.
		/// </summary>
		public bool OnSurfaceTextureDestroyed(Android.Graphics.SurfaceTexture surface)
		{
            try
            {
                if (doStopCamera() != 0)
                {
                    Common.makeAlert(this, "Error", m_sLastError);

                    return true;
                }

                return true;
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);

                return true;
            }
		}

		/// <summary>
		/// Only records the new size; the preview is not resized until the camera is next opened.
		/// </summary>
		public void OnSurfaceTextureSizeChanged(Android.Graphics.SurfaceTexture surface, int width, int height)
		{
			m_oSurface = surface;
			m_iWidth = width;
			m_iHeight = height;
		}
	
		public void OnSurfaceTextureUpdated(Android.Graphics.SurfaceTexture surface)
		{
		}

        /// <summary>
        /// Holds the JPEG for btnOK_Click without writing it, then shows the retry/OK row; the
        /// hidden take button is re-enabled so it works after retry.
        /// </summary>
        public void OnPictureTaken(byte[] data, Camera camera)
        {
            try
            {
                m_oImage = data;

                Common.setVisible(this, m_imgFaceOverlay, false);
                Common.setVisibleInvisible(this, m_llOptionButtons, false);
                Common.setVisible(this, m_btnTakePicture, false);
                Common.setEnabled(this, m_btnTakePicture, true);
                Common.setVisible(this, m_llRetryOK, true);
            }
            catch (System.Exception e)
            {
                m_sLastError = "Error (" + System.Reflection.MethodBase.GetCurrentMethod().Name + "): " + e.Message;
                Common.makeAlert(this, "Error", m_sLastError);
            }
        }

    }

	/// <summary>
	/// Cancel listener that puts a view back to its resting position and full opacity over the
	/// given duration when its dialog is cancelled.
	/// </summary>
	internal class SwipeToDismissDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
	{
        View m_oDownView;
        long m_lAnimationTime;

        public SwipeToDismissDialogCancel(View downView, long lAnimationTime)
        {
            m_oDownView = downView;
            m_lAnimationTime = lAnimationTime;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            // SetListener(null) drops any listener left on the view's animator from an earlier
            // animation, so only this reset runs.
            m_oDownView.Animate().TranslationX(0f).Alpha(1f).SetDuration(m_lAnimationTime).SetListener(null);
        }
    }
}
