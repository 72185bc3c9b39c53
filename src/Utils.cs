/*
 * Extension and helper math for great-circle distance: converts degrees to radians, then applies
 * the haversine formula to two LatLng points, using an Earth radius in miles or kilometres.
 */
using System;


namespace FusedLocationProvider
{
    static class Utils
    {
        public static double ToRadian(this double value)
        {
            return (Math.PI / 180) * value;
        }

        public enum DistanceUnit
        {
            Miles,
            Kilometers
        }

        public static double HaversineDistance(LatLng coord1, LatLng coord2, DistanceUnit unit)
        {
            // Mean Earth radius: 3960 miles or 6371 kilometres, chosen by the unit argument.
            double R = (unit == DistanceUnit.Miles) ? 3960 : 6371;

            var dlat = ((coord2.Latitude - coord1.Latitude).ToRadian());
            var dlon = ((coord2.Longitude - coord1.Longitude).ToRadian());

            var a = Math.Sin(dlat / 2) * Math.Sin(dlat / 2 ) + Math.Cos(coord1.Latitude.ToRadian()) * Math.Cos(coord2.Latitude.ToRadian()) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);

            // Clamping to 1 stops rounding error from pushing the value past Asin's domain. For
            // example, two points one degree of latitude apart give c ≈ 0.01745 rad, which times
            // 6371 is about 111.2 km.
            var c = 2 * Math.Asin(Math.Min(1, Math.Sqrt(a)));

            return R * c;
        }
    }
}
