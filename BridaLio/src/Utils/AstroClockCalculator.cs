/*
 * Estimates the UTC times of sunrise and sunset for a calendar date and location with a
 * low-precision sunrise equation, returning them converted to local time. The date becomes a
 * Julian Day Number, from which the sun's anomaly, ecliptic longitude and declination are derived
 * in turn. Sunrise and Sunset then solve for the hour angle at which the sun sits 0.83 degrees
 * below the horizon and return a Julian date. Only that date's fraction of a day is kept.
 */
using System;

namespace BridaLio.Utils
{
 
    public class AstroClockCalculator
    {
        /// <summary>
        /// Integer-only Gregorian-to-Julian Day Number conversion. a is 1 for January and February,
        /// which moves them to the end of the previous year. Example: 1 Jan 2000 gives a=1, y=6799,
        /// m=10, returning 2451545, the epoch used below.
        /// </summary>
        private static int JulianJdn(int day, int month, int year)
        {
            int a, y, m;
            a = (14 - month) / 12;
            y = year + 4800 - a;
            m = month + 12 * a - 3;
            return day + (153 * m + 2) / 5 + 365 * y + y / 4 - y / 100 + y / 400 - 32045;
        }

        private static double DegToRad(double angle)
        {
            return Math.PI * angle / 180.0;
        }

        private static double RadToDeg(double angle)
        {
            return 180.0 * angle / Math.PI;
        }

        private static double FullCircle(double angle)
        {
            // The cast truncates toward zero, so 370 becomes 10 but -30 stays -30.
            return angle - ((int)(angle / 360.0)) * 360.0;
        }

        //MEAN ANOMALY OF THE EARTH         
        private static double EarthMeanAnomaly(double jdn)
        {
            // Counts days from the 2451545 epoch and advances the anomaly by about 0.9856 degrees
            // per day.
            return FullCircle(357.5291 + 0.98560028 * (jdn - 2451545));//returns DEG
        }



        //EQUATION OF CENTER OF THE EARTH
        private static double EarthEquationOfCenter(double mean_anomaly)
        {
            return (1.9148 * Math.Sin(DegToRad(mean_anomaly)) + 0.02 * Math.Sin(2 * DegToRad(mean_anomaly)) + 0.0003 * Math.Sin(3 * DegToRad(mean_anomaly)));//returns DEG         
        }



        //TRUE ANOMALY OF THE EARTH
        private static double EarthTrueAnomaly(double jdn)
        {
            return EarthMeanAnomaly(jdn) + EarthEquationOfCenter(EarthMeanAnomaly(jdn));//returns DEG
        }

        //ELIPTIC LONGITUDE OF EARTH       

        private static double ElipticLongitude(double trueAnomaly)
        {
            return FullCircle(trueAnomaly + 102.9372 + 180);//returns DEG
        }

        //CURRENT EARTH DEKLINATIOM
        private static double EarthDeclination(double eclipticLongitude)
        {
            // Uses a fixed axial tilt of 23.45 degrees.
            return RadToDeg(Math.Asin(Math.Sin(DegToRad(eclipticLongitude)) * Math.Sin(DegToRad(23.45))));//returns DEG         
        }

        //LOCAL HOUR ANGLE
        private static double Sunrise(double ln, double declination, double jdn, double lw, double meanAnomaly)
        {
            // When the sun never crosses that altitude, as in polar day or night, the Acos
            // argument leaves [-1, 1]. The resulting NaN flows through to a null result.
            double lha = -FullCircle(RadToDeg((Math.Acos((Math.Sin(DegToRad(-0.83)) - Math.Sin(DegToRad(ln)) * Math.Sin(DegToRad(declination))) / (Math.Cos(DegToRad(ln)) * Math.Cos(DegToRad(declination)))))));//DEG       

            return 2451545.0009 + (lha + lw) / 360.0 + ((int)((jdn - 2451545 - 0.0009) / 1 - (lha + lw) / 360)) + 0.0053 * Math.Sin(DegToRad(meanAnomaly)) - 0.0069 * Math.Sin(DegToRad(2 * FullCircle((meanAnomaly + 102.9372 + 180))));//returns DEG       
        }




        //LOCAL HOUR ANGLE
        private static double Sunset(double ln, double declination, double jdn, double lw, double meanAnomaly)
        {
            double lha = FullCircle(RadToDeg((Math.Acos((Math.Sin(DegToRad(-0.83)) - Math.Sin(DegToRad(ln)) * Math.Sin(DegToRad(declination))) / (Math.Cos(DegToRad(ln)) * Math.Cos(DegToRad(declination)))))));//DEG         
            // This differs from Sunrise by whole days, which drop out because the caller keeps
            // only the fraction.
            return (2451547.0009 + (lha + lw) / 360 + ((int)((jdn - 2451545 - 0.0009) / 1 - (lha + lw) / 360)) + 0.0053 * Math.Sin(DegToRad(meanAnomaly)) - 0.0069 * Math.Sin(DegToRad(2 * FullCircle((meanAnomaly + 102.9372 + 180)))));//returns DEG     
        }



        public static void CalculateSunriseSunsetUniversalTime(DateTime localDate, double longitude, double latitude, out DateTime? outAstroSunrise, out DateTime? outAstroSunset)
        {
            double ln = latitude;
            double lw = longitude;

            double trueAnomaly;
            double eclipicLongitude;
            double declination;
            double rise = 0, set = 0;

            int jdn = JulianJdn(localDate.Day, localDate.Month, localDate.Year);

            trueAnomaly = EarthTrueAnomaly(jdn);
            eclipicLongitude = ElipticLongitude(trueAnomaly);
            declination = EarthDeclination(eclipicLongitude);

            // Longitude is negated before the equation uses it.
            rise = Sunrise(ln, declination, jdn, lw * -1, trueAnomaly);
            // Julian days begin at noon, so the half-day shift turns the fraction into time since
            // midnight. Example: 2451545.25 becomes 0.75, which is 18:00 UTC.
            double sunriseFraction = rise - ((int)rise) > 0.5 ? rise - ((int)rise) - 0.5 : rise - ((int)rise) + 0.5;

            set = Sunset(ln, declination, jdn, lw * -1, trueAnomaly);
            double sunsetFraction = set - ((int)set) > 0.5 ? set - ((int)set) - 0.5 : set - ((int)set) + 0.5;

            // The time is placed on the calendar date of localDate, taken as UTC, and then
            // converted to local time.
            outAstroSunrise = Double.IsNaN(sunriseFraction) ? default(DateTime?) : DateTime.SpecifyKind(localDate.Date, DateTimeKind.Utc).Add(TimeSpan.FromDays(sunriseFraction % 1)).ToLocalTime();
            // The % 1 folds a fraction of exactly 1.0 back to midnight of the same date.
            outAstroSunset = Double.IsNaN(sunsetFraction) ? default(DateTime?) : DateTime.SpecifyKind(localDate.Date, DateTimeKind.Utc).Add(TimeSpan.FromDays(sunsetFraction % 1)).ToLocalTime();
        }
    }
}
