/*
 * Shows the server's hit results for one captured transaction, one hit at a time. OnCreate
 * deserializes the Transaction passed as JSON in the intent, fills the header and association
 * photo, then calls refreshHits. refreshHits cancels any running DisplayHitTask, clears the data
 * area and starts a new task. On a worker thread, the task asks the remote service for the current
 * hit's prompt and value lists and, once per hit, its front image, and stores them in the
 * activity's fields. OnPostExecute then runs setData or setError on the UI thread. setData draws
 * the rows, records any SID and refreshes the menu so the SORWA link appears only when an SID
 * exists.
 */
using System;
using System.Linq;
using System.Text;
using System.Dynamic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Java.Lang;
using Newtonsoft.Json;

using SoldeMex.MUGRemoteServer;


namespace SoldeMex
{
	[Activity(Label = "DisplayRecordActivity", ParentActivity = typeof(MainActivity), Theme = "@style/AppTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
	public class DisplayRecordActivity : Activity
	{
		private AppPreferences m_oAppPreferences;
		/// <summary>
		/// Read from the "No CJIS Data" extra. When true, setData draws no data rows and does not
		/// fall back to "Unknown", and doRetrieve skips pulling the name.
		/// </summary>
		private bool m_bNoCJISData = false;

		/// <summary>
		/// One-based index of the hit on screen. It is sent to the server with the TCN and shown as
		/// "Hit n of total".
		/// </summary>
		private int m_iHitId = 1;
		/// <summary>
		/// Value of the last data row whose prompt is SID. The SORWA menu action appends it to the
		/// preference URL.
		/// </summary>
		private string m_sSID = string.Empty;

		private Transaction m_oTransaction;

		/// <summary>
		/// True once the current hit's image has been fetched. While it is set, doRetrieve skips
		/// the image call and a plain refresh reuses m_oImage; the prev and next handlers clear it.
		/// </summary>
		private bool m_bImageDone = false;
		/// <summary>
		/// Set by setData when an SID row is drawn. Both menu callbacks read it to decide whether
		/// the SORWA item is visible.
		/// </summary>
		private bool m_bSIDFound = false;
		private bool m_bRISC = false;

		/// <summary>
		/// These two flags record whether a photo click handler is attached, so it is removed
		/// before it can be added again. Otherwise repeated loads would stack handlers and one tap
		/// would open the image several times.
		/// </summary>
		private bool m_bAssociationImageClickHandlerDone = false;
		private bool m_bHitImageClickHandlerDone = false;

		private ImageView m_imgAssociationPhoto;
		private ImageView m_imgHitPhoto;
		private TextView m_txtHitCount;
		private TextView m_txtName;
		private TextView m_txtAssociationNameGiven;
		private TextView m_txtAssociationDescription;
		private TextView m_txtDatePrinted;
		private ProgressBar m_pbProgressBar;
		private ImageView m_imgPrev;
		private ImageView m_imgNext;
		private ScrollView m_svScrollView;
		private LinearLayout m_llDataControl;

		/// <summary>
		/// Holds the latest error text. readFile, the service calls and the task all write it;
		/// alerts and setError display it.
		/// </summary>
		private string m_sLastError = "";

		/// <summary>
		/// m_sDataPrompts and m_sDataVals are parallel arrays split from the server strings.
		/// m_iNumDataItems is the count the server returned, and it bounds both loops, so each
		/// array needs at least that many entries.
		/// </summary>
		private string[] m_sDataPrompts;
		private string[] m_sDataVals;
		private string m_sName = "";
		/// <summary>
		/// Raw image bytes of the current hit, as returned by RetrieveHitFrontImage.
		/// </summary>
		private byte[] m_oImage;
		private int m_iNumDataItems = 0;

		private MUGRemoteService m_oMUGRemoteServer;


		/// <summary>
		/// Delimiter sent to the server and used to split its joined strings, e.g. "Name/!~/SID"
		/// splits into ["Name","SID"]. StringSplitOptions.None keeps empty entries, so prompts and
		/// values stay aligned by index.
		/// </summary>
		private string m_sSPLITTER = "/!~/";

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			/* Set the views */
			this.ActionBar.SetTitle( Resource.String.BackTitle );
			this.ActionBar.SetDisplayHomeAsUpEnabled( true );
			this.SetContentView( Resource.Layout.DisplayRecordLayout );

			this.m_oAppPreferences = new AppPreferences( this );

			this.m_oMUGRemoteServer = new MUGRemoteService();
			// The service endpoint comes from preferences each time the activity is created.
			this.m_oMUGRemoteServer.Url = this.m_oAppPreferences.getURL();
			this.m_oMUGRemoteServer.Timeout = -1;

			this.m_bNoCJISData = Intent.GetBooleanExtra( "No CJIS Data", false );

			// The transaction arrives as JSON under "Transaction". It supplies the header texts,
			// the hit count for the buttons and the TCN the background task sends.
			this.m_oTransaction = JsonConvert.DeserializeObject <Transaction>( Intent.GetStringExtra( "Transaction" ) );

			this.m_bImageDone = false;

			/* Hook up controls */
			this.m_imgAssociationPhoto = FindViewById <ImageView>( Resource.Id.AssociationPhotoView );
			this.m_imgHitPhoto = FindViewById <ImageView>( Resource.Id.HitPhotoView );
			this.m_txtHitCount = FindViewById <TextView>( Resource.Id.HitCountView );
			this.m_txtName = FindViewById <TextView>( Resource.Id.NameTextView );
			this.m_txtAssociationNameGiven = FindViewById <TextView>( Resource.Id.AssociationNameGivenView );
			this.m_txtAssociationDescription = FindViewById <TextView>( Resource.Id.AssociationDescriptionView );
			this.m_txtDatePrinted = FindViewById<TextView>( Resource.Id.DatePrintedView );
			this.m_pbProgressBar = FindViewById <ProgressBar>( Resource.Id.progressBar );
			this.m_imgPrev = FindViewById <ImageView>( Resource.Id.prevbttn );
			this.m_imgNext = FindViewById <ImageView>( Resource.Id.nextbttn );
			this.m_svScrollView = FindViewById <ScrollView>( Resource.Id.DataScrollView );
			this.m_llDataControl = FindViewById <LinearLayout>( Resource.Id.DataLinearLayout );

			/* Set display name */
			Common.setText( this, this.m_txtName, "" );
			// An unsent transaction shows "Waiting for Send" even if its error flag is set,
			// because the sent check comes first.
			if( this.m_oTransaction.getSent() == false )
			{
				Common.setText( this, this.m_txtName, "Waiting for Send" );
			}
			else if( this.m_oTransaction.getError() == true )
			{
				Common.setText( this, this.m_txtName, "Error" );
			}

			Common.setText( this, this.m_txtAssociationNameGiven, "Name Given:  " + this.m_oTransaction.getMoniker() );
			Common.setText( this, this.m_txtAssociationDescription, "Description: " + this.m_oTransaction.getDescription() );
			// Format "M/d HH:mm" gives, for example, "3/5 14:07" for March 5 at 14:07.
			Common.setText( this, this.m_txtDatePrinted, "Printed on: " + this.m_oTransaction.getDTCaptured().ToString( "M/d HH:mm" ) );

			if( this.m_bAssociationImageClickHandlerDone == true )
			{
				this.m_imgAssociationPhoto.Click -= imgAssociationPhotoClick;
				this.m_bAssociationImageClickHandlerDone = false;
			}

			// The association photo is loaded only when a file name is set and that file exists.
			// Otherwise the layout's image stays and tapping it does nothing.
			if( string.IsNullOrEmpty( this.m_oTransaction.getAssociationFrontViewFileName() ) == false )
			{
				Java.IO.File imgFile = new Java.IO.File( this.m_oTransaction.getAssociationFrontViewFileName() );

				if( imgFile.Exists() )
				{
					Android.Graphics.Bitmap imgBitmap = BitmapFactory.DecodeFile( imgFile.AbsolutePath );
					Common.setBitmap( this, this.m_imgAssociationPhoto, imgBitmap );
					this.m_imgAssociationPhoto.SetScaleType( ImageView.ScaleType.FitCenter );
					this.m_imgAssociationPhoto.Click += imgAssociationPhotoClick;
					this.m_bAssociationImageClickHandlerDone = true;
				}
			}

			// Starts the first background fetch for hit 1.
			refreshHits();
		}

		private void imgAssociationPhotoClick( object sender, System.EventArgs e )
		{
			// Reads the file again on each tap rather than reusing the decoded bitmap. The current
			// hit's name is passed as the caption.
			imgOnClick( this.m_oTransaction.getAssociationFrontViewFileName(), m_sName );
		}

		private void imgHitPhotoClick( object sender, System.EventArgs e )
		{
			// Passes the bytes already fetched for the current hit, so no server call is needed.
			imgOnClick( this.m_oImage, this.m_sName );
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate( Resource.Menu.DisplayRecordMenu, menu ); 

			// The SORWA item is visible only when the RFP preference passes IsSORFP and setData
			// has found an SID.
			menu.FindItem( Resource.Id.action_sorwa ).SetVisible( ( Common.IsSORFP( this.m_oAppPreferences.getRFP() ) && this.m_bSIDFound ) );

			return true;
		}

		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			base.OnPrepareOptionsMenu(menu);
			
			// Re-evaluated here because setData calls InvalidateOptionsMenu after a hit loads,
			// which can change m_bSIDFound.
			menu.FindItem( Resource.Id.action_sorwa ).SetVisible( ( Common.IsSORFP( this.m_oAppPreferences.getRFP() ) && this.m_bSIDFound ) );
			
			return true;
		}

		public override bool OnOptionsItemSelected( IMenuItem item )
		{
			string sURL = string.Empty;

			switch( item.ItemId )
			{
				case Android.Resource.Id.Home:
					// The up arrow finishes this activity, returning to whatever started it.
					btnCancel_Click( null );
					return true;
				case Resource.Id.action_sorwa:

					// An SID row may exist with an empty value; the link is refused rather than
					// opening the bare prefix.
					if( string.IsNullOrEmpty( m_sSID ) )
					{
						Common.makeAlert( this, Resources.GetString( Resource.String.BackTitle ), "Empty SID in response.. cannot link to SORWA without SID.");

						return true;
					}

					// The URL is the preference prefix followed by the raw SID, e.g. prefix "P"
					// and SID "123" give "P123". The system then picks an app for the ACTION_VIEW
					// intent.
					sURL = this.m_oAppPreferences.getSexOffenderURL() + m_sSID;
					var uri = Android.Net.Uri.Parse( sURL );
					var intent = new Intent(Intent.ActionView, uri);
					StartActivity( intent );
					return true;
				case Resource.Id.action_view_prints:

					Intent intentViewPrints = new Intent( this, typeof( ViewPrintsActivity ) );
					// The whole transaction is re-serialized so the prints screen gets the same
					// JSON form this activity received.
					intentViewPrints.PutExtra( "Transaction", JsonConvert.SerializeObject( this.m_oTransaction ) );
					StartActivity( intentViewPrints );

					return true;
				case Resource.Id.action_trantimes:
					string sMsg = "Captured: " + this.m_oTransaction.getDTCaptured().ToString( "M/d HH:mm" );

					// A DateTime of zero ticks marks an unset send time, so the Sent line appears
					// only once sending has started.
					if( this.m_oTransaction.getDTSendStart() != new DateTime( 0 ) )
						sMsg = sMsg + "\r\nSent: " + this.m_oTransaction.getDTSendStart().ToString( "M/d HH:mm" );

					// The duration line is added only when the response is complete and its time
					// is set.
					if( this.m_oTransaction.getResponseComplete()  )
					{
						if( this.m_oTransaction.getDTResponseComplete() != new DateTime( 0 ) )
						{
							sMsg = sMsg + "\r\nResponse: " + this.m_oTransaction.getDTResponseComplete().ToString( "M/d HH:mm" );

							// TotalHours keeps whole days, so 1 day 2 h 5 min shows "26 hours 5
							// minute(s)". The % 60 is a no-op on Minutes and Seconds, which are
							// already below 60.
							var ts = this.m_oTransaction.getDTResponseComplete().Subtract( this.m_oTransaction.getDTSendStart() );

							// Worked example: sent at 10:00:00 and answered at 10:01:30 gives 0 h,
							// 1 min, 30 s, shown as "1 minute 30 second(s) end-to-end"; 45 s alone
							// shows "45 seconds end-to-end".
							long lSecs = ts.Seconds % 60;
							long lMins = ts.Minutes % 60;
							long lHrs = (long)ts.TotalHours;
							string sLine = "";

							// Only the largest nonzero unit and the next one are shown; when hours
							// are present the seconds are dropped.
							if( lHrs > 0 )
							{
								if( lHrs == 1 )
								{
									sLine = lHrs.ToString() + " hour " + lMins.ToString() + " minute(s) end-to-end";
								}
								else
								{
									sLine = lHrs.ToString() + " hours " + lMins.ToString() + " minute(s) end-to-end";
								}
							}
							else if( lMins > 0 )
							{
								if( lMins == 1 )
								{
									sLine = lMins.ToString() + " minute " + lSecs.ToString() + " second(s) end-to-end";
								}
								else
								{
									sLine = lMins.ToString() + " minutes " + lSecs.ToString() + " second(s) end-to-end";
								}
							}
							else
							{
								sLine = lSecs.ToString() + " seconds end-to-end";
							}

							sMsg = sMsg + "\r\n  * " + sLine;
						}
					}

					Common.makeAlert( this, Resources.GetString( Resource.String.BackTitle ), sMsg  );

					return true;
				case Resource.Id.action_refresh:
					refreshHits();
					return true;
				default:
					return base.OnOptionsItemSelected( item );
			}
		}

		/// <summary>
		/// Hands the bytes and caption to DisplayImageActivity. Any exception while building or
		/// starting the intent is shown as an alert instead of escaping the click handler.
		/// </summary>
		private void imgOnClick( byte[] oData, string sText )
		{
			try
			{
				var intent = new Intent( this, typeof( DisplayImageActivity ) );
				intent.PutExtra( "Name", sText );
				intent.PutExtra( "Image", oData );
				StartActivity( intent );
			}
			catch( System.Exception e )
			{
				m_sLastError = "Error (img.Click): " + e.Message;
				Common.makeAlert( this, Resources.GetString( Resource.String.BackTitle ), m_sLastError );
			}
		}

		/// <summary>
		/// readFile fills oData and returns nonzero on failure, leaving its message in
		/// m_sLastError. Only a zero status reaches the byte overload.
		/// </summary>
		private void imgOnClick( string sFileName, string sText )
		{
			try
			{
				int iStatus = 0;
				byte[] oData = new byte[0];
				iStatus = Common.readFile( sFileName, ref oData, ref m_sLastError );
				if( iStatus != 0 )
				{
					Common.makeAlert( this, Resources.GetString( Resource.String.BackTitle ), m_sLastError );
					return;
				}

				imgOnClick( oData, sText );
			}
			catch( System.Exception e )
			{
				this.m_sLastError = "Error (img.Click): " + e.Message;
				Common.makeAlert( this, Resources.GetString( Resource.String.BackTitle ), m_sLastError );
			}
		}

		/// <summary>
		/// The Export attribute exposes this method to android:onClick in the layout; the Home menu
		/// item calls it too, passing null.
		/// </summary>
		[Java.Interop.Export( "btnCancel_Click" )] /* XML attribute android:onClick */
		public void btnCancel_Click( View view )
		{
			Finish();		
		}

		private DisplayHitTask m_oDisplayHitTask = null;
		/// <summary>
		/// The only entry point for loading a hit. It is called from OnCreate, the refresh menu
		/// item and the prev and next buttons.
		/// </summary>
		private void refreshHits()
		{
			//Note:  We need to be prepared for refresh to be clicked rapidly even while this is running...

			if( this.m_oDisplayHitTask != null )
			{
				// Cancel(true) makes AsyncTask skip OnPostExecute for the old task, so its results
				// are never drawn. The IsCancelled checks in doRetrieve also stop it from writing
				// the shared fields.
				this.m_oDisplayHitTask.Cancel( true );
				this.m_oDisplayHitTask = null;
			}

			Common.setText( this, this.m_txtName, "" );
			Common.setVisible( this, this.m_txtHitCount, false );
			Common.setVisible( this, this.m_pbProgressBar, true );

			// Runs with the current m_iHitId, so the arrows and the "Hit n of total" text update
			// before the data arrives.
			setButtons();

			if( this.m_llDataControl.ChildCount > 0 )
			{
				// Old rows must go before setData runs, since setData only appends.
				this.m_llDataControl.RemoveAllViews();
			}

			//*** do a new run ***//
			this.m_oDisplayHitTask = new DisplayHitTask( this );
			// Each AsyncTask instance can execute only once, so a new one is created for every
			// refresh.
			this.m_oDisplayHitTask.Execute();
		}

		/// <summary>
		/// With hits, both arrows are shown and enabled only inside 1..total. For example, total 3
		/// and hit 3 disables next, enables prev and shows "Hit 3 of 3". With no hits, the name and
		/// count show the waiting text until the response completes, then the no-hit text.
		/// </summary>
		private void setButtons()
		{
			//*** Set buttons ***//
			if( this.m_oTransaction.getTotalHitCount() > 0 )
			{
				Common.setVisible( this, this.m_imgNext, true );
				Common.setEnabled( this, this.m_imgNext, ( m_iHitId < this.m_oTransaction.getTotalHitCount() ) );
				Common.setVisible( this, this.m_imgPrev, true );
				Common.setEnabled( this, this.m_imgPrev, ( m_iHitId > 1  ) );
				Common.setText( this, this.m_txtHitCount, "Hit " + this.m_iHitId + " of " +  this.m_oTransaction.getTotalHitCount()  );
			}
			else
			{
				if( this.m_oTransaction.getResponseComplete() == false )
				{
					Common.setText( this, this.m_txtName, this.m_oTransaction.getStringForStatus( Transaction.TransactionStatus.WaitingForResponse ) );
					Common.setVisible( this, this.m_imgNext, false );
					Common.setVisible( this, this.m_imgPrev, false );
					Common.setText( this, this.m_txtHitCount, this.m_oTransaction.getStringForStatus( Transaction.TransactionStatus.WaitingForResponse ) );
				}
				else if( ( this.m_oTransaction.getTotalHitCount() == 0 ) )
				{
					Common.setText( this, this.m_txtName, this.m_oTransaction.getStringForStatus( Transaction.TransactionStatus.NoHit ) );
					Common.setVisible( this, this.m_imgNext, false );
					Common.setVisible( this, this.m_imgPrev, false );
					Common.setText( this, this.m_txtHitCount, this.m_oTransaction.getStringForStatus( Transaction.TransactionStatus.NoHit ) );
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread after a successful fetch. The SID and RISC flags are reset first
		/// so values from the previous hit do not carry over.
		/// </summary>
		private void setData()
		{
			/**

			LOGISTICS

				For each data item returned

					Determine if this item should be yellow or white background

					We will always draw two text views, one for the title and one for the data

					If image bytes are returned, decode the image bytes and display the image

					If no image bytes are returned, display the default image

			**/

			string sNewLine = System.Environment.NewLine;

			//*** Start at true so that the first data item is white, the next lemon lime ***//
			bool bWhite = true;

			string sDisplayName = m_sName;
			string sPrompt = "";
			string sData = "";

			bool bImageFound = false;
			this.m_bRISC = false;
			this.m_bSIDFound = false;

			// An empty name becomes "Unknown" only when CJIS data may be shown; otherwise the name
			// line stays blank.
			if( ( string.IsNullOrEmpty( sDisplayName ) == true ) && ( this.m_bNoCJISData == false ) )
				sDisplayName = "Unknown";

			setButtons();

			Common.setText( this, this.m_txtName, sDisplayName );

			// The hit photo handler is detached before the image check, so a hit without an image
			// is not left clickable with the previous hit's handler.
			if( this.m_bHitImageClickHandlerDone == true )
			{
				this.m_imgHitPhoto.Click -= imgHitPhotoClick;
				this.m_bHitImageClickHandlerDone = false;
			}

			if( m_oImage != null )
			{
				// Only arrays longer than 2 bytes are decoded. A null or shorter value gets the
				// default icon and no click handler.
				if( this.m_oImage.Length > 2 )
				{
					bImageFound = true;
					Android.Graphics.Bitmap imgBitmap = BitmapFactory.DecodeByteArray( m_oImage , 0, m_oImage.Length );
					Common.setBitmap( this, this.m_imgHitPhoto, imgBitmap );
					this.m_imgHitPhoto.SetScaleType( ImageView.ScaleType.FitCenter );
					this.m_imgHitPhoto.Click += imgHitPhotoClick;
					this.m_bHitImageClickHandlerDone = true;
				}
			}

			if( bImageFound == false )
			{
				this.m_imgHitPhoto.SetImageDrawable( this.Resources.GetDrawable( Resource.Drawable.FingerPrintPhotoIcon ) );
			}

			if( this.m_bNoCJISData == false )
			{
				for( int x = 0; x < m_iNumDataItems; x++ )
				{
					// Colons are stripped from prompts for display and matching, e.g. "Name:"
					// becomes "Name".
					sPrompt = m_sDataPrompts[ x ].Replace( ":", "" );
					sData = m_sDataVals[ x ];

					// Multi-line values become one tappable row showing the prompt and ">" on a
					// blue background. Tapping it opens TextBlobActivity with the full text. These
					// rows do not flip the stripe colour and are not checked for SID or RISC.
					if( sData.Contains( sNewLine ) )
					{
						Common.logMsg( "containts NEW_LINE)" );
						Common.logMsg( sPrompt );

						LinearLayout llTextBlobLayout = new LinearLayout( this );
						llTextBlobLayout.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent );
						llTextBlobLayout.Orientation = Android.Widget.Orientation.Horizontal;
						// The title and text are stored as tags, and the delegate reads them back
						// from the sender. Each row's click therefore opens its own values, not
						// those from the last loop pass.
						llTextBlobLayout.SetTag( Resource.String.TitleTag, sPrompt );
						llTextBlobLayout.SetTag( Resource.String.DataTag, sData );
						llTextBlobLayout.Clickable = true;

						TextView tvTextBlobPromptView = new TextView( this );
						Common.setText( this, tvTextBlobPromptView, sPrompt );
						tvTextBlobPromptView.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent );
						tvTextBlobPromptView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.FLRIDPrimarySoftBlue ) );
						tvTextBlobPromptView.SetPadding( 20, 0, 20, 5 );
						tvTextBlobPromptView.TextSize = 20;

						TextView tvTextBlobSeeMoreView = new TextView( this );
						Common.setText( this, tvTextBlobSeeMoreView, ">");
						tvTextBlobSeeMoreView.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent );
						tvTextBlobSeeMoreView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.FLRIDPrimarySoftBlue ) );
						tvTextBlobSeeMoreView.SetPadding( 20, 0, 20, 5 );
						tvTextBlobSeeMoreView.TextSize = 20;
						tvTextBlobSeeMoreView.Gravity = GravityFlags.Right;

						llTextBlobLayout.Click += delegate( object sender, System.EventArgs e )
						{
							LinearLayout llTextBlob = sender as LinearLayout;
					
							Intent intent = new Intent( this, typeof( TextBlobActivity ) );
							intent.PutExtra( "Title", (string)llTextBlob.GetTag( Resource.String.TitleTag ) );
							intent.PutExtra( "TextBlob", (string)llTextBlob.GetTag( Resource.String.DataTag ) );
							StartActivity( intent );
						};

						llTextBlobLayout.AddView( tvTextBlobPromptView );
						llTextBlobLayout.AddView( tvTextBlobSeeMoreView );

						this.m_llDataControl.AddView( llTextBlobLayout  );

						drawLineSeparator( this.m_llDataControl );

					}
					else
					{
						// A single-line item draws two views, a prompt row and an indented value
						// row, both with the same stripe colour.
						TextView tvPromptView = new TextView( this );
						Common.setText( this, tvPromptView, sPrompt );
						tvPromptView.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent );

						if( bWhite == true )
						{
							tvPromptView.SetBackgroundColor( Android.Graphics.Color.White );
						}
						else
						{
							tvPromptView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.LemonLime ) );
						}
						tvPromptView.SetPadding( 20, 0, 20, 0 );
						tvPromptView.TextSize = 20;

						this.m_llDataControl.AddView( tvPromptView );

						TextView tvDataView = new TextView( this );
						Common.setText( this, tvDataView , sData);
						tvDataView.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent );

						if( bWhite == true )
						{
							tvDataView.SetBackgroundColor( Android.Graphics.Color.White );
						}
						else
						{
							tvDataView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.LemonLime ) );
						}
						tvDataView.SetPadding( 70, 0, 20, 5 ); //*** padding differs from our standard ***//
						tvDataView.TextSize = 16;

						tvDataView.Clickable = true;

						this.m_llDataControl.AddView( tvDataView );

						// If several rows are named SID, the last one's value is kept for the
						// SORWA link.
						if( sPrompt.Equals( "SID", StringComparison.InvariantCultureIgnoreCase ) ||
						    sPrompt.Equals( "SID:", StringComparison.InvariantCultureIgnoreCase )
						)
						{
							this.m_bSIDFound = true;
							this.m_sSID = sData;
						}

						// A RISC result row gets a colour by value, matched without regard to
						// case. TIMEOUT shares the ambiguous colour, and any other value keeps its
						// stripe colour.
						if( sPrompt.Equals( "RISCResult", StringComparison.InvariantCultureIgnoreCase ) ||
						    sPrompt.Equals( "RISCResult:", StringComparison.InvariantCultureIgnoreCase ) ||
						    sPrompt.Equals( "RISC Result", StringComparison.InvariantCultureIgnoreCase ) ||
						    sPrompt.Equals( "RISC Result:", StringComparison.InvariantCultureIgnoreCase )
						)
						{
							this.m_bRISC = true;

							if( sData.Equals( "IDENTIFIED", StringComparison.InvariantCultureIgnoreCase ) )
								tvDataView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.RISCIdentified ) );

							if( sData.Equals( "NOT IDENTIFIED", StringComparison.InvariantCultureIgnoreCase ) )
								tvDataView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.RISCNotIdentified ) );

							if( sData.Equals( "AMBIGUOUS", StringComparison.InvariantCultureIgnoreCase ) )
								tvDataView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.RISCAmbiguous ) );

							if( sData.Equals( "TIMEOUT", StringComparison.InvariantCultureIgnoreCase ) )
								tvDataView.SetBackgroundColor( this.Resources.GetColor( Resource.Color.RISCAmbiguous ) );
						}

						// Flipping after each single-line item gives alternating stripes, e.g.
						// items 1 and 3 white, item 2 lemon lime.
						bWhite = !bWhite;
					}
				}
			}


			//*** Invalidate options menu
			InvalidateOptionsMenu();
		}

		/// <summary>
		/// Adds a full-width rule 4 pixels high under a multi-line row.
		/// </summary>
		private void drawLineSeparator( LinearLayout llLayout )
		{
			View v = new View( this );
			v.LayoutParameters = new ViewGroup.LayoutParams( ViewGroup.LayoutParams.MatchParent, 4 );
			v.SetBackgroundColor( this.Resources.GetColor( Resource.Color.LemonLimeMedium ) );

			llLayout.AddView( v );
		}

		/// <summary>
		/// Shows the error text as a plain row in the data area, which refreshHits has already
		/// cleared.
		/// </summary>
		private void setError()
		{
			Common.setText( this, this.m_txtName, "Error" );

			TextView tvDataView = new TextView( this );
			Common.setText( this, tvDataView, m_sLastError );

			this.m_llDataControl.AddView( tvDataView );
		}

		[Java.Interop.Export( "btnNext_Click" )]
		public void btnNext_Click( View view )
		{
			// The range is kept by setButtons, which enables next only while another hit exists.
			// Clearing m_bImageDone makes doRetrieve fetch the new hit's image.
			m_iHitId = m_iHitId + 1;
			m_bImageDone = false;
			refreshHits();
		}

		[Java.Interop.Export( "btnPrev_Click" )]
		public void btnPrev_Click( View view )
		{
			// Mirrors btnNext_Click; prev is enabled only while m_iHitId is above 1.
			m_iHitId = m_iHitId - 1;
			m_bImageDone = false;
			refreshHits();
		}

		[Java.Interop.Export( "txtName_Click" )]
		public void txtName_Click( View view )
		{
			// Tapping the name scrolls the data area back to the top.
			this.m_svScrollView.ScrollTo( 0, 0 );
		}

		/// <summary>
		/// RunInBackground runs on a worker thread and writes the activity's fields directly.
		/// OnPostExecute and OnCancelled run on the UI thread.
		/// </summary>
		public class DisplayHitTask : AsyncTask<string, int, int>
		{
			private DisplayRecordActivity m_oActivity;

			public DisplayHitTask( DisplayRecordActivity oActivity ) :
				base()
			{
				m_oActivity = oActivity;
			}

			protected override int RunInBackground( params string[] @params )
			{
				int iStatus = 0;
				// An empty TCN skips every server call and reports success, so setData draws
				// whatever the fields already hold. Any nonzero status from doRetrieve is reported
				// as 1.
				if( string.IsNullOrEmpty( m_oActivity.m_oTransaction.getTCN() ) == false )
				{
					iStatus = doRetrieve();
					if( iStatus != 0 )	
						return 1; // error
				}
				return 0; //OK
			}

			/// <summary>
			/// Zero hits sets the name to the no-hit text without calling the server. Otherwise it
			/// fetches the data lists, picks the name, and fetches the image only if this hit's
			/// image is not already loaded.
			/// </summary>
			private int doRetrieve()
			{

				string sPrompt = "";
				string sVal = "";

				string sDataPromptsJoined = "";
				string sDataValsJoined = "";

				object[] oArgs = null;

				int iStatus = 0;

				try
				{
					//*** Check for no Hits here ***//
					if( m_oActivity.m_oTransaction.getTotalHitCount() == 0 )
					{
						Common.logMsg( "doRetrieve: NoHit" );
						m_oActivity.m_sName = m_oActivity.m_oTransaction.getStringForStatus( Transaction.TransactionStatus.NoHit );
					}
					else
					{
						//*** Get Data

						oArgs = new object[6];
						oArgs[ 0 ] = m_oActivity.m_oTransaction.getTCN();
						oArgs[ 1 ] = m_oActivity.m_iHitId;
						// Slots 2 to 4 are outputs. The call returns them by ref as the joined
						// prompts, the joined values and the item count.
						oArgs[ 2 ] = sDataPromptsJoined;
						oArgs[ 3 ] = sDataValsJoined;
						oArgs[ 4 ] = m_oActivity.m_iNumDataItems;
						oArgs[ 5 ] = m_oActivity.m_sSPLITTER;

						Common.logMsg( "doRetrieve: TCN = " + m_oActivity.m_oTransaction.getTCN() );
						Common.logMsg( "doRetrieve: HitId = " + m_oActivity.m_iHitId );

						// A nonzero status returns early with the message prefixed, and
						// OnPostExecute then shows it through setError.
						iStatus = m_oActivity.m_oMUGRemoteServer.HandleRequest(  Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "RetrieveHitResults", ref oArgs, ref m_oActivity.m_sLastError );
						if( iStatus != 0 )
						{
							Common.logMsg( "doRetrieve: err" );
							Common.logMsg( m_oActivity.m_sLastError );							
							m_oActivity.m_sLastError = "Retrieve hit results error: " + m_oActivity.m_sLastError;
							return iStatus;
						}

						// A task cancelled by a refresh leaves the fields to the task that
						// replaced it.
						if( IsCancelled )
							return 1;

						sDataPromptsJoined = (string)oArgs[ 2 ];
						m_oActivity.m_sDataPrompts = sDataPromptsJoined.Split( new string[] { m_oActivity.m_sSPLITTER }, StringSplitOptions.None );

						sDataValsJoined = (string)oArgs[ 3 ];
						m_oActivity.m_sDataVals = sDataValsJoined.Split( new string[] { m_oActivity.m_sSPLITTER }, StringSplitOptions.None );

						// The count comes from the server, not from the split arrays, and the
						// loops in this method and in setData trust it.
						m_oActivity.m_iNumDataItems = (int)oArgs[ 4 ];

						//*** Pull Name
						if( !m_oActivity.m_bNoCJISData )
						{
							// When several fields are named "Name", the last one wins; with none,
							// the name is empty and shows as "Unknown".
							m_oActivity.m_sName = "";
							for( int x = 0; x < m_oActivity.m_iNumDataItems; x++ )
							{
								sPrompt = m_oActivity.m_sDataPrompts[ x ];
								sVal = m_oActivity.m_sDataVals[ x ];

								if( sPrompt.Equals( "Name", StringComparison.InvariantCultureIgnoreCase ) ||
								    sPrompt.Equals( "Name:", StringComparison.InvariantCultureIgnoreCase )
								)
								{
									m_oActivity.m_sName = sVal;
								}
							}
						}

						//*** Get Image
						if( m_oActivity.m_bImageDone == false )
						{
							// The image is nulled before the request, so a failed fetch leaves no
							// stale picture from the previous hit.
							m_oActivity.m_oImage = null;

							oArgs = new object[3];
							oArgs[ 0 ] = m_oActivity.m_oTransaction.getTCN();
							oArgs[ 1 ] = m_oActivity.m_iHitId;
							oArgs[ 2 ] = m_oActivity.m_oImage;

							Common.logMsg( "doRetrieveImage: TCN = " + m_oActivity.m_oTransaction.getTCN() );
							Common.logMsg( "doRetrieveImage: HitId = " + m_oActivity.m_iHitId );

							iStatus = m_oActivity.m_oMUGRemoteServer.HandleRequest(  Constants.m_iMUGRemoteServerClientVersion, "MUGRemoteServerHandlerSoldeMex.clsMUGRemoteServerHandlerSoldeMex", "RetrieveHitFrontImage", ref oArgs, ref m_oActivity.m_sLastError );
							if( iStatus != 0 )
							{
								Common.logMsg( "doRetrieveImage: err" );
								Common.logMsg( m_oActivity.m_sLastError );								
								m_oActivity.m_sLastError = "Retrieve hit image error: " + m_oActivity.m_sLastError;
								return iStatus;
							}

							if( IsCancelled )
								return 1;

							// Setting m_bImageDone only after the bytes are stored means a refresh
							// of the same hit reuses them. A failed fetch leaves it false, so the
							// next refresh tries again.
							m_oActivity.m_oImage = (byte[])oArgs[ 2 ];
							m_oActivity.m_bImageDone = true;
						}
					}
				}
				catch( System.Exception e )
				{
					// Any exception, including a bad cast or an index past the split arrays,
					// becomes status 1 with its message kept for setError.
					m_oActivity.m_sLastError = "Error (doRetrieve): " + e.Message ;
					Common.logMsg( "doRetrieve: err" );
					Common.logMsg( m_oActivity.m_sLastError );					

					return 1;
				}

				return 0; //OK
			}

			protected override void OnPostExecute( int result )
			{
				// Only an uncancelled task gets here, so clearing the reference cannot drop a
				// newer task. Progress is then hidden and the hit count shown.
				this.m_oActivity.m_oDisplayHitTask = null;

				Common.setVisible( this.m_oActivity, this.m_oActivity.m_pbProgressBar, false );
				Common.setVisible( this.m_oActivity, this.m_oActivity.m_txtHitCount, true );

				if( result == 0 )
				{
					this.m_oActivity.setData();
				}
				else
				{
					this.m_oActivity.setError();
				}
			}

			protected override void OnCancelled()
			{
				// A refresh may already have started the next task; that reference stays.
				if( this.m_oActivity.m_oDisplayHitTask == this )
					this.m_oActivity.m_oDisplayHitTask = null;
			}
		}

	}
}
