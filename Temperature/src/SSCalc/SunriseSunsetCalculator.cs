using System;

namespace SSCalc
{
    /// <summary>
    /// Some static functions to calculate the sunrise and sunset times.
    /// </summary>
    public class SunriseSunsetCalculator
    {
        /// <summary>
        /// Sunrise/Sunset struct
        /// </summary>
        public struct SunInfo
        {
            /// <summary>
            /// A DateTime to represent the time of sunrise.
            /// </summary>
            public DateTime Sunrise;

            /// <summary>
            /// A DateTime to represent the time of sunset.
            /// </summary>
            public DateTime Sunset;

            /// <summary>
            /// Constructor for the structure
            /// </summary>
            /// <param name="rise">The sunrise time to store</param>
            /// <param name="sset">The sunset time to store</param>
            public SunInfo(DateTime rise, DateTime sset)
            {
                this.Sunrise = rise;
                this.Sunset = sset;
            }
        }
        
        /// <summary>
        /// An enumeration for the different thresholds of sunrise and sunset.
        /// </summary>
        public enum SunThreshold
        {
            /// <summary>From top edge of sun above horizon</summary>
            Official,
            
            /// <summary> From center of sun above horizon</summary>
            Civil,
            
            /// <summary>From bottom edge of sun above horizon</summary>
            Nautical,
            
            /// <summary>From bottom edge of sun below horizon</summary>
            Astronomical
        }

        /// <summary>
        /// Translates the sun threshold to a double-value for the small-angle equations.
        /// </summary>
        /// <param name="s">The threshold to translate</param>
        /// <returns>The radian value of the threshold</returns>
        private static double ThreshToDouble(SunThreshold s)
        {
            // values in degrees : 90.83,96,102,108
            switch (s)
            {
                case SunThreshold.Official:
                    return 1.585340737228183; // 90.83 degrees to radians

                case SunThreshold.Civil:
                    return 1.6755160819145565; // 96 degrees to radians

                case SunThreshold.Nautical:
                    return 1.7802358370342162; // 102 degrees to radians

                case SunThreshold.Astronomical:
                    return 1.8849555921538759; // 108 degrees to radians

                default:
                    throw new Exception("Unknown SunThreshold value " + s.ToString());
            }
        }

        /// <summary>
        /// Calculates the sunrise and sunset times on a certain day at a certain location
        /// with a threshold specified.
        /// </summary>
        /// <param name="day">The day on which to calculate</param>
        /// <param name="offset">GMT offset</param>
        /// <param name="latit">Latitude of the place to calculate for</param>
        /// <param name="longit">Longitude of the place to calculate for</param>
        /// <param name="zenith">The zenith of the sun to meet for sunrise/sunset to occur</param>
        /// <returns>SunInfo containing the sunrise and sunset times.</returns>
        public static SunInfo GetSunInformation(DateTime day, double offset, double latit, double longit, SunThreshold zenith)
        {
            // day of the year
            int N = 275 * day.Month / 9 - (day.Month + 9) / 12 * (1 + (day.Year - 4 * (day.Year / 4) + 2) / 3) + day.Day - 30;

            // longitude in hours to approximate time
            double longitToHours = longit / 15;

            // times : midnight and noon
            double sunriseT = ((double)N) + ((6 - longitToHours) / 24);
            double sunsetT = ((double)N) + ((18 - longitToHours) / 24);

            // translate threshold
            double thresh = ThreshToDouble(zenith);

            // calculate sunrise, then sunset and construct SunInfo structure to return
            return new SunInfo(
                computeTime(day, offset, N, latit, longit, sunriseT, true, thresh),
                computeTime(day, offset, N, latit, longit, sunsetT, false, thresh));
        }
        
        /// <summary>
        /// Computes the time for either a sunrise or a sunset based on some inputs.
        /// This function is used by the above GetSunInformation to do its work.
        /// </summary>
        /// <param name="day">The date to compute for</param>
        /// <param name="offset">The timezone offset from GMT</param>
        /// <param name="N">The day-number beginning first of January = 0</param>
        /// <param name="latit">The latitude of the location to calculate for</param>
        /// <param name="longit">The longitude of the location to calculate for</param>
        /// <param name="t">A time for noon or midnight based on if computing rise or set resp.</param>
        /// <param name="isRise">True if computing sunrise time. False if computing sunset time.</param>
        /// <param name="zenith">The zenith (threshold) of the sun</param>
        /// <returns>The time found</returns>
        private static DateTime computeTime(
            DateTime day,
            double offset,
            int N,
            double latit, double longit,
            double t,
            bool isRise,
            double zenith)
        {
            // mean anomaly of the sun
            double M = 0.9856 * t - 3.289;
            // in radians
            double M_rads = M * Math.PI / 180;

            // Sun's true longitude
            double lambda = M + 1.916 * Math.Sin(M_rads) + 0.02 * Math.Sin(2 * M_rads) + 282.634;
            if (lambda < 0) lambda += 360;
            if (lambda >= 360) lambda -= 360;
            // in radians
            double lambda_rads = lambda * Math.PI / 180;

            // Sun's right ascension
            double RA = Math.Atan(0.91764 * Math.Tan(lambda_rads)) * 180 / Math.PI;
            if (RA < 0) RA += 360;
            if (RA >= 360) RA -= 360;

            // quadrant of the RA should equal that of lambda, so
            int lquadr = ((int)(lambda / 90)) * 90;
            int raquadr = ((int)(RA / 90)) * 90;
            RA += lquadr - raquadr;

            // convert to hours
            RA /= 15;

            // sine of the declination
            double sinDec = 0.39782 * Math.Sin(lambda_rads);

            // cosine of declination
            double cosDec = Math.Cos(Math.Asin(sinDec));
            double latit_rads = (Math.PI * latit) / 180;

            // Sun's local hour angle
            double cosH = (Math.Cos(zenith) - (sinDec * Math.Sin(latit_rads))) / (cosDec * Math.Cos(latit_rads));

            // the sun never rises (polar night): no rise and no set
            if (cosH > 1)
            {
                return DateTime.MinValue; // error value
            }

            // the sun never sets (midnight sun): no rise and no set
            if (cosH < -1)
            {
                return DateTime.MaxValue; // error value
            }

            double H;
            if (isRise)
            {
                H = 360.0 - Math.Acos(cosH) * 180 / Math.PI;
            }
            else
            {
                H = Math.Acos(cosH) * 180 / Math.PI;
            }
            H /= 15;

            // local mean time of rise/set
            t = H + RA - (0.06571 * t) - 6.622;

            // adjust to UT
            double UT = t - (longit / 15);
            if (UT < 0) UT += 24;
            if (UT >= 24) UT -= 24;

            // construct result, set timezone from the offset and round it
            DateTime result = new DateTime(day.Year, day.Month, day.Day, (int)UT, (int)(60.0 * (UT % 1)), 0);
            offset = Math.Round(offset, 0);
            return result.ToLocalTime().AddHours(offset);
        }
    }
}
