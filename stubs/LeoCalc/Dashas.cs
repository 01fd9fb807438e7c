// Stand-in for LeoCalc.Dashas, part of the calculation engine of the outside library LeoCalc, which
// can't be had. Periods from the Moon's nakshatra at birth: Vimshottari (lords are planet numbers
// 1..9), Yogini for kind 7 (lords 1..8) and a sign dasha from the ascendant for kinds 8 and 9 (lords
// are signs 1..12); every other kind is given Vimshottari. Sub-periods share out their parent in
// proportion to the years of each lord, starting from the parent's lord.
//
// Layout of values (45 slots), as the dasha table reads it: [6..8] balance at birth in years,
// months, days and [14] its lord; [15..18] the lords of levels 1..4 running at the reference date;
// [20] the start of the listed periods and [20 + 2k] the end of period k, [19 + 2k] its lord
// (k = 1..count). Dates are Julian days in the person's local time (as DtType.NumToDateType and
// TmType.NumToTimeType read them), clamped to the birth; unused date slots hold -9.999999999E+09.
// count = number of periods listed.
using System;
using System.Collections.Generic;

namespace LeoCalc
{
    public class Dashas
    {
        const double NoDate = -9.999999999E+09, YearDays = 365.25;
        static readonly int[] VimshottariLords = { 9, 6, 1, 2, 3, 8, 5, 7, 4 };
        static readonly double[] VimshottariYears = { 7, 20, 6, 10, 7, 18, 16, 19, 17 };
        static readonly double[] YoginiYears = { 1, 2, 3, 4, 5, 6, 7, 8 };
        static readonly byte[] SignLord = { 0, 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };

        struct Period
        {
            public int Lord;
            public double Start, Days;
        }

        /// <summary>
        /// The periods of level viewMode (1..5) within those running at the reference date: now
        /// for calcMode 1, the birth otherwise. subMode moves the enclosing period by that many.
        /// </summary>
        public void CallDashaCalc(short calcMode, sbyte subMode, byte viewMode, int dashaKind, ref double[] values, ref int count)
        {
            double birth = Astronomy.BirthJd(GlobalFunction.ActiveSet);
            Calc(calcMode == 1 ? DateTime.UtcNow.ToOADate() + 2415018.5 : birth, subMode, viewMode, dashaKind, ref values, ref count);
        }

        /// <summary>Periods running at the given date.</summary>
        public void CallDashaCalc(DtType date, short calcMode, sbyte subMode, byte viewMode, int dashaKind, ref double[] values, ref int count)
        {
            Calc(Astronomy.JulianDay(date.Year, date.Month, date.Day, 12.0), subMode, viewMode, dashaKind, ref values, ref count);
        }

        public void CallDashaCalc(sbyte subMode, byte viewMode, int dashaKind, ref double[] values, ref int count)
        {
            CallDashaCalc(0, subMode, viewMode, dashaKind, ref values, ref count);
        }

        public void CallDashaCalc(byte viewMode, int dashaKind, ref double[] values, ref int count)
        {
            CallDashaCalc(0, 0, viewMode, dashaKind, ref values, ref count);
        }

        /// <summary>
        /// Balance of the birth period by the time the Moon takes through its nakshatra (bhayat
        /// against bhabhog) rather than by its longitude: years, months, days. The birth moment is
        /// the active set's, moved to dob; value (the balance by longitude) is not needed for it.
        /// </summary>
        public double[] GetBhayatBhabhogBalanceDasha(DtType dob, double value)
        {
            SetClass set = GlobalFunction.ActiveSet;
            double birth = Astronomy.BirthJd(set) + Astronomy.JulianDay(dob.Year, dob.Month, dob.Day, 0) - Astronomy.JulianDay(set.DOB.Year, set.DOB.Month, set.DOB.Day, 0);
            double moon = Astronomy.Natal()[2], span = 360.0 / 27.0;
            double entered = Crossing(birth, moon - moon % span), leaves = Crossing(birth, moon - moon % span + span);
            return YearsMonthsDays(VimshottariYears[(int)(moon / span) % 9] * (leaves - birth) / (leaves - entered));
        }

        void Calc(double refJd, sbyte subMode, byte viewMode, int kind, ref double[] values, ref int count)
        {
            double birth = Astronomy.BirthJd(GlobalFunction.ActiveSet);
            List<Period> top = Sequence(kind, birth);
            values = new double[45];
            double[] balance = YearsMonthsDays((top[0].Start + top[0].Days - birth) / YearDays);
            values[6] = balance[0]; values[7] = balance[1]; values[8] = balance[2];
            values[14] = top[0].Lord;
            // A whole cycle of the first period's length repeats from its start.
            double cycle = 0;
            foreach (Period p in top) cycle += p.Days;
            double at = top[0].Start + Mod(refJd - top[0].Start, cycle);
            List<Period> list = top, shown = top;
            int level = Math.Max(1, Math.Min((int)viewMode, 5));
            for (int depth = 1; depth <= 4; depth++)
            {
                int i = Find(list, at);
                if (depth == level - 1 && subMode != 0) { i = (int)Mod(i + subMode, list.Count); at = list[i].Start; }
                values[14 + depth] = list[i].Lord;
                list = Split(list[i], kind);
                if (depth == level - 1) shown = list;
            }
            list = shown;
            count = Math.Min(list.Count, 12);
            for (int k = 0; k <= 12; k++) values[20 + 2 * k] = NoDate;
            values[20] = Local(Math.Max(list[0].Start, birth));
            for (int k = 1; k <= count; k++)
            {
                values[19 + 2 * k] = list[k - 1].Lord;
                values[20 + 2 * k] = Local(Math.Max(list[k - 1].Start + list[k - 1].Days, birth));
            }
        }

        /// <summary>The first cycle of periods, the first one begun before birth by its elapsed share.</summary>
        static List<Period> Sequence(int kind, double birth)
        {
            double[] natal = Astronomy.Natal();
            double span = 360.0 / 27.0, elapsed = natal[2] % span / span;
            int star = (int)(natal[2] / span);
            int[] lords; double[] years; int first;
            if (kind == 7) { lords = new[] { 1, 2, 3, 4, 5, 6, 7, 8 }; years = YoginiYears; first = (star + 3) % 8; }
            else if (kind == 8 || kind == 9)
            {
                lords = new int[12]; years = new double[12];
                int asc = Astronomy.Sign(natal[0]);
                for (int i = 0; i < 12; i++)
                {
                    lords[i] = asc % 2 == 1 ? (asc + i - 1) % 12 + 1 : (asc - i + 11) % 12 + 1;
                    int lordSign = Astronomy.Sign(natal[SignLord[lords[i]]]);
                    int distance = lords[i] % 2 == 1 ? lordSign - lords[i] : lords[i] - lordSign;
                    years[i] = (distance + 12) % 12 == 0 ? 12 : (distance + 12) % 12;
                }
                first = 0;
                elapsed = natal[0] % 30.0 / 30.0;
            }
            else { lords = VimshottariLords; years = VimshottariYears; first = star % 9; }
            List<Period> list = new List<Period>();
            double start = birth - elapsed * years[first] * YearDays;
            for (int i = 0; i < lords.Length; i++)
            {
                int j = (first + i) % lords.Length;
                list.Add(new Period { Lord = lords[j], Start = start, Days = years[j] * YearDays });
                start += years[j] * YearDays;
            }
            return list;
        }

        /// <summary>Sub-periods of a period: the same order of lords from its own, shares by years.</summary>
        static List<Period> Split(Period parent, int kind)
        {
            List<Period> cycle = Sequence(kind, 0);
            int first = cycle.FindIndex(p => p.Lord == parent.Lord);
            double total = 0;
            foreach (Period p in cycle) total += p.Days;
            List<Period> list = new List<Period>();
            double start = parent.Start;
            for (int i = 0; i < cycle.Count; i++)
            {
                Period p = cycle[(Math.Max(first, 0) + i) % cycle.Count];
                double days = parent.Days * p.Days / total;
                list.Add(new Period { Lord = p.Lord, Start = start, Days = days });
                start += days;
            }
            return list;
        }

        static int Find(List<Period> list, double jd)
        {
            for (int i = list.Count - 1; i > 0; i--) if (jd >= list[i].Start) return i;
            return 0;
        }

        /// <summary>Julian day nearest jd at which the Moon stands at the given sidereal longitude.</summary>
        static double Crossing(double jd, double longitude)
        {
            double[] lon = new double[13], dist = new double[13], lat = new double[13];
            for (int i = 0; i < 30; i++)
            {
                Astronomy.Bodies(jd, lon, dist, lat);
                double gap = Astronomy.Wrap180(longitude + Astronomy.Ayanamsa(jd) - lon[2]);
                jd += gap / 13.176396;
            }
            return jd;
        }

        static double[] YearsMonthsDays(double years)
        {
            double y = Math.Floor(years), m = Math.Floor((years - y) * 12.0);
            return new[] { y, m, Math.Floor(((years - y) * 12.0 - m) * 30.0) };
        }

        /// <summary>Julian day in the active set's local time.</summary>
        static double Local(double jd)
        {
            SetClass set = GlobalFunction.ActiveSet;
            return jd + (Astronomy.Angle(set.Zone) / 15.0 + set.TCor) / 24.0;
        }

        static double Mod(double a, double b)
        {
            return a - b * Math.Floor(a / b);
        }
    }
}
