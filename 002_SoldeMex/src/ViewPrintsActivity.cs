/*
 * Shows the fingerprint images of one Transaction, which the calling activity passes in as JSON,
 * together with each finger's label. A finger is shown only when its BMP file name is set and the
 * file exists. Only in that case does tapping its image read the file's bytes and open
 * DisplayImageActivity with the finger label and those bytes. Leaving through the action bar's up
 * button returns a Canceled result.
 */
using System;

using Android.App;
using Android.OS;
using Android.Content;
using Java.IO;
using Android.Graphics;
using Android.Media;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Net;
using Android.Support.V4.App;

using Android.Content.PM;

using Java.Util;
using Java.Net;
using Java.Interop;

using System.IO;
using System.Xml.Serialization;
using System.Text;

using Java.Security.Cert;
using Javax.Net.Ssl;
using Android.Util;
using System.Web.Services;
using Newtonsoft.Json;

namespace SoldeMex
{
    /// <summary>
    /// Listing orientation and screen size changes keeps the activity alive on rotation, so
    /// OnCreate does not run again and the bitmaps are not decoded a second time.
    /// </summary>
    [Activity(Theme = "@style/AppTheme", 
        ScreenOrientation = ScreenOrientation.FullUser, 
        Label = "ViewPrintsActivity", 
        ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class ViewPrintsActivity : Activity
    {
        private string m_sLastError = "";

        private TextView m_txtFinger1;
        private ImageView m_imgFP1;
        private TextView m_txtFinger2;
        private ImageView m_imgFP2;

        /// <summary>
        /// Deserialized once in OnCreate. The click handlers read the file names and labels from it
        /// at the moment of the tap.
        /// </summary>
        private Transaction m_oTransaction;


        /// <summary>
        /// Expects the Transaction as JSON in the "Transaction" extra. If that extra is missing,
        /// JsonConvert.DeserializeObject throws.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActionBar.SetTitle(Resource.String.app_title);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            SetContentView(Resource.Layout.ViewPrints);

            m_oTransaction = JsonConvert.DeserializeObject<Transaction>(Intent.GetStringExtra("Transaction"));

            m_txtFinger1 = FindViewById<TextView>(Resource.Id.txtFinger1);
            m_imgFP1 = FindViewById<ImageView>(Resource.Id.imgFP1);
            m_txtFinger2 = FindViewById<TextView>(Resource.Id.txtFinger2);
            m_imgFP2 = FindViewById<ImageView>(Resource.Id.imgFP2);

            String sImageFile = "";
            Java.IO.File oImageFile;
            Android.Graphics.Bitmap oBitmapFP;
            // A missing or empty file name, or a file that no longer exists, leaves that finger's
            // text and image as the layout defines them and attaches no click handler.
            sImageFile = m_oTransaction.getFinger1FileNameBMP();
            if (String.IsNullOrEmpty(sImageFile) == false)
            {
                oImageFile = new Java.IO.File(sImageFile);
                if (oImageFile.Exists() == true)
                {
                    Common.setText(this, m_txtFinger1, m_oTransaction.getStringForFinger(m_oTransaction.getFinger1()));
                    // Decodes the whole file at full size. DecodeFile returns null if it cannot
                    // decode the file, and that null is passed to Common.setBitmap.
                    oBitmapFP = Android.Graphics.BitmapFactory.DecodeFile(oImageFile.AbsolutePath);
                    Common.setBitmap(this, m_imgFP1, oBitmapFP);
                    // The handler looks up the file name and finger label again when tapped,
                    // instead of capturing the values used above.
                    m_imgFP1.Click += delegate { imgOnClick(m_oTransaction.getFinger1FileNameBMP(), m_oTransaction.getStringForFinger(m_oTransaction.getFinger1())); };
                }
            }

            sImageFile = m_oTransaction.getFinger2FileNameBMP();
            if (String.IsNullOrEmpty(sImageFile) == false)
            {
                oImageFile = new Java.IO.File(sImageFile);
                if (oImageFile.Exists() == true)
                {
                    Common.setText(this, m_txtFinger2, m_oTransaction.getStringForFinger(m_oTransaction.getFinger2()));
                    oBitmapFP = Android.Graphics.BitmapFactory.DecodeFile(oImageFile.AbsolutePath);
                    Common.setBitmap(this, m_imgFP2, oBitmapFP);
                    m_imgFP2.Click += delegate { imgOnClick(m_oTransaction.getFinger2FileNameBMP(), m_oTransaction.getStringForFinger(m_oTransaction.getFinger2())); };
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int i = item.ItemId;
            if (i == Android.Resource.Id.Home)
            {
                // Up navigation goes through the same path as the cancel button, so the caller
                // receives Canceled from this route as well.
                btnCancel_Click(null);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void imgOnClick(String sFileName, String sText)
        {
            try
            {
                int iReadResult = 0;
                byte[] bArrImage = new byte[0];
                // A nonzero result is treated as failure, and the message Common.readFile left in
                // m_sLastError is shown in an alert.
                iReadResult = Common.readFile(sFileName, ref bArrImage, ref m_sLastError);
                if (iReadResult != 0)
                {
                    Common.makeAlert(this, this.Resources.GetString(Resource.String.app_title), m_sLastError);
                    return;
                }

                Intent oNew = null;
                oNew = new Intent(this, typeof(DisplayImageActivity));
                oNew.PutExtra("Name", sText);
                // The whole image is passed to the next activity as a byte array extra, with the
                // finger label under "Name".
                oNew.PutExtra("Image", bArrImage);
                this.StartActivity(oNew);
            }
            catch (System.Exception ex)
            {
                m_sLastError = "Error (imgFP.Click): " + ex.Message;
                Common.makeAlert(this, this.Resources.GetString(Resource.String.app_title), m_sLastError);
            }
        }

        /// <summary>
        /// Export exposes this method to Java under this name, so a layout onClick attribute can
        /// call it. The up button also calls it, passing a null view.
        /// </summary>
        [Export("btnCancel_Click")]
        public void btnCancel_Click(View view)
        {
            var oReturn = new Intent();

            SetResult(Result.Canceled, oReturn);

            Finish();

            return;
        }
    }
}
