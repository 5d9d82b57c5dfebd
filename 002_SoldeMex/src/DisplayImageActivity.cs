using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Content;
using Java.Interop;

namespace SoldeMex
{
    /// <summary>
    /// Expects a "Name" string and an "Image" extra holding encoded image bytes, as sent by
    /// DeviceInfoActivity (a field's barcode), ViewPrintsActivity and DisplayRecordActivity.
    /// </summary>
    [Activity (Label = "DisplayImageActivity", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.FullUser, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation)]			
	class DisplayImageActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.ApplicationName);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.DisplayImage);

            string sTitle = this.Intent.GetStringExtra("Name");
            ActionBar.Subtitle = sTitle;

            byte[] bitmapData = this.Intent.GetByteArrayExtra("Image");
            ImageView imgBarcode = FindViewById<ImageView>(Resource.Id.imgBarcode);
            // A missing "Image" extra gives a null array here, and Length then throws.
            Bitmap bitmap = BitmapFactory.DecodeByteArray(bitmapData, 0, bitmapData.Length);
            imgBarcode.SetImageBitmap(bitmap);
            // FitCenter scales the image to fit the screen while keeping its aspect ratio, so
            // its proportions are not distorted.
            imgBarcode.SetScaleType(ImageView.ScaleType.FitCenter);
            // Tapping the image closes the screen, the same as the Up button.
            imgBarcode.Click += delegate {
                btnCancel_Click(null);
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Respond to the action bar's Up/Home button
                case Android.Resource.Id.Home:
                    {
                        btnCancel_Click(null);
                        return true;
                    }
             }

            return base.OnOptionsItemSelected (item);			
		}

        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            Finish();
        }

    }
}
