// Stand-in for LeoCalc.Numerology, part of the calculation engine of the outside library LeoCalc, which
// can't be had. The Loshu grid and the life graph from the digits of the date of birth.
using System;
using System.Linq;

namespace LeoCalc
{
    public class Numerology
    {
        /// <summary>
        /// houses[n - 1] lists the digit n once for each time it occurs in the date of birth, its
        /// root number (day) and its destiny number (whole date), joined by commas; "" if none.
        /// </summary>
        public void LoshuCalc(out string[] houses, DtType dob)
        {
            string digits = dob.Day.ToString() + dob.Month.ToString() + dob.Year.ToString();
            digits += Root(dob.Day).ToString() + Root(DigitSum(digits)).ToString();
            houses = new string[9];
            for (int n = 1; n <= 9; n++)
            {
                int times = digits.Split((char)('0' + n)).Length - 1;
                houses[n - 1] = string.Join(",", Enumerable.Repeat(n.ToString(), times));
            }
        }

        /// <summary>
        /// One value for each year of life 1..100 of the active person: the personal year number
        /// (day + month + that year, reduced to 1..9) as a share of 100.
        /// </summary>
        public void GraphNumerologyLife(ref int[] values)
        {
            DtType dob = GlobalFunction.ActiveSet.DOB;
            values = new int[100];
            for (int age = 1; age <= 100; age++)
                values[age - 1] = Root(DigitSum(dob.Day.ToString() + dob.Month.ToString() + (dob.Year + age).ToString())) * 100 / 9;
        }

        static int DigitSum(string digits)
        {
            int sum = 0;
            foreach (char c in digits) if (char.IsDigit(c)) sum += c - '0';
            return sum;
        }

        static int Root(int number)
        {
            return number <= 0 ? 0 : (number - 1) % 9 + 1;
        }
    }
}
