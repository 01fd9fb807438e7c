// Stand-in for LeoCalc.LeoChart, part of the calculation engine of the outside library LeoCalc, which
// can't be had. It turns the active set's degrees (Astronomy) into the sign arrays the chart draws.
using System;

namespace LeoCalc
{
    public class LeoChart
    {
        // Lord (planet number) of each sign 1..12.
        static readonly byte[] SignLord = { 0, 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };

        /// <summary>
        /// houseCodes[0] is the ascendant's sign and [1..12] the bodies' signs (1..12) in the chart
        /// the mode asks for: modes 1..60 the division of that number (others the birth chart), 81
        /// the arudha padas of houses 1..12, 82 the ten upagrahas. planetPositions holds the birth
        /// chart signs, and horaryHouses[1..12] the sign of each house cusp. Mode 65 gives the chart of
        /// the year GlobalFunction.LKVarshYear: each body moved on one sign for each year of age.
        /// </summary>
        public void ShowChart(byte mode, ref byte[] houseCodes, ref byte[] planetPositions, ref byte[] horaryHouses)
        {
            double[] degree = Astronomy.Natal();
            houseCodes = new byte[13];
            planetPositions = new byte[13];
            horaryHouses = new byte[13];
            int division = mode >= 1 && mode <= 60 ? mode : 1;
            for (int i = 0; i <= 12; i++)
            {
                planetPositions[i] = Astronomy.Sign(degree[i]);
                houseCodes[i] = (byte)(Math.Floor(degree[i] * division / 30.0) % 12 + 1);
            }
            double[] cusps = House_KP.Cusps();
            for (int k = 1; k <= 12; k++) horaryHouses[k] = Astronomy.Sign(cusps[k]);
            if (mode == 81)
            {
                for (int h = 1; h <= 12; h++)
                {
                    int sign = (planetPositions[0] + h - 2) % 12 + 1;
                    int lordSign = planetPositions[SignLord[sign]];
                    houseCodes[h] = (byte)((2 * lordSign - sign + 24 - 1) % 12 + 1);
                }
            }
            else if (mode == 65)
            {
                int age = GlobalFunction.LKVarshYear - GlobalFunction.ActiveSet.DOB.Year;
                for (int i = 1; i <= 12; i++) houseCodes[i] = (byte)(((planetPositions[i] - 1 + age) % 12 + 12) % 12 + 1);
            }
            else if (mode == 82)
            {
                double[] points = Upagrahas(degree[1]);
                for (int u = 1; u <= 12; u++) houseCodes[u] = u <= 10 ? Astronomy.Sign(points[u]) : (byte)0;
            }
        }

        public void ShowChart(byte mode, ref byte[] houseCodes, ref byte[] planetPositions, ref byte[] horaryHouses, ref VarshPhal varshPhal)
        {
            ShowChart(mode, ref houseCodes, ref planetPositions, ref horaryHouses);
        }

        /// <summary>
        /// Upagrahas 1..10: five from the Sun's longitude (Dhuma, Vyatipata, Parivesha, Indrachapa,
        /// Upaketu), then the ascendant rising at the day-parts of the Sun, Mars, Mercury, Jupiter
        /// and Saturn (Kala, Mrityu, Ardhaprahara, Yamaghantaka, Gulika) on the weekday of birth.
        /// </summary>
        static double[] Upagrahas(double sun)
        {
            double[] points = new double[11];
            points[1] = sun + 133.0 + 1.0 / 3.0;
            points[2] = 360.0 - points[1];
            points[3] = points[2] + 180.0;
            points[4] = 360.0 - points[3];
            points[5] = points[4] + 16.0 + 2.0 / 3.0;
            SetClass set = GlobalFunction.ActiveSet;
            double jd = Astronomy.BirthJd(set), longitude = Astronomy.Angle(set.Longitude);
            int weekday = (int)(Math.Floor(jd + 1.5) % 7);
            double sunrise = Math.Floor(jd + 0.5) - 0.5 + (6.0 - longitude / 15.0) / 24.0;
            int[] dayLord = { 0, 2, 3, 4, 6 };
            for (int u = 0; u < 5; u++)
            {
                int part = (dayLord[u] - weekday + 7) % 7;
                points[6 + u] = Astronomy.Sidereal(sunrise + part * 1.5 / 24.0, set)[0];
            }
            return points;
        }
    }
}
