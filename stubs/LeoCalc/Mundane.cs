// Stand-in for the mundane calculations of the outside calculation engine (LeoCalc), which can't be
// had: the four pillars (stambha) from the elements of the signs the bodies transit now, and the
// mansion (of the 28, Abhijit included) from which the Rohini chakra is laid out.
using System;
using System.Data;

namespace LeoCalc
{
    public class Mundane
    {
        /// <summary>
        /// Four rows, column "Value": the share (0..100) of the bodies 1..9 now in fire, earth, air
        /// and water signs. The caller labels the rows itself, so the language is not needed.
        /// </summary>
        public void CalcStambh(ref DataTable table, byte resourceKey)
        {
            DateTime now = DateTime.UtcNow;
            double[] transit = Astronomy.Sidereal(Astronomy.JulianDay(now.Year, now.Month, now.Day, now.TimeOfDay.TotalHours), GlobalFunction.ActiveSet);
            int[] counts = new int[4];
            for (int p = 1; p <= 9; p++) counts[(Astronomy.Sign(transit[p]) - 1) % 4]++;
            table = new DataTable();
            table.Columns.Add("Value", typeof(double));
            foreach (int count in counts) table.Rows.Add(count * 100.0 / 9.0);
        }

        /// <summary>Mansion 0..27 (Abhijit is 21) of the active set's Sun.</summary>
        public void CallRohiniwaas(ref int index)
        {
            double sun = Astronomy.Natal()[1];
            int star = (int)(sun / (360.0 / 27.0));
            index = sun < 276.0 + 2.0 / 3.0 ? star : sun < 280.0 + 8.0 / 9.0 ? 21 : star + 1;
        }
    }
}
