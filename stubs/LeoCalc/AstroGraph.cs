// Stand-in for the astrograph calculation of the outside calculation engine (LeoCalc), which can't be
// had. Each bar is the share of the nine transiting bodies (1..9) that stand in a favourable house
// (classical gochar) counted from the active person's natal Moon (category 1), ascendant (2) or Sun
// (3), at each moment of the asked span.
using System;
using System.Linq;

namespace LeoCalc
{
    public class AstroGraph
    {
        // Favourable houses of transit for bodies 1..9 (Sun, Moon, Mars, Mercury, Jupiter, Venus,
        // Saturn, Rahu, Ketu).
        static readonly int[][] GoodHouses =
        {
            new int[0], new[] { 3, 6, 10, 11 }, new[] { 1, 3, 6, 7, 10, 11 }, new[] { 3, 6, 11 },
            new[] { 2, 4, 6, 8, 10, 11 }, new[] { 2, 5, 7, 9, 11 }, new[] { 1, 2, 3, 4, 5, 8, 9, 11, 12 },
            new[] { 3, 6, 11 }, new[] { 3, 6, 11 }, new[] { 3, 6, 11 },
        };

        /// <summary>Start date of the graph (day, month 1..12, year); the titles read it back.</summary>
        public DtType cDOB;
        /// <summary>1 natal Moon, 2 ascendant, 3 Sun as the reference of the transits.</summary>
        public int GraphCategory = 2;
        int monthlyPoints = 15, dayStep = 2;
        double clockHours;

        public int SetMonthlyGraphNoOfDays { set { monthlyPoints = value; } }
        public int SetAddNoOfDaysInMonth { set { dayStep = value; } }

        /// <summary>Takes the time of day from the clock; the date stays cDOB.</summary>
        public void SetAGraphCurrentDateTime()
        {
            clockHours = DateTime.Now.TimeOfDay.TotalHours;
        }

        /// <summary>
        /// mode 1: the 24 hours of cDOB (labels 0..23); 2, 3: SetMonthlyGraphNoOfDays days of cDOB's
        /// month, SetAddNoOfDaysInMonth apart (labels the day); 4: the 12 months of cDOB's year
        /// (labels the month index 0..11); 5: ten years from cDOB's (labels the year). Values 0..100.
        /// </summary>
        public void ShowAstrograph(byte mode, ref int[] values, ref string[] labels, ref byte count)
        {
            DateTime start = new DateTime(cDOB.Year, cDOB.Month, cDOB.Day).AddHours(clockHours);
            DateTime[] moments;
            if (mode == 2 || mode == 3)
                moments = Enumerable.Range(0, monthlyPoints).Select(i => start.AddDays(1 - cDOB.Day + i * dayStep)).ToArray();
            else if (mode == 4)
                moments = Enumerable.Range(0, 12).Select(i => new DateTime(cDOB.Year, i + 1, 15)).ToArray();
            else if (mode == 5)
                moments = Enumerable.Range(0, 10).Select(i => new DateTime(cDOB.Year + i, 7, 1)).ToArray();
            else
                moments = Enumerable.Range(0, 24).Select(i => start.Date.AddHours(i)).ToArray();
            count = (byte)moments.Length;
            values = new int[moments.Length];
            labels = new string[moments.Length];
            SetClass set = GlobalFunction.ActiveSet;
            double[] natal = Astronomy.Natal();
            int reference = Astronomy.Sign(natal[GraphCategory == 2 ? 0 : GraphCategory == 3 ? 1 : 2]);
            for (int i = 0; i < moments.Length; i++)
            {
                DateTime t = moments[i];
                double[] transit = Astronomy.Sidereal(Astronomy.JulianDay(t.Year, t.Month, t.Day, t.TimeOfDay.TotalHours - Astronomy.Angle(set.Zone) / 15.0 - set.TCor), set);
                int good = 0;
                for (int p = 1; p <= 9; p++)
                    if (GoodHouses[p].Contains((Astronomy.Sign(transit[p]) - reference + 12) % 12 + 1)) good++;
                values[i] = good * 100 / 9;
                labels[i] = mode == 2 || mode == 3 ? t.Day.ToString() : mode == 4 ? i.ToString() : mode == 5 ? t.Year.ToString() : t.Hour.ToString();
            }
        }
    }
}
