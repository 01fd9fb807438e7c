// Stand-in for LeoCalc.DtType of the outside library LeoCalc, which can't be had: a date (day,
// month, year) read from and written as "dd/MM/yyyy" (any non-digit separates the parts).
// As a number (NumToDateType) a date is a Julian day: days from noon UT of 1 January 4713 BC,
// Gregorian calendar, the fraction being the time of day (TmType.NumToTimeType).
using System;

namespace LeoCalc
{
    public struct DtType
    {
        public int Day;
        public int Month;
        public int Year;

        public void StrToDtType(string text)
        {
            int[] parts = TmType.Numbers(text);
            Day = parts[0];
            Month = parts[1];
            Year = parts[2];
        }

        public string DateToStr()
        {
            return Day.ToString("00") + "/" + Month.ToString("00") + "/" + Year.ToString("0000");
        }

        // Julian day to the Gregorian date (Meeus, Astronomical Algorithms, ch. 7).
        public void NumToDateType(double value)
        {
            double z = Math.Floor(value + 0.5);
            double alpha = Math.Floor((z - 1867216.25) / 36524.25);
            double a = z + 1 + alpha - Math.Floor(alpha / 4);
            double b = a + 1524;
            double c = Math.Floor((b - 122.1) / 365.25);
            double d = Math.Floor(365.25 * c);
            double e = Math.Floor((b - d) / 30.6001);
            Day = (int)(b - d - Math.Floor(30.6001 * e));
            Month = (int)(e < 14 ? e - 1 : e - 13);
            Year = (int)(Month > 2 ? c - 4716 : c - 4715);
        }
    }
}
