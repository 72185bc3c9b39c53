using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Gms.Location;
using Android.Widget;
using FusedLocationProvider;
using Stubs;
using Xunit;

namespace Tests
{
    public class MyLocationTests : PhoneTest
    {
        /// <summary>
        /// These eight views start disabled at launch and are enabled by tapping get my location;
        /// the launch test and the get-my-location test check them both ways.
        /// </summary>
        static readonly int[] enabledByTap =
        {
            Resource.Id.CopyMyLocationButton, Resource.Id.SendLocationViaSMS, Resource.Id.PasteLocationButton,
            Resource.Id.SaveLocationButtonOnMain, Resource.Id.ViewSavedLocations, Resource.Id.ShowOnMaps,
            Resource.Id.RequiredLocation, Resource.Id.DistanceView,
        };

        static string Text(int id) => View<TextView>(id).Text;

        /// <summary>Opens another screen over the main one, sends a fix and a heading, and goes back.</summary>
        static void AwayAndBack()
        {
            // Launch pauses MyLocation under the new screen, so the fix and heading below arrive
            // while it is paused; Finish then removes the top screen and resumes MyLocation.
            Phone.Launch(new Intent(Phone.Foreground, typeof(SavedLocations)));
            Phone.Fix(1, 2, 3);
            Phone.Heading(200);
            Phone.Foreground.Finish();
        }

        /// <summary>Launches the app, taps "get my location" and sends one fix.</summary>
        void Located(string target = "", string culture = "")
        {
            LaunchMain();
            // An empty name gives the invariant culture, so by default numbers are written and
            // read with a dot; the culture is set after launch but before the tap, the typing and
            // the fix.
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo(culture);
            View<Button>(Resource.Id.GetMyLocationButton).PerformClick();
            View<EditText>(Resource.Id.RequiredLocation).Type(target);
            Phone.Fix(55.7539, 37.6208, 5);
        }

        [Fact]
        public void LaunchShowsNoPositionYetWithTheEightViewsDisabled()
        {
            LaunchMain();

            Assert.Equal("Latitude:N/A", Text(Resource.Id.DisplayCurrentLatitude));
            Assert.Equal("Longitude:N/A", Text(Resource.Id.DisplayCurrentLongitude));
            Assert.Equal("Accuracy:N/A", Text(Resource.Id.DisplayCurrentAccuracy));
            // The \n puts the version on a second line of the status text.
            Assert.Equal("Status: \nv.1.19", Text(Resource.Id.StatusTitle));
            Assert.Equal("TAP \"GET MY LOCATION\" BUTTON TO START", Text(Resource.Id.ParsedTargetLocation));
            Assert.All(enabledByTap, id => Assert.False(View<Android.Views.View>(id).Enabled));
            Assert.Empty(Phone.Dialogs);
        }

        [Fact]
        public void LaunchWithGpsOffOffersTheSettingsAndWithoutPlayServicesFinishes()
        {
            Phone.GpsEnabled = false;
            LaunchMain();
            Assert.Equal("GPS is disabled.", Phone.Dialog.Title);
            Phone.Dialog.Press(true);
            // The positive button hands the location settings action to another app, since
            // StartActivity records any intent that no activity of the app takes.
            Assert.Equal("android.settings.LOCATION_SOURCE_SETTINGS", Phone.HandedOn.Single().Action);

            // With GPS still off, a second launch shows a dialog again, and its negative button
            // gives a toast instead.
            LaunchMain();
            Phone.Dialog.Press(false);
            Assert.Equal("GPS location is disabled.", Phone.Toasts.Single());

            // Reset on the same storage turns GPS back on and clears the stack, so only the
            // missing Play services are tested; the activity finishes itself during launch, which
            // leaves the stack empty.
            Phone.Reset(Storage);
            Phone.PlayServicesPresent = false;
            var activity = LaunchMain();
            Assert.Equal("Google Play Services are not installed", Phone.Toasts.Single());
            Assert.True(activity.IsFinishing);
            Assert.Empty(Phone.Activities);
        }

        [Fact]
        public void GetMyLocationAsksForUpdatesAndShowsEachFix()
        {
            LaunchMain();
            View<Button>(Resource.Id.GetMyLocationButton).PerformClick();

            Assert.All(enabledByTap, id => Assert.True(View<Android.Views.View>(id).Enabled));
            Assert.Equal("Updating Location...", Text(Resource.Id.GetMyLocationButton));
            // The tap asks for high-accuracy fixes every 1000 ms and at most every 300 ms, as the
            // stub's LocationRequest records them.
            Assert.Equal(LocationRequest.PriorityHighAccuracy, Phone.LocationRequest.Priority);
            Assert.Equal(1000, Phone.LocationRequest.Interval);
            Assert.Equal(300, Phone.LocationRequest.FastestInterval);

            // Fixes reach only listeners added by RequestLocationUpdates, so a fix that shows on
            // screen proves the tap registered one.
            Phone.Fix(55.7539, 37.6208, 5);
            Assert.Equal("Latitude:55.7539", Text(Resource.Id.DisplayCurrentLatitude));
            Assert.Equal("Longitude:37.6208", Text(Resource.Id.DisplayCurrentLongitude));
            // A whole accuracy such as 5 prints without decimals.
            Assert.Equal("Accuracy:5 meters", Text(Resource.Id.DisplayCurrentAccuracy));
            Assert.Equal("Waiting for target coordinates...", Text(Resource.Id.ParsedTargetLocation));

            AwayAndBack();
            // The fix 1, 2 sent while the screen was covered is not shown, and the first fix
            // stays.
            Assert.Equal("Latitude:55.7539", Text(Resource.Id.DisplayCurrentLatitude));

            // sv-SE writes numbers with a comma and a U+2212 minus, yet the current fix keeps the
            // dot and the hyphen, whereas the target text in the theory below follows this
            // culture.
            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("sv-SE");
            Phone.Fix(-12.5, 130.25, 7.5f);
            Assert.Equal("Latitude:-12.5", Text(Resource.Id.DisplayCurrentLatitude));
            Assert.Equal("Longitude:130.25", Text(Resource.Id.DisplayCurrentLongitude));
            Assert.Equal("Accuracy:7.5 meters", Text(Resource.Id.DisplayCurrentAccuracy));
        }

        [Fact]
        public void ATargetShowsItsCoordinatesDistanceAndArrow()
        {
            Located("55.7601, 37.6186");

            Assert.Equal("Navigating to target---> Latitude:55.7601\n Longitude:37.6186", Text(Resource.Id.ParsedTargetLocation));
            // The target lies 0.0062 degrees north and 0.0022 degrees west of the fix, and the
            // distance is shown with two decimals.
            Assert.Equal("Distance: 703.02 meters", Text(Resource.Id.DistanceView));
            // The arrow drawable is set once a target is parsed.
            Assert.Equal("Arrow", View<ImageView>(Resource.Id.imageView1).DrawableName);
        }

        /// <summary>
        /// Degrees, minutes and seconds become decimals rounded to five places: 55°45'36" is 55 +
        /// 45/60 + 36/3600 = 55.76, 37°37'7" is 37.618611, shown as 37.61861, and S or W makes a
        /// value negative. Decimal pairs show as typed. "55." leaves the text waiting, while a lone
        /// number, a pair of whole numbers and degrees without seconds count as incorrect.
        /// </summary>
        [Theory]
        [InlineData("55°45'36\"N 37°37'7\"E", "Navigating to target---> Latitude:55.76\n Longitude:37.61861")]
        [InlineData("22°54'24\"S 43°10'22\"W", "Navigating to target---> Latitude:-22.90667\n Longitude:-43.17278")]
        [InlineData("-22.9068, -43.1729", "Navigating to target---> Latitude:-22.9068\n Longitude:-43.1729")]
        [InlineData("-1.5, 2.5", "Navigating to target---> Latitude:-1.5\n Longitude:2.5")]
        [InlineData("22°54'24\"S 43°10'22\"W", "Navigating to target---> Latitude:\u221222,90667\n Longitude:\u221243,17278", "sv-SE")]
        [InlineData("55.", "Waiting for target coordinates...")]
        [InlineData("55.7601", "Target coordinates are incorrect.")]
        [InlineData("1, 2", "Target coordinates are incorrect.")]
        [InlineData("55°45N 37°37E", "Target coordinates are incorrect.")]
        public void TargetTextIsReadAsDecimalOrDegreesMinutesSeconds(string typed, string shown, string culture = "")
        {
            Located(typed, culture);

            Assert.Equal(shown, Text(Resource.Id.ParsedTargetLocation));
        }

        [Fact]
        public void EachHeadingTurnsTheArrowTowardTheTarget()
        {
            Located("55.7601, 37.6186");
            var arrow = View<ImageView>(Resource.Id.imageView1);
            AwayAndBack();
            // A rotation of 0 shows that the heading 200, sent while the screen was covered, did
            // not turn the arrow.
            Assert.Equal(0, arrow.Rotation);

            // The bearing to the target is 349; a jump over 90 is taken, a smaller turn blended
            // 10%, and across north the short way (350 then 10 gives 352).
            var rotations = new[] { 120, 130, 350, 10 }.Select(heading =>
            {
                Phone.Heading(heading);
                return arrow.Rotation;
            });
            // Traced as bearing minus heading: 349 − 120 = 229 is 131 from 0 the short way, so it
            // is taken; 349 − 130 = 219 is 10 away, giving 229 − 1 = 228; 349 − 350 = −1, that is
            // 359, is 131 away, so it is taken; 349 − 10 = 339 is 20 back, giving 359 − 2 = 357.
            Assert.Equal(new float[] { 229, 228, 359, 357 }, rotations.ToArray());
        }

        [Fact]
        public void CopyPutsThePositionOnTheClipboard()
        {
            Located();
            View<Button>(Resource.Id.CopyMyLocationButton).PerformClick();

            // Copy puts the three position lines, joined by newlines, on the clipboard and shows a
            // toast.
            Assert.Equal("Latitude:55.7539\nLongitude:37.6208\nAccuracy:5 meters", Phone.Clipboard.PrimaryClip.GetItemAt(0).Text);
            Assert.Equal("Location was copied to clipboard", Phone.Toasts.Single());
        }

        [Fact]
        public void SendViaSmsHandsThePositionToTheMessagingApp()
        {
            Located();
            View<Button>(Resource.Id.SendLocationViaSMS).PerformClick();

            var sms = Phone.HandedOn.Single();
            Assert.Equal("android.intent.action.SENDTO", sms.Action);
            // The SMS goes to no number: the data is a bare smsto: and the text travels in the
            // sms_body extra.
            Assert.Equal("smsto:", sms.Data.ToString());
            Assert.Equal("Latitude:55.7539\nLongitude:37.6208\nAccuracy:5 meters", sms.GetStringExtra("sms_body"));
        }

        [Fact]
        public void PasteTakesTheClipboardTextAndKeepsTheFieldWhenItIsEmpty()
        {
            Located("12");
            var paste = View<Button>(Resource.Id.PasteLocationButton);

            // After Reset the clipboard holds no clip, so paste keeps the typed 12.
            paste.PerformClick();
            Assert.Equal("12", Text(Resource.Id.RequiredLocation));

            Phone.Clipboard.PrimaryClip = ClipData.NewPlainText("text", "55.7601, 37.6186");
            paste.PerformClick();
            Assert.Equal("55.7601, 37.6186", Text(Resource.Id.RequiredLocation));
        }

        [Fact]
        public void ShowOnMapsNeedsATarget()
        {
            Located();
            var maps = View<Button>(Resource.Id.ShowOnMaps);

            maps.PerformClick();
            // With no target, the tap only shows a toast and hands nothing on.
            Assert.Equal("Please enter target location", Phone.Toasts.Single());
            Assert.Empty(Phone.HandedOn);

            View<EditText>(Resource.Id.RequiredLocation).Type("55.7601, 37.6186");
            Phone.Fix(55.7539, 37.6208, 5);
            maps.PerformClick();
            var map = Phone.HandedOn.Single();
            Assert.Equal("android.intent.action.VIEW", map.Action);
            // The target is both the map's centre and its query.
            Assert.Equal("geo:55.7601,37.6186?q=55.7601,37.6186", map.Data.ToString());

            CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("sv-SE");
            View<EditText>(Resource.Id.RequiredLocation).Type("-22.9068, -43.1729");
            Phone.Fix(55.7539, 37.6208, 5);
            maps.PerformClick();
            // Even under sv-SE the URI keeps dots and hyphens.
            Assert.Equal("geo:-22.9068,-43.1729?q=-22.9068,-43.1729", Phone.HandedOn.Last().Data.ToString());
        }

        [Theory]
        [InlineData(Resource.Id.SaveLocationButtonOnMain)]
        [InlineData(Resource.Id.ViewSavedLocations)]
        public void SavedLocationsButtonsOfferOnlyThePaidVersion(int button)
        {
            Located();

            View<Button>(button).PerformClick();
            Assert.Equal("Available in PRO version only.", Phone.Dialog.Title);
            // Cancel closes the dialog and opens nothing.
            Phone.Dialog.Press(false);
            Assert.Empty(Phone.Dialogs);
            Assert.Empty(Phone.HandedOn);

            View<Button>(button).PerformClick();
            Phone.Dialog.Press(true);
            var store = Phone.HandedOn.Single();
            Assert.Equal("android.intent.action.VIEW", store.Action);
            Assert.StartsWith("market://details?id=", store.Data.ToString());
            // The OK button hands a market intent with the NewTask flag to another app, so
            // MyLocation stays the only activity.
            Assert.Equal(ActivityFlags.NewTask, store.Flags);
            Assert.IsType<MyLocation>(Phone.Activities.Single());
        }
    }
}
