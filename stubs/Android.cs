// Stand-in for the smaller parts of Android that the app uses: bundles, storage folders, the
// resource id hook, logging, URIs, settings actions, colours, locations and Java files.
using System;
using System.Collections.Generic;
using Stubs;

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public ICollection<string> KeySet() => strings.Keys;
        public void PutString(string key, string value) => strings[key] = value;
        public string GetString(string key) => strings.TryGetValue(key, out var value) ? value : null;
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Phone.ExternalStorage);
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Resource ids are fixed in this app, so there is nothing to update.</summary>
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Util
{
    public static class Log
    {
        public static void Debug(string tag, string format, params object[] args) => Write("D", tag, format, args);
        public static void Info(string tag, string format, params object[] args) => Write("I", tag, format, args);
        public static void Error(string tag, string format, params object[] args) => Write("E", tag, format, args);

        /// <summary>
        /// Log lines go to standard error rather than logcat, which keeps them apart from the
        /// host's screen output on standard output.
        /// </summary>
        static void Write(string priority, string tag, string format, object[] args) =>
            Console.Error.WriteLine(priority + "/" + tag + ": " + string.Format(format, args));
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Graphics
{
    public readonly struct Color
    {
        readonly int argb;

        public Color(int argb) => this.argb = argb;

        public int ToArgb() => argb;

        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color LightGreen => new Color(unchecked((int)0xFF90EE90));
    }
}

namespace Android.Locations
{
    public class Location
    {
        public Location(string provider) => Provider = provider;

        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public float Accuracy { get; set; }

        /// <summary>The initial great-circle bearing to the destination, in degrees from -180 to 180.</summary>
        public float BearingTo(Location dest)
        {
            // Computed on a sphere here, while Android's BearingTo uses the WGS84 ellipsoid, so
            // results can differ slightly.
            double lat1 = Latitude * Math.PI / 180, lat2 = dest.Latitude * Math.PI / 180;
            double dlon = (dest.Longitude - Longitude) * Math.PI / 180;
            double y = Math.Sin(dlon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dlon);
            return (float)(Math.Atan2(y, x) * 180 / Math.PI);
        }
    }

    public class LocationManager
    {
        public const string GpsProvider = "gps";

        public bool IsProviderEnabled(string provider) => provider == GpsProvider && Phone.GpsEnabled;
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => AbsolutePath = System.IO.Path.GetFullPath(path);

        public string AbsolutePath { get; }
    }
}
