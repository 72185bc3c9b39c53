// Stand-in for Android's Android.Content: contexts, intents, the clipboard and shared preferences,
// on the stand-in phone.
using System;
using System.Collections.Generic;
using Android.Locations;
using Android.OS;
using Stubs;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    public class ActivityNotFoundException : Exception { }

    public class Context
    {
        public const string ClipboardService = "clipboard";
        public const string LocationService = "location";

        public Java.IO.File FilesDir => new Java.IO.File(Phone.FilesDir);

        public object GetSystemService(string name) => name switch
        {
            ClipboardService => Phone.Clipboard,
            LocationService => new LocationManager(),
            _ => null,
        };

        /// <summary>
        /// Preferences keep nothing here: each call gives a new object whose editor has no members,
        /// whereas Android stores them under the name.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences();

        /// <summary>An intent for one of the app's activities launches it; any other goes to another app.</summary>
        public void StartActivity(Intent intent)
        {
            // An intent for another app is only recorded here, so this never throws
            // ActivityNotFoundException as Android does when nothing can handle the intent.
            if (intent.Component != null && typeof(App.Activity).IsAssignableFrom(intent.Component))
                Phone.Launch(intent);
            else
                Phone.HandedOn.Add(intent);
        }

        class SharedPreferences : ISharedPreferences
        {
            public ISharedPreferencesEditor Edit() => new Editor();

            class Editor : ISharedPreferencesEditor { }
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor { }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSendto = "android.intent.action.SENDTO";

        public Intent(string action, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }
        /// <summary>The extras, or null when none was put.</summary>
        public Bundle Extras { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            Extras ??= new Bundle();
            Extras.PutString(name, value);
            return this;
        }

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public class ClipboardManager
    {
        public ClipData PrimaryClip { get; set; }
    }

    public class ClipData
    {
        readonly List<Item> items = new List<Item>();

        public static ClipData NewPlainText(string label, string text)
        {
            var clip = new ClipData();
            clip.items.Add(new Item(text));
            return clip;
        }

        public Item GetItemAt(int index) => items[index];

        public class Item
        {
            public Item(string text) => Text = text;

            public string Text { get; }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}
