/*
 * Shows the current server address passed in as the URL extra, lets the user edit it, and returns
 * the edited value to the starting activity under the same extra name. On OK, from either the
 * button or the Done key, a few shorthand keywords are swapped for a fixed service address before
 * the result is set. Cancel and the home button return Canceled with no URL.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Content;

namespace SoldeMex
{
    [Activity(Label = "CheckURLActivity", Theme = "@style/AppTheme", ParentActivity = typeof(MainActivity),
        ScreenOrientation = Android.Content.PM.ScreenOrientation.FullUser,
        ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class CheckURLActivity : Activity
    {
        string m_sURL = "";
        EditText m_txtURL;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ActionBar.SetTitle(Resource.String.app_name);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            
            SetContentView(Resource.Layout.URLView);

            // GetStringExtra returns null when the caller omits the extra, and that null replaces
            // the empty initial value before it reaches Common.setText.
            m_sURL = Intent.GetStringExtra("URL");

            m_txtURL = (EditText)FindViewById(Resource.Id.txtURL);
            m_txtURL.EditorAction += HandleEditorAction;

            Common.setText(this, m_txtURL, m_sURL);
        }

        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;
            if ((e.ActionId == Android.Views.InputMethods.ImeAction.Done))
            {
                btnOK_Click(null);
                e.Handled = true;
            }
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            int id = item.ItemId;

            if (id == Android.Resource.Id.Home)
            {
                btnCancel_Click(null);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        [Java.Interop.Export("btnCancel_Click")]
        public void btnCancel_Click(Android.Views.View view)
        {
            Intent oIntent = new Intent();
            this.SetResult(Result.Canceled, oIntent);
            this.Finish();
        }

        [Java.Interop.Export("btnOK_Click")]
        public void btnOK_Click(Android.Views.View view)
        {
            m_sURL = m_txtURL.Text.ToString();

            // Matching is whole-string and case-insensitive: "demo" or "Demo" is replaced, but "
            // demo" with a leading space is returned exactly as typed, since the text is not
            // trimmed. The three branches cover six keywords, and each branch assigns the same
            // address.
            if (m_sURL.Equals("WALLYDEMO", System.StringComparison.InvariantCultureIgnoreCase) ||
                m_sURL.Equals("URLDEMO", System.StringComparison.InvariantCultureIgnoreCase))
            {
                m_sURL = "http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx";
            }
            else if (m_sURL.Equals("WALLYDWP", System.StringComparison.InvariantCultureIgnoreCase) ||
                    m_sURL.Equals("URLDWP", System.StringComparison.InvariantCultureIgnoreCase))
            {
                m_sURL = "http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx";
            }
            else if (m_sURL.Equals("WALLY", System.StringComparison.InvariantCultureIgnoreCase) ||
                    m_sURL.Equals("DEMO", System.StringComparison.InvariantCultureIgnoreCase))
            {
                m_sURL = "http://rapid-server.example/MUGRemoteServer/MUGRemoteService.asmx";
            }

            // Any text that is not a keyword, including an empty string, is returned unchanged
            // with Result.Ok.
            Intent returnIntent = new Intent();
            returnIntent.PutExtra("URL", m_sURL);
            this.SetResult(Result.Ok, returnIntent);
            this.Finish();
        }
    }
}
