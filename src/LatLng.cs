/*
 * Holds one latitude and longitude pair in degrees, passed to the distance calculation.
 */
namespace FusedLocationProvider
{
    public class LatLng
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public LatLng(double lat, double lng)
        {
            Latitude = lat;
            Longitude = lng;
        }

       
    }
}
