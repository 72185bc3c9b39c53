/*
 * Runs one portrait screen that shows the device's fused location fix, parses a typed or pasted
 * target coordinate, and turns an arrow image toward that target using smoothed compass headings.
 * OnCreate finds the views, checks GPS and Play Services, and wires the clipboard, SMS, map and
 * store buttons. OnResume connects the location client, starts the compass and attaches the
 * compass and Get My Location handlers, and OnPause detaches them again. Once the button has
 * requested updates, each OnLocationChanged call refreshes the coordinate labels, parses the
 * target text again, and stores targetBearing and the distance. The compass handler reads
 * targetBearing on every reading, so the arrow follows both the latest fix and the phone's
 * heading.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Common;
using Android.Util;
using Android.Net;
using System.Text.RegularExpressions;
using Plugin.Compass;
using Plugin.Compass.Abstractions;
using Android.Graphics;
using System.Globalization;

namespace FusedLocationProvider
{
    [Activity(MainLauncher = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyLocation : Activity, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, Android.Gms.Location.ILocationListener
    {
        /// <summary>
        /// Used by the copy and paste buttons; clipData holds the last clip this screen put on the
        /// clipboard.
        /// </summary>
        ClipboardManager clipBoardManager;
        ClipData clipData;


        ICompass compass;
        /// <summary>
        /// Built in OnCreate only when Play Services are present; locRequest is configured by the
        /// Get My Location button and reused by OnConnected.
        /// </summary>
        GoogleApiClient apiClient;
        LocationRequest locRequest;


        TextView DisplayCurrentLatitude;
        TextView DisplayCurrentLongitude;
        TextView DisplayCurrentAccuracy;
        Button GetMyLocationButton;
        /// <summary>
        /// Last fix passed to OnLocationChanged; the distance to the target is measured from it.
        /// </summary>
        Android.Locations.Location MyCurrentLocation;
        /// <summary>
        /// Holds the parsed target so Location.BearingTo can be used; only its latitude and
        /// longitude are set, after each successful parse.
        /// </summary>
        Android.Locations.Location TargetLocation;

        Button CopyMyLocationButton;
        Button SendLocationViaSMS;
        Button PasteLocationButton;
        Button SaveLocationButtonOnMain;
        Button ViewSavedLocations;
        Button ShowOnMaps;
        EditText RequiredLocation;
        TextView ParsedTargetLocation;
        TextView DistanceView;

        TextView StatusTitle;

        /// <summary>
        /// Parsed target in decimal degrees, with south and west negative; both stay 0 until a
        /// target parses, which the map button tests for.
        /// </summary>
        double targetLatitude;
        double targetLongitude;
        /// <summary>
        /// Angle in degrees from 0 to 359 between the smoothed heading and the target bearing; the
        /// arrow rotation is 360 minus this.
        /// </summary>
        double arrowAngle;

        /// <summary>
        /// Carries the smoothed heading in degrees from one compass reading to the next. Each
        /// reading moves it by SmoothFactorCompass, a tenth of the gap, or snaps it straight to the
        /// reading when the gap is larger than SmoothThresholdCompass degrees.
        /// </summary>
        double oldCompass = 0;
        float SmoothFactorCompass = 0.1f;
        float SmoothThresholdCompass = 90.0f;

        /// <summary>
        /// The filtered heading that drives the arrow; the WithoutFilter field holds the rounded
        /// raw reading that is fed into the filter.
        /// </summary>
        double myBearingAtThisMoment; 
        double myBearingAtThisMomentWithoutFilter;
        /// <summary>
        /// Bearing from the latest fix to the target in degrees, moved into the range 0 to 359.
        /// </summary>
        double targetBearing;

        ImageView ArrowImage;

        /// <summary>
        /// Kept so OnPause can unsubscribe the exact delegates that OnResume attached; a new lambda
        /// would not match them.
        /// </summary>
        EventHandler<CompassChangedEventArgs> compassChangedHandler;
        EventHandler getMyLocationClickHandler;
        /// <summary>
        /// Set after the button's update request completes and never cleared in this class, so
        /// OnConnected asks for updates again after every pause.
        /// </summary>
        bool locationUpdatesRequested;

        bool _isGooglePlayServicesInstalled;


        Android.Graphics.Color redColor;
        Android.Graphics.Color greenColor;



        /// <summary>
        /// Runs once per activity instance. It binds the views, sets placeholder text, checks GPS
        /// and Play Services, and attaches the button handlers that need no connection; the
        /// location and compass handlers are attached in OnResume instead.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Log.Debug("OnCreate", "OnCreate called, initializing views...");

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);


            clipBoardManager = (ClipboardManager)GetSystemService(Context.ClipboardService);


            GetMyLocationButton = FindViewById<Button>(Resource.Id.GetMyLocationButton);
            DisplayCurrentLatitude = FindViewById<TextView>(Resource.Id.DisplayCurrentLatitude);
            StatusTitle = FindViewById<TextView>(Resource.Id.StatusTitle);
            DisplayCurrentLongitude = FindViewById<TextView>(Resource.Id.DisplayCurrentLongitude);
            DisplayCurrentAccuracy = FindViewById<TextView>(Resource.Id.DisplayCurrentAccuracy);
            CopyMyLocationButton = FindViewById<Button>(Resource.Id.CopyMyLocationButton);
            SendLocationViaSMS = FindViewById<Button>(Resource.Id.SendLocationViaSMS);
            SaveLocationButtonOnMain = FindViewById<Button>(Resource.Id.SaveLocationButtonOnMain);
            ViewSavedLocations = FindViewById<Button>(Resource.Id.ViewSavedLocations);
            ShowOnMaps = FindViewById<Button>(Resource.Id.ShowOnMaps);
            PasteLocationButton = FindViewById<Button>(Resource.Id.PasteLocationButton);
            ParsedTargetLocation = FindViewById<TextView>(Resource.Id.ParsedTargetLocation);
            DistanceView = FindViewById<TextView>(Resource.Id.DistanceView);
            RequiredLocation = FindViewById<EditText>(Resource.Id.RequiredLocation);

            ArrowImage = FindViewById<ImageView>(Resource.Id.imageView1);

            // The copy and SMS buttons send whatever these labels hold, so they send these "N/A"
            // values if pressed before a fix arrives.
            DisplayCurrentLatitude.Text = "Latitude:N/A";
            DisplayCurrentLongitude.Text = "Longitude:N/A";
            DisplayCurrentAccuracy.Text = "Accuracy:N/A";
            StatusTitle.Text = "Status: \nv.1.19";
            ParsedTargetLocation.Text = "TAP \"GET MY LOCATION\" BUTTON TO START";




            // The target starts with no coordinates; OnLocationChanged fills them in before
            // calling BearingTo.
            TargetLocation = new Android.Locations.Location("");


            // The compass is only started in OnResume and stopped in OnPause.
            compass = CrossCompass.Current;
            redColor = Android.Graphics.Color.Red;
            greenColor = Android.Graphics.Color.LightGreen;



            // Only the GPS provider is checked. When it is off, the dialog's Ok opens the system
            // location settings and Cancel just shows a toast, and setup continues in both cases.
            LocationManager locMgr = GetSystemService(Context.LocationService) as LocationManager;
            if (!locMgr.IsProviderEnabled(LocationManager.GpsProvider))
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("GPS is disabled.");
                alert.SetMessage("GPS location is disabled.\nEnable GPS to find your location.");
                alert.SetPositiveButton("Ok", (senderAlert, args) =>
                {
                    Intent gpsOptionsIntent = new Intent(
                        Android.Provider.Settings.ActionLocationSourceSettings);
                    StartActivity(gpsOptionsIntent);
                });
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    Toast.MakeText(
                        this, "GPS location is disabled.", ToastLength.Short).Show();
                });
                Dialog dialog = alert.Create();
                dialog.Show();
            }


            // Without Play Services, apiClient and locRequest stay null and the activity finishes.
            _isGooglePlayServicesInstalled = IsGooglePlayServicesInstalled();
            if (_isGooglePlayServicesInstalled)
            {
                // The builder gets this activity as context, connection callbacks and failure
                // listener, so OnConnected, OnConnectionSuspended and OnConnectionFailed below are
                // called on it.
                apiClient = new GoogleApiClient.Builder(this, this, this).AddApi(LocationServices.API).Build();
                locRequest = new LocationRequest();
            }
            else
            {
                Log.Error("OnCreate", "Google Play Services are not installed");
                Toast.MakeText(this, "Google Play Services are not installed", ToastLength.Long).Show();
                Finish();
            }

            CopyMyLocationButton.Click += delegate
            {
                // The copied text is the three labels as shown, with their prefixes, one per line.
                string DataToCopy = DisplayCurrentLatitude.Text + "\n" + DisplayCurrentLongitude.Text + "\n" + DisplayCurrentAccuracy.Text;
                clipData = ClipData.NewPlainText("text", DataToCopy);
                clipBoardManager.PrimaryClip = clipData;
                Toast.MakeText(this, "Location was copied to clipboard", ToastLength.Short).Show();
            };



            SendLocationViaSMS.Click += delegate
            {
                // An "smsto:" URI with no number opens a message composer where the user picks the
                // recipient, with the same three labels as the body.
                Android.Net.Uri smsUriData = Android.Net.Uri.Parse("smsto:");
                Intent smsIntentToSend = new Intent(Intent.ActionSendto, smsUriData);
                smsIntentToSend.PutExtra("sms_body", DisplayCurrentLatitude.Text + "\n" + DisplayCurrentLongitude.Text + "\n" + DisplayCurrentAccuracy.Text);
                StartActivity(smsIntentToSend);
            };


            PasteLocationButton.Click += delegate
            {
                // Any failure while reading the clip, such as an empty clipboard, is ignored and
                // the target field keeps its text. Pasted text is parsed on the next location
                // update, not here.
                try
                {
                    string TextFromClipboard = clipBoardManager.PrimaryClip.GetItemAt(0).Text;
                    RequiredLocation.Text = TextFromClipboard;
                }
                catch
                {

                }
            };



            ShowOnMaps.Click += delegate
            {
                // Both coordinates together give "00" at the initial 0,0, so this length test is
                // false and the toast shows until a target has been read.
                if ((targetLatitude.ToString().Replace(",", ".") + targetLongitude.ToString().Replace(",", ".")).Length > 2)
                {
                    // The invariant culture gives the dot separator and plain minus sign that the
                    // geo URI needs whatever the device culture.
                    Android.Net.Uri gmmIntentUri = Android.Net.Uri.Parse("geo:" + targetLatitude.ToString(CultureInfo.InvariantCulture) + "," + targetLongitude.ToString(CultureInfo.InvariantCulture) + "?q=" + targetLatitude.ToString(CultureInfo.InvariantCulture) + "," + targetLongitude.ToString(CultureInfo.InvariantCulture));
                    Intent mapIntent = new Intent(Intent.ActionView, gmmIntentUri);
                    StartActivity(mapIntent);
                }
                else
                {
                    Toast.MakeText(this, "Please enter target location", ToastLength.Short).Show();
                }
            };


            // Both this button and View Saved Locations only offer to open another app's store
            // listing.
            SaveLocationButtonOnMain.Click += delegate
            {

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Available in PRO version only.");
                alert.SetMessage("Saved locations are avalable in PRO version only.\nWould you like to see PRO version?");
                alert.SetPositiveButton("Sure!", (senderAlert, args) =>
                {
                    Intent googleAppStoreIntent;
                    try
                    {
                        googleAppStoreIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=compassproofflinegps.compassproofflinegps"));
                    }
                    catch (ActivityNotFoundException)
                    {
                        googleAppStoreIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=compassproofflinegps.compassproofflinegps"));
                    }

                    googleAppStoreIntent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(googleAppStoreIntent);
                });
                alert.SetNegativeButton("Nope", (senderAlert, args) =>
                {

                });
                Dialog dialog = alert.Create();
                dialog.Show();
            };

            ViewSavedLocations.Click += delegate
            {

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Available in PRO version only.");
                alert.SetMessage("Saving locations is avalable in PRO version only.\nWould you like to see PRO version?");
                alert.SetPositiveButton("Sure!", (senderAlert, args) =>
                {
                    Intent googleAppStoreIntent;
                    try
                    {
                        googleAppStoreIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=compassproofflinegps.compassproofflinegps"));
                    }
                    catch (ActivityNotFoundException)
                    {
                        googleAppStoreIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=compassproofflinegps.compassproofflinegps"));
                    }

                    googleAppStoreIntent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(googleAppStoreIntent);
                });
                alert.SetNegativeButton("Nope", (senderAlert, args) =>
                {

                });
                Dialog dialog = alert.Create();
                dialog.Show();

            };

        }

        /// <summary>
        /// Returns true only when availability is Success. A user-resolvable error is logged with
        /// its description, and any other result returns false without a log entry.
        /// </summary>
        bool IsGooglePlayServicesInstalled()
        {

            int queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);

            if (queryResult == ConnectionResult.Success)
            {
                Log.Info("MainActivity", "Google Play Services are installed on this device.");
                return true;
            }

            if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                string errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
                Log.Error("ManActivity", "There is a problem with Google Play Services on this device: {0} - {1}",
                          queryResult, errorString);
            }

            return false;
        }

        /// <summary>
        /// Pairs with OnPause: each resume reconnects the client, restarts the compass and attaches
        /// new handlers.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Log.Debug("OnResume", "OnResume called, connecting to client...");
            // Connect works in the background, so the IsConnected check below is normally false
            // right after it; OnConnected restarts updates once the connection arrives.
            if (!apiClient.IsConnected)
            {
                apiClient.Connect();
            }



            //Start compass service

            compass.Start(SensorSpeed.Game);


            if (apiClient.IsConnected)
            {
                var loc = LocationServices.FusedLocationApi.GetLastLocation(apiClient);
                if (loc != null)
                {
                    Log.Debug("LocationClient", "Last location printed");

                }
            }
            else
            {
                Log.Info("LocationClient", "Please wait for client to connect");
            }



            // This handler is added on every resume and removed again in OnPause, so it runs once
            // per reading.
            compass.CompassChanged += compassChangedHandler = (s, e) =>
            {

                    // Rounds the raw heading to a whole degree before filtering.
                    myBearingAtThisMomentWithoutFilter = Math.Round(e.Heading / 3 * 3);

                    // A direct gap under 180 degrees is smoothed along the straight line. With old
                    // 90, a reading of 100 gives 90 + 0.1 * 10 = 91, while a reading of 200 is 110
                    // away, which is more than 90, so the value snaps to 200.
                    if (Math.Abs(myBearingAtThisMomentWithoutFilter - oldCompass) < 180)
                    {
                        if (Math.Abs(myBearingAtThisMomentWithoutFilter - oldCompass) > SmoothThresholdCompass)
                        {
                            oldCompass = myBearingAtThisMomentWithoutFilter;
                        }

                        else
                        {
                            oldCompass = oldCompass + SmoothFactorCompass * (myBearingAtThisMomentWithoutFilter - oldCompass);
                        }

                    }
                    else
                    {
                        // A gap of 180 or more means the short way round crosses north, so the
                        // wrapped gap, 360 minus the direct one, decides whether the value snaps.
                        if (360.0 - Math.Abs(myBearingAtThisMomentWithoutFilter - oldCompass) > SmoothThresholdCompass)
                        {
                            oldCompass = myBearingAtThisMomentWithoutFilter;
                        }

                        else
                        {
                            // Steps toward the reading across 0/360 and wraps back into 0 to 360.
                            // Old 350 with reading 10 gives (350 + 0.1 * 20 + 360) % 360 = 352;
                            // old 10 with reading 350 gives (10 - 0.1 * 20 + 360) % 360 = 8.
                            if (oldCompass > myBearingAtThisMomentWithoutFilter)
                            {
                                oldCompass = ((oldCompass + (SmoothFactorCompass * (((360 + myBearingAtThisMomentWithoutFilter) - oldCompass) % 360)) + 360) % 360);
                            }
                            else
                            {
                                oldCompass = ((oldCompass - (SmoothFactorCompass * (((360 - myBearingAtThisMomentWithoutFilter) + oldCompass) % 360)) + 360) % 360);
                            }

                        }
                    }

                    myBearingAtThisMoment = oldCompass;



                    // With heading 30 and target 90, 30 - 90 = -60 is lifted to 300, and the
                    // rotation 360 - 300 = 60 turns the arrow 60 degrees clockwise toward the
                    // target.
                    arrowAngle = Math.Round(myBearingAtThisMoment - targetBearing);
                    if (arrowAngle < 0) { arrowAngle = Math.Round(myBearingAtThisMoment - targetBearing + 360); }

                    // The pivot is reset to the view's centre on every reading, using its current
                    // laid-out size, so the arrow turns about its middle.
                    ArrowImage.PivotX = ArrowImage.Width / 2;

                    ArrowImage.PivotY = ArrowImage.Height / 2;


                    ArrowImage.Rotation = Convert.ToSingle(360 - arrowAngle);

                
            };



            //Start GPS
            GetMyLocationButton.Click += getMyLocationClickHandler = async (sender, e) =>
            {
                // The first tap enables the remaining controls, whether or not the client is
                // connected yet.
                GetMyLocationButton.Pressed = true;

                CopyMyLocationButton.Enabled = true;
                SendLocationViaSMS.Enabled = true;
                PasteLocationButton.Enabled = true;
                SaveLocationButtonOnMain.Enabled = true;
                ViewSavedLocations.Enabled = true;
                ShowOnMaps.Enabled = true;
                RequiredLocation.Enabled = true;
                DistanceView.Enabled = true;

                GetMyLocationButton.Text = "Updating Location...";
                // If the client is not connected yet, the tap only logs and
                // locationUpdatesRequested stays false, so a later tap is needed once the
                // connection exists.
                if (apiClient.IsConnected)
                {
                    // Asks for high accuracy with updates about every second and never faster than
                    // every 300 ms; this activity is the listener, so fixes arrive in
                    // OnLocationChanged.
                    locRequest.SetPriority(LocationRequest.PriorityHighAccuracy);
                    locRequest.SetFastestInterval(300);
                    locRequest.SetInterval(1000);
                    Log.Debug("LocationRequest", "Request priority set to status code {0}, interval set to {1} ms", locRequest.Priority.ToString(), locRequest.Interval.ToString());

                    await LocationServices.FusedLocationApi.RequestLocationUpdates(apiClient, locRequest, this);
                    // Set only after the awaited request has returned.
                    locationUpdatesRequested = true;
                }
                else
                {
                    Log.Info("LocationClient", "Please wait for Client to connect");
                }
            };


        }

        protected override void OnPause()
        {
            base.OnPause();
            Log.Debug("OnPause", "OnPause called, stopping location updates");
            // Detaching here keeps the next OnResume from adding a second copy of each handler.
            compass.CompassChanged -= compassChangedHandler;
            GetMyLocationButton.Click -= getMyLocationClickHandler;
            compass.Stop();
            // Updates are removed before disconnecting because removal goes through the connected
            // client. The request flag stays set so that OnConnected resumes the updates later.
            if (apiClient.IsConnected)
            {
                LocationServices.FusedLocationApi.RemoveLocationUpdates(apiClient, this);
                apiClient.Disconnect();
            }
        }

        public void OnConnected(Android.OS.Bundle bundle)
        {
            Log.Info("LocationClient", "Now connected to client");
            // On a return to the screen, updates that the button started before the pause go on.
            if (locationUpdatesRequested)
            {
                LocationServices.FusedLocationApi.RequestLocationUpdates(apiClient, locRequest, this);
            }
        }

        public void OnDisconnected()
        {
            Log.Info("LocationClient", "Now disconnected from client");
        }

        /// <summary>
        /// Only logs; nothing here retries or starts a resolution.
        /// </summary>
        public void OnConnectionFailed(Android.Gms.Common.ConnectionResult result)
        {
            Log.Info("LocationClient", "Connection failed, attempting to reach google play services");
        }


        public void OnLocationChanged(Android.Locations.Location location)
        {
            Log.Debug("LocationClient", "Location updated");
            // Stored first because the distance below is measured from this fix.
            MyCurrentLocation = location;

            // The invariant culture keeps copied or sent text the same across cultures.
            DisplayCurrentLatitude.Text ="Latitude:"+ location.Latitude.ToString(CultureInfo.InvariantCulture);
            DisplayCurrentLongitude.Text ="Longitude:"+ location.Longitude.ToString(CultureInfo.InvariantCulture);
            DisplayCurrentAccuracy.Text = "Accuracy:" +string.Format("{0:0.0}", location.Accuracy.ToString().Replace(",", "."))+ " meters";

            try
            {

                // The target text is parsed again on every fix, so a pasted, typed or returned
                // target takes effect with the next update. Text of three characters or fewer only
                // shows the waiting message.
                if (RequiredLocation.Text.Length > 3)
                {
                    // Commas and spaces both become line breaks and empty pieces are dropped, so
                    // "40.5, -73.25" splits into "40.5" and "-73.25".
                    string rawData = RequiredLocation.Text.Replace(",", " ");
                    rawData = rawData.Replace(" ", "\n");
                    // Text with no separator keeps the "0" placeholders, which fail the digit test
                    // below and so keep the error message.
                    string[] targetLocationData = { "0", "0", "0" };
                    if (!(rawData.Contains("\n")))
                    {
                        ParsedTargetLocation.Text = "Target coordinates are incorrect.";
                    }
                    else
                    {
                        targetLocationData = rawData.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    }



                    // A hemisphere letter in both parts selects degrees-minutes-seconds parsing;
                    // text without these letters goes straight to the decimal path below.
                    if ((targetLocationData[0].Contains("N") && targetLocationData[1].Contains("E")) ||
                        (targetLocationData[0].Contains("N") && targetLocationData[1].Contains("W")) ||
                        (targetLocationData[0].Contains("S") && targetLocationData[1].Contains("E")) ||
                        (targetLocationData[0].Contains("S") && targetLocationData[1].Contains("W")))
                    {

                        // Too few digits here only writes to the console; the same test further
                        // down then shows the error message.
                        if ((Regex.Replace(targetLocationData[0], "[^0-9,.]", "").Length < 2) || (Regex.Replace(targetLocationData[1], "[^0-9,.]", "").Length < 2))
                        {
                            Console.WriteLine("Target coordinates are incorrect.");
                        }
                        else
                        {
                            int latSign = 1;
                            int lonSign = 1;

                            if (targetLocationData[0].Contains("S"))
                            {
                                latSign = -1;
                            }
                            if (targetLocationData[1].Contains("W"))
                            {
                                lonSign = -1;
                            }

                            targetLocationData[0] = targetLocationData[0].Replace("N", "");
                            targetLocationData[0] = targetLocationData[0].Replace("S", "");
                            targetLocationData[1] = targetLocationData[1].Replace("E", "");
                            targetLocationData[1] = targetLocationData[1].Replace("W", "");



                            // Each part must contain the degree, minute and second marks in that
                            // order. A missing mark or a wrong order gives a negative index or
                            // length, Substring throws, and the outer catch shows the error
                            // message.
                            int indexOfDegreeSignLat = targetLocationData[0].IndexOf("°");
                            int indexOfDegreeSignLon = targetLocationData[1].IndexOf("°");
                            int indexOfMinuteSignLat = targetLocationData[0].IndexOf("'");
                            int indexOfMinuteSignLon = targetLocationData[1].IndexOf("'");
                            int indexOfSecondSignLat = targetLocationData[0].IndexOf("\"");
                            int indexOfSecondSignLon = targetLocationData[1].IndexOf("\"");

                            string latDegrees = targetLocationData[0].Substring(0, indexOfDegreeSignLat);
                            string lonDegrees = targetLocationData[1].Substring(0, indexOfDegreeSignLon);
                            string latMin = targetLocationData[0].Substring((indexOfDegreeSignLat + 1), (indexOfMinuteSignLat - indexOfDegreeSignLat - 1));
                            string lonMin = targetLocationData[1].Substring((indexOfDegreeSignLon + 1), (indexOfMinuteSignLon - indexOfDegreeSignLon - 1));
                            string latSec = targetLocationData[0].Substring((indexOfMinuteSignLat + 1), (indexOfSecondSignLat - indexOfMinuteSignLat - 1));
                            string lonSec = targetLocationData[1].Substring((indexOfMinuteSignLon + 1), (indexOfSecondSignLon - indexOfMinuteSignLon - 1));

                            float latDegreesFloat = float.Parse(latDegrees, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            float lonDegreesFloat = float.Parse(lonDegrees, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            float latMinFloat = float.Parse(latMin, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            float lonMinFloat = float.Parse(lonMin, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            float latSecFloat = float.Parse(latSec, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            float lonSecFloat = float.Parse(lonSec, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                            // For 40°26'46"N 79°58'56"W, the latitude is 40 + 26/60 + 46/3600 ≈
                            // 40.44611 and the longitude is -(79 + 58/60 + 56/3600) ≈ -79.98222.
                            // Both are written back with seven decimals and a dot so the decimal
                            // path below reads them.
                            float latMinInDegrees = latMinFloat / 60;
                            float lonMinInDegrees = lonMinFloat / 60;
                            float latSecInDegrees = latSecFloat / 3600;
                            float lonSecInDegrees = lonSecFloat / 3600;


                            float newLatFloat = (latSign * (latDegreesFloat + latMinInDegrees + latSecInDegrees));
                            targetLocationData[0] = newLatFloat.ToString("0.0000000", System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                            float newLonFloat = (lonSign * (lonDegreesFloat + lonMinInDegrees + lonSecInDegrees));
                            targetLocationData[1] = newLonFloat.ToString("0.0000000", System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        }
                    }




                    // Each part needs at least two digits, commas or dots, so a lone "5" or "-5"
                    // fails.
                    if ((Regex.Replace(targetLocationData[0], "[^0-9,.]", "").Length < 2) || (Regex.Replace(targetLocationData[1], "[^0-9,.]", "").Length < 2))
                    {
                        ParsedTargetLocation.Text = "Target coordinates are incorrect.";
                    }
                    else
                    {


                        

                        //Parse target locaton
                        string targetRawLat = targetLocationData[0].Replace(".", ",");
                        string targetRawLon = targetLocationData[1].Replace(".", ",");
                        
                        // Dots have become commas, and every character other than digits, comma
                        // and minus is dropped, so "-73.25" ends up as "-73,25" for the parse
                        // below.
                        string targetStringLat = Regex.Replace(targetRawLat, "[^0-9,-]", "");
                        string targetStringLon = Regex.Replace(targetRawLon, "[^0-9,-]", "");
                        // The comma is the decimal separator here whatever the device culture.
                        var commaDecimal = new NumberFormatInfo { NumberDecimalSeparator = "," };
                        targetLatitude = Convert.ToDouble(targetStringLat, commaDecimal);
                        targetLongitude = Convert.ToDouble(targetStringLon, commaDecimal);
                        // A value still out of range in magnitude is parsed again from the text with
                        // its dot kept.
                        if ((Math.Abs(targetLatitude) > 90) || (Math.Abs(targetLongitude) > 180))
                        {
                            targetStringLat = Regex.Replace(targetLocationData[0], "[^0-9,.-]", "");
                            targetStringLon = Regex.Replace(targetLocationData[1], "[^0-9,.-]", "");
                            targetLatitude = Convert.ToDouble(targetStringLat);
                            targetLongitude = Convert.ToDouble(targetStringLon);
                        }



                        // The numbers are shown in the device's own number format.
                        ParsedTargetLocation.Text = "Navigating to target---> Latitude:" + targetLatitude + "\n Longitude:" + targetLongitude;
                        // Only the coordinates of TargetLocation change; they feed BearingTo
                        // below.
                        TargetLocation.Latitude = targetLatitude;
                        TargetLocation.Longitude = targetLongitude;


                        //Вычисление расстояния до цели
                        var myPosition = new LatLng(MyCurrentLocation.Latitude, MyCurrentLocation.Longitude);
                        var targetPosition = new LatLng(targetLatitude, targetLongitude);
                        // The distance comes back in kilometres, as the unit argument asks, and is
                        // shown times 1000 as meters with two decimals: 1.2345 km is shown as
                        // "1234.50 meters".
                        double HaversineDistanceBetweenPoints = Utils.HaversineDistance(myPosition, targetPosition, Utils.DistanceUnit.Kilometers);



                        // BearingTo can return a negative value, and negatives get 360 added, so
                        // -90 becomes 270 and matches the 0 to 360 compass headings.
                        targetBearing = Math.Round(location.BearingTo(TargetLocation));
                        if (location.BearingTo(TargetLocation) < 0) { targetBearing = Math.Round(location.BearingTo(TargetLocation) + 360); }

                        DistanceView.Text = "Distance: " + string.Format("{0:0.00}", (HaversineDistanceBetweenPoints * 1000)) + " meters";
                        ArrowImage.SetImageResource(Resource.Drawable.Arrow);



                    }
                }
                else
                {
                    ParsedTargetLocation.Text = "Waiting for target coordinates...";
                }
            }
            catch
            {
                // Any exception during parsing or the distance step ends here and shows the error,
                // while the arrow keeps using the bearing from the last good parse.
                ParsedTargetLocation.Text = "Target coordinates are incorrect.";
            }

        }

        public void OnConnectionSuspended(int cause)
        {
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (resultCode == Result.Ok)
            {

                // A result with Ok fills the target field from its "locData" extra; like pasted
                // text, it is parsed on the next location update.
                RequiredLocation.Text = data.GetStringExtra("locData");

            }
        }

    }
}
