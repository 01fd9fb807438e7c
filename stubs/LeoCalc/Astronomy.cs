// Stand-in for LeoCalc.Astronomy, part of the calculation engine of the outside library LeoCalc, which
// can't be had. A plain model, not an ephemeris: mean circular orbits since the J2000 epoch (the Moon
// with its main inequality), the ascendant from the local sidereal time and the latitude, and a
// precessing ayanamsa. The other stand-ins of the engine take their positions from here.
using System;

namespace LeoCalc
{
    public class Astronomy
    {
        // Ayanamsa codes by index: Lahiri, Raman, Krishnamurti, Sayana (none), Fagan-Bradley.
        const string AyanamsaCodes = "LRKSF";
        static readonly double[] AyanamsaAtJ2000 = { 23.853, 22.410, 23.760, 0.0, 24.736 };

        // Bodies by planet number: 1 Sun, 2 Moon, 3 Mars, 4 Mercury, 5 Jupiter, 6 Venus, 7 Saturn,
        // 8 Rahu, 9 Ketu, 10 Uranus, 11 Neptune, 12 Pluto. Heliocentric mean longitude at J2000,
        // daily motion, distance (AU), inclination and node of the planets; the Earth is last.
        static readonly int[] Orbiting = { 3, 4, 5, 6, 7, 10, 11, 12 };
        static readonly double[,] Elements =
        {
            { 355.433, 0.524033, 1.524, 1.850, 49.558 },
            { 252.251, 4.092339, 0.387, 7.005, 48.331 },
            { 34.351, 0.083091, 5.203, 1.303, 100.464 },
            { 181.980, 1.602131, 0.723, 3.395, 76.680 },
            { 50.077, 0.033494, 9.537, 2.485, 113.665 },
            { 314.055, 0.011733, 19.19, 0.773, 74.006 },
            { 304.349, 0.005981, 30.07, 1.770, 131.784 },
            { 238.930, 0.003968, 39.48, 17.140, 110.300 },
            { 100.464, 0.985609, 1.000, 0.0, 0.0 },
        };
        // Orb of combustion from the Sun, by planet number (0 = never combust).
        static readonly double[] CombustOrb = { 0, 0, 12, 17, 14, 11, 10, 15, 0, 0, 0, 0, 0 };
        internal const double Rad = Math.PI / 180.0;

        public static char GetAyanamsaChar(byte index)
        {
            return AyanamsaCodes[index % AyanamsaCodes.Length];
        }

        public int GetAyanamsaIndex(char name)
        {
            return Math.Max(0, AyanamsaCodes.IndexOf(char.ToUpperInvariant(name)));
        }

        /// <summary>
        /// Computes the active set's positions at its birth moment: PlanetDegree[0] is the
        /// ascendant and [1..12] the bodies, all sidereal degrees 0..360; PlanetSpeed in degrees a
        /// day; Retro and Combust 0 or 1.
        /// </summary>
        public void SetAstroData()
        {
            SetClass set = GlobalFunction.ActiveSet;
            double jd = BirthJd(set);
            double[] now = Sidereal(jd, set), next = Sidereal(jd + 1.0, set);
            set.PlanetDegree = now;
            set.PlanetSpeed = new double[13];
            set.Retro = new byte[13];
            set.Combust = new byte[13];
            for (int i = 1; i <= 12; i++)
            {
                set.PlanetSpeed[i] = Wrap180(next[i] - now[i]);
                set.Retro[i] = (byte)(set.PlanetSpeed[i] < 0 ? 1 : 0);
                set.Combust[i] = (byte)(Math.Abs(Wrap180(now[i] - now[1])) < CombustOrb[i] ? 1 : 0);
            }
            set.PlanetSpeed[0] = Wrap180(next[0] - now[0]);
            set.PlanetDegreeCalcFlag = true;
        }

        /// <summary>Sidereal ascendant [0] and bodies [1..12] at a Julian day, for the set's place.</summary>
        internal static double[] Sidereal(double jd, SetClass set)
        {
            double[] lon = new double[13], dist = new double[13], lat = new double[13];
            Bodies(jd, lon, dist, lat);
            double mc;
            lon[0] = Ascendant(jd, Angle(set.Latitude), Angle(set.Longitude), out mc);
            double ayanamsa = Ayanamsa(jd);
            for (int i = 0; i <= 12; i++) lon[i] = Norm(lon[i] - ayanamsa);
            return lon;
        }

        /// <summary>Tropical geocentric longitude, distance (AU) and latitude of bodies 1..12.</summary>
        internal static void Bodies(double jd, double[] lon, double[] dist, double[] lat)
        {
            double d = jd - 2451545.0;
            double earthL = (Elements[8, 0] + Elements[8, 1] * d) * Rad;
            double ex = Math.Cos(earthL), ey = Math.Sin(earthL);
            lon[1] = Norm(earthL / Rad + 180.0);
            dist[1] = 1.0;
            double node = Norm(125.0445 - 0.0529538 * d);
            double anomaly = (134.963 + 13.064993 * d) * Rad;
            lon[2] = Norm(218.316 + 13.176396 * d + 6.289 * Math.Sin(anomaly));
            dist[2] = 0.002570 * (1.0 - 0.0549 * Math.Cos(anomaly));
            lat[2] = 5.145 * Math.Sin((lon[2] - node) * Rad);
            lon[8] = node;
            lon[9] = Norm(node + 180.0);
            dist[8] = dist[9] = dist[2];
            for (int k = 0; k < Orbiting.Length; k++)
            {
                double l = (Elements[k, 0] + Elements[k, 1] * d) * Rad, a = Elements[k, 2];
                double x = a * Math.Cos(l) - ex, y = a * Math.Sin(l) - ey;
                double z = a * Math.Sin(Elements[k, 3] * Rad) * Math.Sin(l - Elements[k, 4] * Rad);
                int p = Orbiting[k];
                lon[p] = Norm(Math.Atan2(y, x) / Rad);
                dist[p] = Math.Sqrt(x * x + y * y + z * z);
                lat[p] = Math.Atan2(z, Math.Sqrt(x * x + y * y)) / Rad;
            }
        }

        /// <summary>Tropical ascendant from the local sidereal time and the latitude; mc is the midheaven.</summary>
        internal static double Ascendant(double jd, double latitude, double longitude, out double mc)
        {
            double ramc = Norm(280.46061837 + 360.98564736629 * (jd - 2451545.0) + longitude) * Rad;
            double e = 23.4393 * Rad;
            mc = Norm(Math.Atan2(Math.Sin(ramc), Math.Cos(ramc) * Math.Cos(e)) / Rad);
            return Norm(Math.Atan2(Math.Cos(ramc), -(Math.Sin(ramc) * Math.Cos(e) + Math.Tan(latitude * Rad) * Math.Sin(e))) / Rad);
        }

        /// <summary>The chosen ayanamsa, precessing 50.29" a year from its J2000 value.</summary>
        internal static double Ayanamsa(double jd)
        {
            int index = GlobalFunction.OptAyanamsaIndex % AyanamsaAtJ2000.Length;
            if (AyanamsaAtJ2000[index] == 0.0) return 0.0;
            return AyanamsaAtJ2000[index] + (jd - 2451545.0) / 365.25 * 50.29 / 3600.0;
        }

        /// <summary>Universal-time Julian day of the set's date and time of birth.</summary>
        internal static double BirthJd(SetClass set)
        {
            double hours = set.TOB.Hour + set.TOB.Minute / 60.0 + set.TOB.Second / 3600.0;
            return JulianDay(set.DOB.Year, set.DOB.Month, set.DOB.Day, hours - Angle(set.Zone) / 15.0 - set.TCor);
        }

        internal static double JulianDay(int year, int month, int day, double hours)
        {
            if (month <= 2) { year -= 1; month += 12; }
            int a = (int)Math.Floor(year / 100.0);
            return Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + 2 - a + a / 4 - 1524.5 + hours / 24.0;
        }

        /// <summary>Signed degrees of a place angle: south and west are negative.</summary>
        internal static double Angle(LatLongType value)
        {
            double degrees = value.Degree + value.Minute / 60.0 + value.Second / 3600.0;
            char direction = char.ToUpperInvariant(value.Direction);
            return direction == 'S' || direction == 'W' ? -degrees : degrees;
        }

        /// <summary>Sign 1..12 of a longitude.</summary>
        internal static byte Sign(double longitude)
        {
            return (byte)(Math.Floor(Norm(longitude) / 30.0) + 1);
        }

        internal static double Norm(double angle)
        {
            angle %= 360.0;
            return angle < 0 ? angle + 360.0 : angle;
        }

        internal static double Wrap180(double angle)
        {
            angle = Norm(angle);
            return angle > 180.0 ? angle - 360.0 : angle;
        }

        /// <summary>Longitudes of the active set, calculated first when its flag is clear.</summary>
        internal static double[] Natal()
        {
            if (!GlobalFunction.ActiveSet.PlanetDegreeCalcFlag) new Astronomy().SetAstroData();
            return GlobalFunction.ActiveSet.PlanetDegree;
        }
    }
}
