// Stand-ins for Android.Content.Res.Resources and AssetManager: strings and colours from the app's
// Resources/values/*.xml, drawables from Resources/drawable, assets from <AppDir>/Assets.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        Resources()
        {
        }

        public string GetString(int id)
        {
            return ResourceTable.GetString(id);
        }

        public Android.Graphics.Color GetColor(int id)
        {
            return new Android.Graphics.Color(ResourceTable.ParseColor(ResourceTable.GetColor(id)));
        }

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            // Only the name is kept; Android would decode the image.
            return new ResourceDrawable(ResourceTable.NameOrThrow("Drawable", id));
        }

        public int GetInteger(int id)
        {
            if (id == Android.Resource.Integer.ConfigShortAnimTime)
                return 200;
            // Other ids, the app's own integers included, throw; Android returns them.
            throw new NotFoundException("Integer resource ID #0x" + id.ToString("x"));
        }

        public Android.Util.DisplayMetrics DisplayMetrics
        {
            get { return new Android.Util.DisplayMetrics(); }
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>A drawable resource (Resources/drawable/&lt;Name&gt;.*); only its name matters here.</summary>
    sealed class ResourceDrawable : Android.Graphics.Drawables.Drawable
    {
        internal ResourceDrawable(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public override string ToString()
        {
            return "@drawable/" + Name;
        }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();

        AssetManager()
        {
        }

        /// <summary>Opens &lt;AppDir&gt;/Assets/&lt;fileName&gt;; names are case-sensitive, as in an APK.</summary>
        public Stream Open(string fileName)
        {
            string sDir = Path.Combine(StandIn.AppDir, "Assets");
            // Only files directly under Assets match, so a path such as sub/file never does;
            // Android opens such paths.
            foreach (string s in Directory.GetFiles(sDir))
            {
                if (Path.GetFileName(s) == fileName)
                    return File.OpenRead(s);
            }
            throw new FileNotFoundException(fileName);
        }
    }
}
