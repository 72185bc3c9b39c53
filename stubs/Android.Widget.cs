// Stand-in for Android's Android.Views and Android.Widget: the views that the app's layouts hold,
// which take taps and typing on the stand-in phone, and toasts.
using System;
using Android.App;
using Android.Content;
using Stubs;

namespace Android.Views
{
    public class View
    {
        public View(Context context) => Context = context;

        public Context Context { get; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Pressed { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool IsFocused => (Context as Activity)?.CurrentFocus == this;
        /// <summary>
        /// Width and Height are always 0 here, as no layout pass runs; on Android they hold the
        /// laid-out size.
        /// </summary>
        public int Width { get; }
        public int Height { get; }
        public float PivotX { get; set; }
        public float PivotY { get; set; }
        public float Rotation { get; set; }

        public event EventHandler Click;

        public bool RequestFocus()
        {
            if (!Focusable || !(Context is Activity activity)) return false;
            activity.CurrentFocus = this;
            return true;
        }

        /// <summary>A tap: a disabled view takes none.</summary>
        public bool PerformClick()
        {
            if (!Enabled) return false;
            Click?.Invoke(this, EventArgs.Empty);
            // Returns true whenever the view is enabled, even with no Click handler, whereas
            // Android returns whether a listener ran.
            return true;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => text;
            set => text = value ?? "";
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        /// <summary>Typing into the field puts the text in it; a disabled field takes none.</summary>
        public bool Type(string typed)
        {
            if (!Enabled) return false;
            Text = typed;
            return true;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The name of the drawable shown, or null.</summary>
        public string DrawableName { get; private set; }

        public void SetImageResource(int resId)
        {
            string name = Phone.ResourceName("Drawable", resId);
            DrawableName = Phone.HasDrawable(name) ? name : throw new InvalidOperationException("No drawable file for " + name);
        }
    }

    public interface IListAdapter
    {
        int Count { get; }
        object GetItem(int position);
        long GetItemId(int position);
    }

    public class ArrayAdapter<T> : IListAdapter
    {
        readonly T[] objects;

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) => this.objects = objects;

        public int Count => objects.Length;
        public object GetItem(int position) => objects[position];
        public long GetItemId(int position) => position;
    }

    public class AdapterView : View
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) => Position = position;

            public int Position { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(int position) => Position = position;

            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public object GetItemAtPosition(int position) => Adapter.GetItem(position);
        public long GetItemIdAtPosition(int position) => Adapter.GetItemId(position);

        /// <summary>A tap on the row at that position.</summary>
        public void PerformItemClick(int position)
        {
            if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        }

        /// <summary>A long tap on the row at that position.</summary>
        public void PerformItemLongClick(int position)
        {
            if (Enabled) ItemLongClick?.Invoke(this, new ItemLongClickEventArgs(position));
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        readonly string text;

        Toast(string text) => this.text = text;

        /// <summary>
        /// The duration is dropped: the text stays in Phone.Toasts until the host clears it,
        /// instead of vanishing after a time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Phone.Toasts.Add(text);
    }
}
