// Stand-in for LeoCalc.TmType of the outside library LeoCalc, which can't be had: a time of day
// read from "HH:mm:ss" (seconds optional, any non-digit separates) and written as "HH:mm".
// As a number (NumToTimeType) it is the time-of-day fraction of a Julian day (see DtType).
using System;
using System.Collections.Generic;

namespace LeoCalc
{
    public struct TmType
    {
        public int Hour;
        public int Minute;
        public int Second;

        public void StrToTmType(string text)
        {
            int[] parts = Numbers(text);
            Hour = parts[0];
            Minute = parts[1];
            Second = parts.Length > 2 ? parts[2] : 0;
        }

        public string TimeToStr()
        {
            return Hour.ToString("00") + ":" + Minute.ToString("00");
        }

        // A Julian day starts at noon, so its fraction 0 is 12:00.
        public void NumToTimeType(double value)
        {
            int seconds = (int)Math.Round((value + 0.5 - Math.Floor(value + 0.5)) * 86400) % 86400;
            Hour = seconds / 3600;
            Minute = seconds / 60 % 60;
            Second = seconds % 60;
        }

        // The runs of digits in the text, in order.
        internal static int[] Numbers(string text)
        {
            List<int> numbers = new List<int>();
            int value = -1;
            foreach (char ch in text + " ")
            {
                if (ch >= '0' && ch <= '9')
                {
                    value = (value < 0 ? 0 : value * 10) + (ch - '0');
                }
                else if (value >= 0)
                {
                    numbers.Add(value);
                    value = -1;
                }
            }
            return numbers.ToArray();
        }
    }
}
