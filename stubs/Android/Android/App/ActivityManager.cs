// Part of the Android stand-in (stands in for Android's activity manager): the stack of activities,
// starting them from intents, finishing them and handing results back; plus the two outside apps the
// app starts by action: the camera (MediaStore.ActionImageCapture) and the browser (Intent.ActionView).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    static class ActivityManager
    {
        /// <summary>The activities, bottom first; the last one is on screen.</summary>
        internal static readonly List<Activity> Stack = new List<Activity>();

        internal static Activity Top
        {
            get { return Stack.Count > 0 ? Stack[Stack.Count - 1] : null; }
        }

        /// <summary>Starts the activity an intent names (later, on the UI thread), or the camera/browser for an action.</summary>
        internal static void Start(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Component == null)
            {
                StartAction(caller, intent, requestCode);
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(intent.Component) || Attribute.GetCustomAttribute(intent.Component, typeof(ActivityAttribute)) == null)
                throw new ActivityNotFoundException("Unable to find explicit activity class {" + intent.Component.FullName + "}; have you declared this activity in your AndroidManifest.xml?");
            UiThread.Post(() => Create(caller, intent, requestCode));
        }

        static void Create(Activity caller, Intent intent, int requestCode)
        {
            Activity oActivity = (Activity)Activator.CreateInstance(intent.Component, true);
            oActivity.Intent = intent;
            oActivity.Caller = caller;
            oActivity.RequestCode = requestCode;
            Stack.Add(oActivity);
            oActivity.PerformCreate();
            if (oActivity.IsFinishing)
                return;
            oActivity.Attached = true;
            oActivity.CreateOptionsMenu();
        }

        /// <summary>Removes a finished activity, gives its result to the caller, then destroys it.</summary>
        internal static void Destroy(Activity activity, Result resultCode, Intent data)
        {
            if (!Stack.Remove(activity))
                return;
            Dialog.DismissAll(activity);
            Activity oCaller = activity.Caller;
            try
            {
                if (activity.RequestCode >= 0 && oCaller != null && Stack.Contains(oCaller) && !oCaller.IsFinishing)
                    oCaller.PerformActivityResult(activity.RequestCode, resultCode, data);
            }
            finally
            {
                activity.Attached = false;
                activity.PerformDestroy();
            }
        }

        /// <summary>Destroys every activity, top first, with no results (the app is closed).</summary>
        internal static void DestroyAll()
        {
            while (Stack.Count > 0)
            {
                Activity oActivity = Top;
                Stack.Remove(oActivity);
                Dialog.DismissAll(oActivity);
                oActivity.Attached = false;
                UiThread.Run(oActivity.PerformDestroy);
            }
            Dialog.DismissAll(null);
        }

        static void StartAction(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture)
            {
                UiThread.Post(() =>
                {
                    string sFile = FileOfUri(intent.GetExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri);
                    TakePhoto(sFile);
                    StandIn.Record("camera: photo " + sFile);
                    if (requestCode >= 0 && Stack.Contains(caller) && !caller.IsFinishing)
                        caller.PerformActivityResult(requestCode, Result.Ok, null);
                });
                return;
            }
            if (intent.Action == Intent.ActionView && intent.Data != null)
            {
                StandIn.Record("browser: " + intent.Data);
                return;
            }
            throw new ActivityNotFoundException("No Activity found to handle Intent { act=" + intent.Action + " }");
        }

        /// <summary>The camera app: a 640x480 JPEG of a plain scene.</summary>
        static void TakePhoto(string file)
        {
            using (Bitmap oBitmap = new Bitmap(640, 480))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(oBitmap))
                {
                    g.Clear(System.Drawing.Color.SteelBlue);
                    g.FillEllipse(Brushes.Bisque, 220, 100, 200, 260);
                }
                oBitmap.Save(file, ImageFormat.Jpeg);
            }
        }

        static string FileOfUri(Android.Net.Uri uri)
        {
            return uri.Path;
        }
    }
}
