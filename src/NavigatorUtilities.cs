/*
 * Holds two static helpers: turning a null string into an empty one, and the great-circle distance
 * on a sphere with a radius of 6371 km.
 */
using System;

namespace Navigator.Brivetia.Services.FuelFunctions2
{
    public static class NavigatorUtilities
    {
        public static string TestNull(string xValue)
        {
            return xValue ?? string.Empty;
        }

        /// <summary>
        /// Длина дуги большого круга между двумя точками (градусы) в километрах.
        /// </summary>
        public static double SegmentLength(decimal Longitude1, decimal Latitude1, decimal Longitude2, decimal Latitude2)
        {
            double f1 = (double)Latitude1 * Math.PI / 180.0;
            double f2 = (double)Latitude2 * Math.PI / 180.0;
            double df = f2 - f1;
            double dl = (double)(Longitude2 - Longitude1) * Math.PI / 180.0;
            // a is the haversine of the central angle. Two points on one meridian that are one
            // degree of latitude apart give about 111.2 km.
            double a = Math.Sin(df / 2) * Math.Sin(df / 2) + Math.Cos(f1) * Math.Cos(f2) * Math.Sin(dl / 2) * Math.Sin(dl / 2);
            return 6371.0 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}
