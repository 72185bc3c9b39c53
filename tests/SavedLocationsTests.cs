/*
 * Drives the SavedLocations screen on the test phone and checks what it shows and the
 * SavedLocations.txt file it keeps in the app's files directory. In that file a name and its
 * coordinates are joined by a newline, and ↩ separates entries. Tests seed the file, launch the
 * screen with MyLocation as caller, act on fields, buttons and rows, then assert on rows, toasts,
 * clipboard and file text.
 */
using System.IO;
using System.Linq;
using Android.Content;
using Android.Widget;
using FusedLocationProvider;
using Stubs;
using Xunit;

namespace Tests
{
    /// <summary>The main screen answers its saved-locations buttons with the PRO dialog, so these
    /// tests launch SavedLocations as a caller that starts it for a result would, with MyLocation
    /// as that caller.</summary>
    public class SavedLocationsTests : PhoneTest
    {
        string SavedFile => Path.Combine(Phone.FilesDir, "SavedLocations.txt");

        /// <summary>
        /// Seeds the saved file before launch so the screen can read it on start, and adds the
        /// locData extra only when one is given; the launch names main as its caller.
        /// </summary>
        SavedLocations Open(string locData = null, string savedFile = null)
        {
            if (savedFile != null) File.WriteAllText(SavedFile, savedFile);
            var main = LaunchMain();
            var intent = new Intent(main, typeof(SavedLocations));
            if (locData != null) intent.PutExtra("locData", locData);
            return (SavedLocations)Phone.Launch(intent, main);
        }

        static ListView List => View<ListView>(Resource.Id.ListOfSavedLocations);

        /// <summary>
        /// Reads every adapter item by position as a string, so a row compares as name, newline,
        /// coordinates.
        /// </summary>
        static string[] Rows => Enumerable.Range(0, List.Adapter.Count).Select(i => (string)List.GetItemAtPosition(i)).ToArray();

        static EditText Field(int id) => View<EditText>(id);

        [Fact]
        public void OpenShowsTheGivenCoordinatesAndTheSavedPlaces()
        {
            Open("55.7601 37.6186", "↩Red_Square\n55.7601 37.6186↩Home\n1.5 2.5");

            Assert.Equal("55.7601 37.6186", Field(Resource.Id.LocationToBeSaved).Text);
            Assert.True(Field(Resource.Id.NameOfLocationToBeSaved).IsFocused);
            Assert.Equal(new[] { "Red_Square\n55.7601 37.6186", "Home\n1.5 2.5" }, Rows);

            // Resetting to the same storage and deleting the file lets a second launch run with no
            // extra and no saved file inside this test.
            Phone.Reset(Storage);
            File.Delete(SavedFile);
            Open();
            Assert.Equal("", Field(Resource.Id.LocationToBeSaved).Text);
            Assert.False(Field(Resource.Id.NameOfLocationToBeSaved).IsFocused);
            Assert.Empty(Rows);
        }

        [Fact]
        public void SaveAppendsThePlaceAndListsIt()
        {
            Open("55.7601 37.6186");
            Field(Resource.Id.NameOfLocationToBeSaved).Type("Red Square");
            View<Button>(Resource.Id.SaveNameAndLocation).PerformClick();

            // The typed space is stored as an underscore, and the entry is written with a leading
            // ↩.
            Assert.Equal("↩Red_Square\n55.7601 37.6186", File.ReadAllText(SavedFile));
            Assert.StartsWith("Location was saved.", Phone.Toasts.Single());
            Assert.Equal(new[] { "Red_Square\n55.7601 37.6186" }, Rows);

            Field(Resource.Id.NameOfLocationToBeSaved).Type("Home");
            Field(Resource.Id.LocationToBeSaved).Type("1.5 2.5");
            View<Button>(Resource.Id.SaveNameAndLocation).PerformClick();
            Assert.Equal(new[] { "Red_Square\n55.7601 37.6186", "Home\n1.5 2.5" }, Rows);
        }

        [Fact]
        public void SaveNeedsANameAndCoordinates()
        {
            Open();
            var save = View<Button>(Resource.Id.SaveNameAndLocation);

            // With an empty name the first click gives the name toast; once a name is typed, the
            // empty coordinates give the second toast, and neither click creates the file.
            save.PerformClick();
            Field(Resource.Id.NameOfLocationToBeSaved).Type("Home");
            save.PerformClick();

            Assert.Equal(new[] { "Please enter the name for location", "Please enter the coordinates for saving" }, Phone.Toasts);
            Assert.False(File.Exists(SavedFile));
        }

        [Fact]
        public void PickReturnsTheCoordinatesToTheMainScreen()
        {
            LaunchMain();
            View<Button>(Resource.Id.GetMyLocationButton).PerformClick();
            var main = Phone.Foreground;
            File.WriteAllText(SavedFile, "↩Red_Square\n55.7601 37.6186");
            Phone.Launch(new Intent(main, typeof(SavedLocations)), main);

            // Picking a row copies its coordinates to the clipboard, closes SavedLocations so main
            // is the only activity, and fills the required-location field.
            List.PerformItemClick(0);

            Assert.Equal("55.7601 37.6186", Phone.Clipboard.PrimaryClip.GetItemAt(0).Text);
            Assert.Same(main, Phone.Activities.Single());
            Assert.Equal("55.7601 37.6186", Field(Resource.Id.RequiredLocation).Text);
            // The target text on main is checked only after a location fix arrives.
            Phone.Fix(55.7539, 37.6208, 5);
            Assert.Equal("Navigating to target---> Latitude:55.7601\n Longitude:37.6186", View<TextView>(Resource.Id.ParsedTargetLocation).Text);
        }

        [Fact]
        public void LongTapDeletesThePlace()
        {
            Open(savedFile: "↩Red_Square\n55.7601 37.6186↩Home\n1.5 2.5");

            List.PerformItemLongClick(0);

            Assert.Equal("Location was removed", Phone.Toasts.Single());
            Assert.Equal(new[] { "Home\n1.5 2.5" }, Rows);
            // After the rewrite the separator follows the remaining entry instead of preceding it.
            Assert.Equal("Home\n1.5 2.5↩", File.ReadAllText(SavedFile));
        }

        [Fact]
        public void AnOlderFileOnExternalStorageIsMovedIn()
        {
            string external = Path.Combine(Phone.ExternalStorage, "SavedLocations.txt");
            File.WriteAllText(external, "↩Home\n1.5 2.5");

            Open();

            Assert.Equal(new[] { "Home\n1.5 2.5" }, Rows);
            Assert.False(File.Exists(external));
            Assert.Equal("↩Home\n1.5 2.5", File.ReadAllText(SavedFile));
        }
    }
}
