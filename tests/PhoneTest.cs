/*
 * Gives every test a fresh phone rooted in its own temporary directory, deletes that directory
 * afterwards, and offers helpers to launch the main activity and find views on the foreground
 * activity.
 */
using System;
using System.Globalization;
using System.IO;
using Android.Views;
using FusedLocationProvider;
using Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test gets a new stand-in phone with its own storage.</summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly string Storage = Path.Combine(Path.GetTempPath(), "phone-test-" + Guid.NewGuid().ToString("N"));

        protected PhoneTest() => Phone.Reset(Storage);

        public void Dispose() => Directory.Delete(Storage, true);

        protected MyLocation LaunchMain()
        {
            // Invariant culture keeps decimal points as dots, matching expected texts such as
            // 55.7601.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            return (MyLocation)Phone.LaunchMain(typeof(MyLocation).Assembly);
        }

        protected static T View<T>(int id) where T : View => Phone.Foreground.FindViewById<T>(id);
    }
}
