// Stand-in for Android's Android.App: activities and their life cycle on the stand-in phone,
// the application context, and alert dialogs.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Stubs;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Activity : Context
    {
        List<View> views = new List<View>();
        bool resumed;
        Result resultCode = Result.Canceled;
        Intent resultData;
        internal Activity ResultTo;
        internal int RequestCode;

        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public View CurrentFocus { get; internal set; }
        /// <summary>The views of the content layout, in its order.</summary>
        public IReadOnlyList<View> Views => views;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal void Create()
        {
            OnCreate(null);
            if (!IsFinishing) Resume();
        }

        internal void Resume()
        {
            if (resumed) return;
            OnResume();
            resumed = true;
        }

        internal void Pause()
        {
            if (!resumed) return;
            OnPause();
            resumed = false;
        }

        public void SetContentView(int layoutResId) => views = Phone.Inflate(this, layoutResId);

        public T FindViewById<T>(int id) where T : View => (T)views.Find(v => v.Id == id);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        /// <summary>
        /// Finish here pauses the activity, removes it and delivers its result to ResultTo at once,
        /// within the call, whereas Android does this asynchronously after the caller returns.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Pause();
            Phone.Activities.Remove(this);
            ResultTo?.OnActivityResult(RequestCode, resultCode, resultData);
            Phone.Foreground?.Resume();
        }

        /// <summary>Puts a fresh instance with the same intent in this one's place.</summary>
        public void Recreate()
        {
            Pause();
            // The fresh instance's OnCreate gets null, whereas Android passes a recreated activity
            // the state that its predecessor saved.
            var fresh = (Activity)Activator.CreateInstance(GetType());
            fresh.Intent = Intent;
            fresh.ResultTo = ResultTo;
            fresh.RequestCode = RequestCode;
            Phone.Activities[Phone.Activities.IndexOf(this)] = fresh;
            fresh.Create();
        }
    }

    public class DialogClickEventArgs : EventArgs { }

    /// <summary>
    /// Show here accepts only an AlertDialog and throws InvalidCastException for any other Dialog,
    /// which Android would show.
    /// </summary>
    public class Dialog
    {
        /// <summary>Shows the dialog until one of its buttons is pressed.</summary>
        public void Show() => Phone.Dialogs.Add((AlertDialog)this);
    }

    public class AlertDialog : Dialog
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string PositiveButton { get; private set; }
        public string NegativeButton { get; private set; }
        EventHandler<DialogClickEventArgs> positive, negative;

        /// <summary>Presses the positive or the negative button: the dialog closes and the button's handler runs.</summary>
        public void Press(bool positiveButton)
        {
            Phone.Dialogs.Remove(this);
            (positiveButton ? positive : negative)?.Invoke(this, new DialogClickEventArgs());
        }

        public class Builder
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.PositiveButton = text;
                dialog.positive = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.NegativeButton = text;
                dialog.negative = handler;
                return this;
            }

            /// <summary>
            /// Each call returns the same dialog, unlike Android, which builds a new one for each
            /// Create.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }
}
