// Stand-in for Google Play services (Xamarin.GooglePlayServices.Location): its availability check,
// the API client and the fused location provider, fed by the stand-in phone's fixes.
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Common.Apis;
using Android.OS;
using Stubs;

namespace Android.Gms.Common
{
    public class ConnectionResult
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
    }

    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) =>
            Phone.PlayServicesPresent ? ConnectionResult.Success : ConnectionResult.ServiceMissing;

        /// <summary>A missing Play services app can be installed by the user.</summary>
        public bool IsUserResolvableError(int errorCode) => errorCode == ConnectionResult.ServiceMissing;

        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "SERVICE_MISSING";
    }
}

namespace Android.Gms.Common.Apis
{
    public class Api { }

    public class GoogleApiClient
    {
        readonly IConnectionCallbacks callbacks;

        GoogleApiClient(IConnectionCallbacks callbacks) => this.callbacks = callbacks;

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = true;
            // OnConnected runs inside Connect here and connecting never fails, whereas the real
            // client connects asynchronously.
            callbacks.OnConnected(null);
        }

        public void Disconnect() => IsConnected = false;

        public interface IConnectionCallbacks
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener
        {
            void OnConnectionFailed(ConnectionResult result);
        }

        public class Builder
        {
            readonly IConnectionCallbacks callbacks;

            /// <summary>
            /// The failure listener is dropped, and AddApi below ignores its argument.
            /// </summary>
            public Builder(Context context, IConnectionCallbacks connectedListener, IOnConnectionFailedListener connectionFailedListener) =>
                callbacks = connectedListener;

            public Builder AddApi(Api api) => this;

            public GoogleApiClient Build() => new GoogleApiClient(callbacks);
        }
    }
}

namespace Android.Gms.Location
{
    public interface ILocationListener
    {
        void OnLocationChanged(Android.Locations.Location location);
    }

    public class LocationRequest
    {
        public const int PriorityHighAccuracy = 100;

        public int Priority { get; private set; }
        public long Interval { get; private set; }
        public long FastestInterval { get; private set; }

        public LocationRequest SetPriority(int priority) { Priority = priority; return this; }
        public LocationRequest SetInterval(long millis) { Interval = millis; return this; }
        public LocationRequest SetFastestInterval(long millis) { FastestInterval = millis; return this; }
    }

    public class FusedLocationProviderApi
    {
        public Android.Locations.Location GetLastLocation(GoogleApiClient client) => Phone.LastFix;

        /// <summary>Registers the listener for the phone's fixes; the result is already done.</summary>
        public Task RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
        {
            // The request is only recorded: its priority and intervals pace nothing, and fixes
            // arrive only when the host calls Phone.Fix.
            Phone.LocationRequest = request;
            if (!Phone.LocationListeners.Contains(listener)) Phone.LocationListeners.Add(listener);
            return Task.CompletedTask;
        }

        /// <summary>The listener gets no more fixes; the result is already done.</summary>
        public Task RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
        {
            Phone.LocationListeners.Remove(listener);
            return Task.CompletedTask;
        }
    }

    public static class LocationServices
    {
        public static Api API { get; } = new Api();
        public static FusedLocationProviderApi FusedLocationApi { get; } = new FusedLocationProviderApi();
    }
}
