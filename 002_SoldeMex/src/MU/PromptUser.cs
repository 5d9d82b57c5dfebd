using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace MU
{
    /// <summary>
    /// The update prompt of the MU (application update) library. It tells the user a new version
    /// is available. There is no installer here to download or run, so Update returns Ok with
    /// "Updated" = false (nothing was installed) and Cancel returns Canceled.
    /// Extras: AppName, MUAppName, InstallerURL (strings), Version, NewVersion (ints), Required (bool).
    /// </summary>
    [Activity(Label = "PromptUser", Theme = "@style/AppTheme")]
    public class PromptUser : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_prompt_user);

            string sText = Intent.GetStringExtra("AppName") + " version " + Intent.GetIntExtra("NewVersion", 0).ToString()
                + " is available (installed: " + Intent.GetIntExtra("Version", 0).ToString() + ").";
            if (Intent.GetBooleanExtra("Required", false))
                sText = sText + " This update is required.";
            FindViewById<TextView>(Resource.Id.txtInstructions).Text = sText;

            FindViewById<Button>(Resource.Id.btnUpdate).Click += delegate
            {
                Intent oResult = new Intent();
                oResult.PutExtra("Updated", false);
                SetResult(Result.Ok, oResult);
                Finish();
            };

            FindViewById<Button>(Resource.Id.btnCancel).Click += delegate
            {
                SetResult(Result.Canceled);
                Finish();
            };
        }
    }
}
