// Stand-in for the Android phone itself: it hosts the app's activities, inflates their layouts,
// keeps the clipboard, the toasts, the open dialogs and the intents handed to other apps, and
// passes GPS fixes and compass headings to the app. There is one phone a process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Views;
using Plugin.Compass;

namespace Stubs
{
    public static class Phone
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public static string FilesDir { get; private set; }
        public static string ExternalStorage { get; private set; }
        public static bool GpsEnabled { get; set; }
        public static bool PlayServicesPresent { get; set; }
        public static ClipboardManager Clipboard { get; private set; }
        public static LocationRequest LocationRequest { get; internal set; }

        /// <summary>The back stack; the foreground activity is the last.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
        /// <summary>Intents that no activity of the app answers, as handed to another app.</summary>
        public static readonly List<Intent> HandedOn = new List<Intent>();
        internal static readonly List<ILocationListener> LocationListeners = new List<ILocationListener>();
        internal static Android.Locations.Location LastFix;
        static Assembly app;

        public static Activity Foreground => Activities.LastOrDefault();
        public static AlertDialog Dialog => Dialogs.LastOrDefault();

        /// <summary>Switches on a new phone, as a host does first: nothing running, GPS on, Play services present, storage under the root.</summary>
        public static void Reset(string storageRoot = null)
        {
            storageRoot ??= Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
            FilesDir = Directory.CreateDirectory(Path.Combine(storageRoot, "files")).FullName;
            ExternalStorage = Directory.CreateDirectory(Path.Combine(storageRoot, "sdcard")).FullName;
            GpsEnabled = PlayServicesPresent = true;
            Clipboard = new ClipboardManager();
            LocationRequest = null;
            LastFix = null;
            Activities.Clear(); Toasts.Clear(); Dialogs.Clear(); HandedOn.Clear(); LocationListeners.Clear();
            CrossCompass.Current = new Compass();
        }

        /// <summary>Launches the activity that the app marks MainLauncher, as the home screen does.</summary>
        public static Activity LaunchMain(Assembly appAssembly)
        {
            var main = appAssembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Launch(new Intent(Application.Context, main));
        }

        /// <summary>Launches the intent's activity on top; resultTo, when named, gets its result.</summary>
        public static Activity Launch(Intent intent, Activity resultTo = null, int requestCode = 0)
        {
            app = intent.Component.Assembly;
            Foreground?.Pause();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.ResultTo = resultTo;
            activity.RequestCode = requestCode;
            Activities.Add(activity);
            activity.Create();
            return activity;
        }

        /// <summary>A fix from the GPS, handed to every registered listener.</summary>
        public static void Fix(double latitude, double longitude, float accuracy)
        {
            LastFix = new Android.Locations.Location("fused") { Latitude = latitude, Longitude = longitude, Accuracy = accuracy };
            foreach (var listener in LocationListeners.ToList())
                listener.OnLocationChanged(LastFix);
        }

        /// <summary>A heading from the compass sensor, in degrees.</summary>
        public static void Heading(double degrees) => ((Compass)CrossCompass.Current).Turn(degrees);

        /// <summary>The name of the app's resource of that kind (Layout, Id, Drawable) with that number.</summary>
        public static string ResourceName(string kind, int id) =>
            ResourceFields(kind).First(f => (int)f.GetRawConstantValue() == id).Name;

        static int ResourceId(string kind, string name) =>
            (int)ResourceFields(kind).Single(f => f.Name == name).GetRawConstantValue();

        static IEnumerable<FieldInfo> ResourceFields(string kind) =>
            app.GetTypes().Single(t => t.Name == "Resource" && !t.IsNested).GetNestedType(kind).GetFields().Where(f => f.IsLiteral);

        internal static bool HasDrawable(string name) => app.GetManifestResourceInfo("drawable/" + name + ".png") != null;

        /// <summary>The views of the layout that has that number, each made for the activity.</summary>
        internal static List<View> Inflate(Activity activity, int layoutResId)
        {
            string name = ResourceName("Layout", layoutResId);
            using var layout = app.GetManifestResourceStream("layout/" + name + ".axml")
                ?? throw new FileNotFoundException("No layout file for " + name);
            return XDocument.Load(layout).Root.DescendantsAndSelf().Where(e => e.Attribute(android + "id") != null).Select(e =>
            {
                var type = typeof(View).Assembly.GetType("Android.Widget." + e.Name.LocalName);
                var view = (View)Activator.CreateInstance(type, activity);
                view.Id = ResourceId("Id", e.Attribute(android + "id").Value.Replace("@+id/", ""));
                view.Enabled = (string)e.Attribute(android + "enabled") != "false";
                if (view is Android.Widget.TextView text) text.Text = (string)e.Attribute(android + "text");
                return view;
            }).ToList();
        }
    }
}
