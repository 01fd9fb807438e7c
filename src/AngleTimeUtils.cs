/*
 * Turns decimal degrees or hours into zero-padded, colon-separated text or integer parts, steps
 * calendar dates, and reads one category row from the LeoMaster database. Most formatters take the
 * absolute value and floor the whole part. They multiply the fraction by 60 for minutes and again
 * for seconds, round the seconds and carry a 60 upward. They differ in the fields they print, the
 * padding, whether a sign is kept, and whether seconds above 30 round the minute up. The date
 * methods share the static DaysInMonth table, whose February entry UpdateFebruaryDays rewrites for
 * each year it is given, so AddDaysToDate and NormalizeDate leave it set for their final year.
 * FormatDegreesMinutesSeconds and FormatZodiacDegrees change their layout on flags in
 * GlobalFunction.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using LeoCalc;

internal sealed class AngleTimeUtils
{
    public static string CurrentText;


    /// <summary>
    /// Indexed directly by month number 1–12, with slot 0 left unused. Slot 2 is overwritten by
    /// UpdateFebruaryDays, so it holds February's length for the last year any caller passed there.
    /// </summary>
    public static int[] DaysInMonth = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    public static int[] CorrectionTable = new int[] { 0, 6, 10, 7, 17, 16, 20, 19, 18, 7 };

    public static int[] DigitOrder = new int[] { 9, 6, 1, 2, 3, 8, 5, 7, 4 };

    public static int[] DigitSequence = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };

    /// <summary>
    /// A separate array from DigitOrder with the same contents, so a write to one leaves the other
    /// as it was.
    /// </summary>
    public static int[] DigitOrderAlt = new int[] { 9, 6, 1, 2, 3, 8, 5, 7, 4 };
    /// <summary>
    /// Nine row slots, each null until assigned.
    /// </summary>
    public static int[][] NodeLookup = new int[9][];

    [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
    private static extern bool InternetGetConnectedState(out int flags, int reserved);

    /// <summary>
    /// Maps any integer onto 1–12: 0 and 12 give 12, and 13 gives 1. C# % keeps the dividend's
    /// sign, so −1 gives −1 + 12 = 11.
    /// </summary>
    public static int NormalizeHour12(int hour)
    {
        int result = hour % 12;
        if (result <= 0) { result += 12; }
        return result;
    }
    /// <summary>
    /// Unlike C# %, the result takes the sign of the modulus, so a negative angle wraps into range:
    /// FloorModulo(−30, 360) = −30 − (−1 × 360) = 330.
    /// </summary>
    public static double FloorModulo(double value, double modulus)
    {
        return value - (System.Math.Floor(value / modulus) * modulus);
    }

    /// <summary>
    /// Only the first underscore is changed, and only when it is not the final character. "a_b"
    /// becomes "a___b", while "ab_" and "" come back as they are. A null text throws on Length.
    /// </summary>
    public static string EscapeUnderscore(string text)
    {
        int lastIndex = text.Length - 1;
        int underscoreIndex = text.IndexOf("_");
        if (underscoreIndex != -1 && underscoreIndex != lastIndex)
        { text = text.Insert(underscoreIndex, "__"); }
        return text;
    }

    /// <summary>
    /// Windows-only call into wininet. It returns the call's boolean and discards the flags the
    /// call writes.
    /// </summary>
    public static bool IsConnectedToInternet() { return InternetGetConnectedState(out int flags, 0); }

    /// <summary>
    /// The sign is dropped and the whole number is rounded, not floored, so −12.6 gives "13".
    /// Math.Round's default to-even rule makes 12.5 give "12".
    /// </summary>
    public void FormatDegrees(double value, out string text)
    {
        text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Round(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        text = string.Format("{0:D2}", (int)degrees);
    }

    /// <summary>
    /// The two GlobalFunction settings are read on each call. With OptCalculationMode off and
    /// gPackageType 8 the result is "DD:MM", and seconds above 30 round the minute up. Otherwise
    /// the result is "DD:MM:SS", and only a rounded 60 seconds carries. Example 10.5125: 0.5125 ×
    /// 60 = 30.75 gives 30 minutes, and 0.75 × 60 = 45 seconds, so the result is "10:31" or
    /// "10:30:45".
    /// </summary>
    public void FormatDegreesMinutesSeconds(double value, out string text)
    {
        text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Floor(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        double minutes;
        double seconds;
        double secondsRaw;
        if (!GlobalFunction.OptCalculationMode && GlobalFunction.gPackageType == 8)
        {
            minutes = Math.Floor(minutesTotal);
            secondsRaw = minutesTotal - minutes;
            secondsRaw *= 60.0;
            seconds = Math.Round(secondsRaw);
            if (seconds > 30)
            {
                minutes += 1.0;
                if (minutes > 59) { degrees += 1.0; minutes -= 60.0; }
                seconds -= 60.0;
            }
            text = string.Format("{0:D2}:{1:D2}", (int)degrees, (int)minutes);
        }
        else
        {
            minutes = Math.Floor(minutesTotal);
            secondsRaw = minutesTotal - minutes;
            secondsRaw *= 60.0;
            seconds = Math.Round(secondsRaw);
            // A rounded 60 carries into minutes, and 60 minutes into degrees. For 1.999999 the
            // value is 59 minutes and 59.9964 seconds, which rounds to 60, so the result is
            // "02:00:00".
            if (seconds > 59)
            {
                minutes += 1.0;
                if (minutes > 59) { degrees += 1.0; minutes -= 60.0; }
                seconds -= 60.0;
            }
            text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)degrees, (int)minutes, (int)seconds);
        }
    }

    /// <summary>
    /// Always "DD:MM". The minute rounds up only when the rounded seconds exceed 30, so exactly 30
    /// seconds stays down. 2.5125 gives 30 minutes and 45 seconds, shown as "02:31".
    /// </summary>
    public void FormatDegreesMinutes(double value, out string text)
    {
        text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Floor(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        double minutes = Math.Floor(minutesTotal);
        double seconds;
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = Math.Round(secondsRaw);
        if (seconds > 30.0)
        {
            minutes += 1.0;
            if (minutes > 59.0) { degrees += 1.0; minutes -= 60.0; }
            seconds -= 60.0;
        }
        text = string.Format("{0:D2}:{1:D2}", (int)degrees, (int)minutes);
    }

    /// <summary>
    /// Uses the same half-minute rounding as FormatDegreesMinutes and returns degrees × 60 +
    /// minutes, with the sign dropped. 2.5125 gives 2 × 60 + 31 = 151.
    /// </summary>
    public void ToTotalMinutes(double value, out int totalMinutes)
    {
        totalMinutes = 0;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Floor(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        double minutes = Math.Floor(minutesTotal);
        double seconds;
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = Math.Round(secondsRaw);
        if (seconds > 30.0)
        {
            minutes += 1.0;
            if (minutes > 59.0) { degrees += 1.0; minutes -= 60.0; }
            seconds -= 60.0;
        }
        totalMinutes = Convert.ToInt32((degrees * 60) + minutes);
    }

    /// <summary>
    /// The degree split applied to hours. Hours are not wrapped at 24, so 25.5 gives "25:30:00".
    /// </summary>
    public void FormatHoursMinutesSeconds(double value, out string text)
    {
        text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double hours = Math.Floor(value);
        double minutesTotal = value - hours;
        minutesTotal *= 60.0;
        double minutes = Math.Floor(minutesTotal);
        double seconds;
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = Math.Round(secondsRaw);
        if (seconds > 59)
        {
            minutes += 1.0;
            if (minutes > 59) { hours += 1.0; minutes -= 60.0; }
            seconds -= 60.0;
        }
        text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)hours, (int)minutes, (int)seconds);
    }

    /// <summary>
    /// Gives the sign-free parts as integers. After the carry, minutes and seconds both fall in
    /// 0–59, and degrees has no upper bound.
    /// </summary>
    public void SplitDegreesMinutesSeconds(double value, out int degrees, out int minutes, out int seconds)
    {
        if (value < 0) { value = Math.Abs(value); }
        double wholeDegrees = Math.Floor(value);
        double minutesTotal = value - wholeDegrees;
        minutesTotal *= 60.0;
        double wholeMinutes = Math.Floor(minutesTotal);
        double roundedSeconds;
        double secondsRaw = minutesTotal - wholeMinutes;
        secondsRaw *= 60.0;
        roundedSeconds = Math.Round(secondsRaw);
        if (roundedSeconds > 59)
        {
            wholeMinutes += 1.0;
            if (wholeMinutes > 59) { wholeDegrees += 1.0; wholeMinutes -= 60.0; }
            roundedSeconds -= 60.0;
        }
        degrees = (int)wholeDegrees;
        minutes = (int)wholeMinutes;
        seconds = (int)roundedSeconds;
    }

    /// <summary>
    /// Pads degrees to three digits, so 5.25 gives "005:15:00". Values of 1000 and above print with
    /// more digits.
    /// </summary>
    public void FormatLongDms(double value, out string text)
    {
        text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Floor(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        double minutes = Math.Floor(minutesTotal);
        double seconds;
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = Math.Round(secondsRaw);
        if (seconds > 59.0)
        {
            minutes += 1.0;
            if (minutes > 59.0) { degrees += 1.0; minutes -= 60.0; }
            seconds -= 60.0;
        }
        text = string.Format("{0:D3}:{1:D2}:{2:D2}", (int)degrees, (int)minutes, (int)seconds);
    }

    /// <summary>
    /// Keeps a leading "-" for negative input and rounds the minute straight from the fraction,
    /// carrying 60 into degrees. −3.999 gives 0.999 × 60 = 59.94, which rounds to 60, so "-04:00".
    /// A small negative such as −0.001 still prints "-00:00".
    /// </summary>
    public void FormatSignedDegreesMinutes(double value, out string text)
    {
        if (value < 0) { text = "-"; } else { text = string.Empty; }
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        int minutes;
        double fraction = value - degrees;
        fraction *= 60.0;
        minutes = (int)Math.Round(fraction);
        if (minutes > 59) { degrees += 1; minutes -= 60; }
        text = text + string.Format("{0:D2}:{1:D2}", degrees, minutes);
    }

    /// <summary>
    /// Keeps the sign prefix and splits the value into minutes and seconds. Seconds round, and a 60
    /// carries into minutes and then into degrees.
    /// </summary>
    public void FormatSignedDms(double value, out string text)
    {
        if (value < 0) { text = "-"; } else { text = string.Empty; }
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        int minutes;
        int seconds;
        double minutesTotal = value - degrees;
        minutesTotal *= 60.0;
        minutes = (int)Math.Floor(minutesTotal);
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = (int)Math.Round(secondsRaw);
        if (seconds > 59) { minutes += 1; if (minutes > 59) { degrees += 1; minutes -= 60; } seconds -= 60; }
        text = text + string.Format("{0:D2}:{1:D2}:{2:D2}", degrees, minutes, seconds);
    }

    /// <summary>
    /// Truncates the absolute value with no padding, so −7.9 gives "7".
    /// </summary>
    public void FormatWholeDegrees(double value, out string text)
    {
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        text = degrees.ToString();
    }

    /// <summary>
    /// Adds 0.0001 degree (0.36 seconds) to the fraction before flooring the minutes, so a value a
    /// hair under a whole minute counts as that minute. For 10.49999, (0.49999 + 0.0001) × 60 =
    /// 30.0054, shown as "10:30". A plain floor of 29.9994 would give 29.
    /// </summary>
    public void FormatDegreesMinutesRounded(double value, out string text)
    {
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        int minutes;
        double fraction = value - degrees;
        fraction = (fraction + 0.0001) * 60.0;
        minutes = (int)Math.Floor(fraction);
        text = string.Format("{0:D2}:{1:D2}", degrees, minutes);
    }

    /// <summary>
    /// Applies the same 0.0001 degree offset before both minutes and seconds are taken. Seconds
    /// then round and carry at 60, and the sign is dropped.
    /// </summary>
    public void FormatDmsRounded(double value, out string text)
    {
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        int minutes;
        int seconds;
        double minutesTotal = value - degrees;
        minutesTotal = (minutesTotal + 0.0001) * 60.0;
        minutes = (int)Math.Floor(minutesTotal);
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60.0;
        seconds = (int)Math.Round(secondsRaw);
        if (seconds > 59) { minutes += 1; if (minutes > 59) { degrees += 1; minutes -= 60; } seconds -= 60; }
        text = string.Format("{0:D2}:{1:D2}:{2:D2}", degrees, minutes, seconds);
    }



    /// <summary>
    /// Returns a new DtType, and the input is not changed. Months and years step until the day
    /// fits, so 30 Jan 2025 + 40 gives 11 Mar 2025. Calling this resets the shared February length
    /// to result.Year.
    /// </summary>
    public DtType AddDaysToDate(DtType date, int days)
    {//current date, days to add
        DtType result = new DtType();
        result.Day = date.Day; result.Month = date.Month; result.Year = date.Year;

        result.Day += days;
        UpdateFebruaryDays(result.Year);
        // Only a day past the month end is carried forward. A sum of zero or less leaves the loop
        // at once and is returned as it is.
        while (result.Day > DaysInMonth[result.Month])
        {
            result.Day -= DaysInMonth[result.Month]; result.Month += 1;
            if (result.Month > 12)
            { result.Month = 1; result.Year += 1; UpdateFebruaryDays(result.Year); }
        }
        return result;
    }

    /// <summary>
    /// Pulls a day that is below 1 or past the month end back into a real date, moving month and
    /// year with it. Month is wrapped by 12 only once before the loop. Example: day 0 of month 3 in
    /// 2024 steps to month 2, February becomes 29 days, and 29 + 0 gives 29 Feb 2024. Day −5 of
    /// month 1 in 2025 becomes 31 − 5 = 26 Dec 2024.
    /// </summary>
    public static void NormalizeDate(ref int day, ref int month, ref int year)
    {
        // A day of zero or less borrows from the month before. The month steps back here, and the
        // loop then adds that month's length.
        if (day <= 0)
        {
            month -= 1;
        }
        if (month <= 0)
        { month += 12; year -= 1; }
        else if (month > 12)
        { month -= 12; year += 1; }

        UpdateFebruaryDays(year);

        // The loop runs until day fits the current month, stepping the month back while day stays
        // below 1. February's length follows the year each time the year changes.
        while (day > DaysInMonth[month] | day < 1)
        {
            if (day <= 0)
            {
                day = DaysInMonth[month] + day;
                // If one month's length does not cover the deficit, the month steps back again and
                // the next pass adds that month's length too. Day −40 of March 2025 goes to −40 +
                // 28 = −12 in February, then to 31 − 12 = 19 January.
                if (day <= 0) { month -= 1; if (month <= 0) { month += 12; year -= 1; UpdateFebruaryDays(year); } }
                continue;
            }

            if (day > DaysInMonth[month])
            {
                day -= DaysInMonth[month];
                month += 1;
                if (month > 12) { month -= 12; year += 1; UpdateFebruaryDays(year); }
            }
        }
    }

    /// <summary>
    /// Writes into the shared DaysInMonth, so every later month-length lookup uses this year's
    /// February until the next call.
    /// </summary>
    public static void UpdateFebruaryDays(int year)
    {
        DaysInMonth[2] = 28;
        if (IsLeapYear(year) == true)
        { DaysInMonth[2] = 29; }
    }

    /// <summary>
    /// Gregorian rule: every fourth year, except century years not divisible by 400. So 2024 and
    /// 2000 are leap years, and 1900 is not.
    /// </summary>
    public static bool IsLeapYear(int year)
    {
        if ((year % 4) == 0)
        {
            if ((year % 100) == 0)
            {
                if ((year % 400) == 0) { return true; }
                else { return false; }
            }
            else
                return true;
        }
        else { return false; }
    }

    /// <summary>
    /// Reduces the absolute value modulo 30 before splitting, so 45.5 and −45.5 give "15:30:00" and
    /// "-15:30:00". The sign comes back only as a prefix.
    /// </summary>
    public string FormatSexagesimal(double value)
    {
        double degrees, minutes, seconds;
        string text = string.Empty;
        int sign;
        if (value < 0)
        { value = Math.Abs(value); sign = -1; }
        else { sign = +1; }
        value %= 30;
        degrees = Convert.ToInt32(Math.Floor(value));
        value -= degrees;
        value *= 60;
        minutes = Convert.ToInt32(Math.Floor(value));
        value -= minutes;
        value *= 60;
        seconds = Math.Round(value);
        if (seconds > 59.0)
        {
            minutes += 1;
            if (minutes > 59.0) { degrees += 1; minutes -= 60; }
            seconds -= 60;
        }
        text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)degrees, (int)minutes, (int)seconds);
        if (sign < 0) { text = "-" + text; }
        return text;
    }

    /// <summary>
    /// Splits the angle into a 30-degree sector index and the degrees within that sector, so 75.5
    /// gives index 2, 15 degrees and 30 minutes. The index is not wrapped, so angles of 360 and
    /// above give 12 or more.
    /// </summary>
    public string FormatZodiacDegrees(double value)
    {
        string text = "";
        if (value < 0) { text = "-"; } else { text = string.Empty; }
        value = Math.Abs(value);
        int degrees = (int)Math.Floor(value);
        int minutes, seconds, signIndex;
        double minutesTotal = value - degrees;
        minutesTotal *= 60;
        minutes = (int)Math.Floor(minutesTotal);
        double secondsRaw = minutesTotal - minutes;
        secondsRaw *= 60;
        seconds = (int)Math.Round(secondsRaw);
        // With OptCalculationMode off, seconds above 30 round the minute up and only
        // index:degrees:minutes is printed. With it on, only a rounded 60 seconds carries, and
        // seconds are printed as a fourth field, so 75.5 gives "02:15:30:00".
        if (!GlobalFunction.OptCalculationMode)
        {
            if (seconds > 30) { minutes += 1; if (minutes > 59) { degrees += 1; minutes -= 60; } }

        }
        else
        {
            if (seconds > 59) { minutes += 1; if (minutes > 59) { degrees += 1; minutes -= 60; } seconds -= 60; }
        }
        // degrees already includes any carry from the rounding above, so 59.9999 lands at index 2
        // with 0 degrees.
        signIndex = (int)Math.Floor(degrees / 30.0);
        degrees %= 30;
        if (!GlobalFunction.OptCalculationMode)
        {
            text += string.Format("{0:D2}:{1:D2}:{2:D2}", signIndex, degrees, minutes);
        }
        else
        {
            text += string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", signIndex, degrees, minutes, seconds);
        }
        return text;
    }

    /// <summary>
    /// Rounds the minute straight from the fraction rather than through seconds, and drops the
    /// sign. 10.995 gives 59.7, which rounds to 60 and carries, so "11:00".
    /// </summary>
    public string FormatDegreesMinutesShort(double value)
    {
        string text = string.Empty;
        if (value < 0) { value = Math.Abs(value); }
        double degrees = Math.Floor(value);
        double minutesTotal = value - degrees;
        minutesTotal *= 60;
        double minutes = Math.Round(minutesTotal);
        if (minutes > 59.0)
        {
            degrees += 1;
            minutes -= 60;
        }
        text = string.Format("{0:D2}:{1:D2}", (int)degrees, (int)minutes);
        return text;
    }

    /// <summary>
    /// Returns the value column of the first row that matches the category, the language code and a
    /// LIKE pattern on f3. The aocs, aofs and comma-split f2 list are filled from that same row.
    /// With no match it retries with IsDefault=1 in place of the language code. If that also finds
    /// nothing, it returns an empty string, empty aocs and aofs, and a fields array of four "2"
    /// entries.
    /// </summary>
    public static string LoadCategoryValues(short category, string pattern, int languageCode, string tableName, out string aocs, out string aofs, out string[] fields)
    {
        string query = string.Empty;
        DataTable table;
        // Doubling ] keeps the name inside its bracketed identifier, and doubling ' keeps the
        // pattern inside its quoted literal. LIKE wildcards in the pattern pass through as given.
        // category and languageCode are numbers, so they go in as digits.
        string safeTable = (tableName ?? string.Empty).Replace("]", "]]");
        string safePattern = (pattern ?? string.Empty).Replace("'", "''");
        query = "Select value,AOCS,AOFS,f2 from [" + safeTable + "] where category=" + category + " and SchLangCode=" + languageCode + " and f3 like '" + safePattern + "'";
        table = new DataTable();
        table = LeoCalc.DBModule.GetDataTable(query, "LeoMaster", true);
        if (table.Rows.Count > 0)
        {
            // The query variable is reused to carry the returned value. A database null becomes an
            // empty string through ToString, and an empty f2 splits into a single empty entry.
            query = table.Rows[0]["value"].ToString();
            aocs = table.Rows[0]["AOCS"].ToString();
            aofs = table.Rows[0]["AOFS"].ToString();
            string fieldList = table.Rows[0]["f2"].ToString();
            fields = fieldList.Split(',');
        }
        else
        {
            query = "Select value,AOCS,AOFS,f2 from [" + safeTable + "] where category=" + category + " and IsDefault=1 and f3 like '" + safePattern + "'";
            table = LeoCalc.DBModule.GetDataTable(query, "LeoMaster", true);
            if (table.Rows.Count > 0)
            {
                query = table.Rows[0]["value"].ToString();
                aocs = table.Rows[0]["AOCS"].ToString();
                aofs = table.Rows[0]["AOFS"].ToString();
                string defaultFieldList = table.Rows[0]["f2"].ToString();
                fields = defaultFieldList.Split(',');
            }
            else
            {
                query = string.Empty;
                aocs = "";
                aofs = "";
                fields = new string[] { "2", "2", "2", "2" };
            }
        }
        return query;
    }

}
