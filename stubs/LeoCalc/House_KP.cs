// Stand-in for LeoCalc.House_KP, part of the calculation engine of the outside library LeoCalc, which
// can't be had. House cusps of the active set by quadrant trisection (Porphyry) between the
// ascendant and the midheaven; the chalit houses begin half-way between those cusps. Arrays are
// 1-based (index 1..12 = house), as the chart reads them.
using System;

namespace LeoCalc
{
    public class House_KP
    {
        /// <summary>Cusp k (1..12): sign index 0..11, degrees in the sign, whole degrees, minutes, seconds, retrograde (never).</summary>
        public void CallCuspCalc(ref byte[] signs, ref double[] degrees, ref byte[] degreeFlags, ref byte[] minutes, ref byte[] seconds, ref byte[] retro)
        {
            double[] cusps = Cusps();
            signs = new byte[13]; degrees = new double[13]; degreeFlags = new byte[13];
            minutes = new byte[13]; seconds = new byte[13]; retro = new byte[13];
            for (int k = 1; k <= 12; k++)
            {
                signs[k] = (byte)(Astronomy.Sign(cusps[k]) - 1);
                degrees[k] = cusps[k] % 30.0;
                degreeFlags[k] = (byte)Math.Floor(degrees[k]);
                double rest = (degrees[k] - degreeFlags[k]) * 60.0;
                minutes[k] = (byte)Math.Floor(rest);
                seconds[k] = (byte)Math.Floor((rest - minutes[k]) * 60.0);
            }
        }

        /// <summary>Chalit house k (1..12): degrees in the sign, full longitude, sign 1..12 and sign index 0..11 of its start.</summary>
        public void CallChalitDegreesCalc(ref double[] longitudes, ref double[] cusps, ref byte[] cuspSigns, ref byte[] houseSignMap)
        {
            double[] middles = Cusps();
            longitudes = new double[13]; cusps = new double[13]; cuspSigns = new byte[13]; houseSignMap = new byte[13];
            for (int k = 1; k <= 12; k++)
            {
                double previous = middles[k == 1 ? 12 : k - 1];
                cusps[k] = Astronomy.Norm(previous + Astronomy.Norm(middles[k] - previous) / 2.0);
                longitudes[k] = cusps[k] % 30.0;
                cuspSigns[k] = Astronomy.Sign(cusps[k]);
                houseSignMap[k] = (byte)(cuspSigns[k] - 1);
            }
        }

        /// <summary>Sidereal cusps 1..12 of the active set.</summary>
        internal static double[] Cusps()
        {
            SetClass set = GlobalFunction.ActiveSet;
            double jd = Astronomy.BirthJd(set), mc;
            double asc = Astronomy.Ascendant(jd, Astronomy.Angle(set.Latitude), Astronomy.Angle(set.Longitude), out mc);
            double ayanamsa = Astronomy.Ayanamsa(jd), ic = Astronomy.Norm(mc + 180.0);
            double first = Astronomy.Norm(ic - asc), second = 180.0 - first;
            double[] cusps = new double[13];
            for (int k = 0; k < 3; k++)
            {
                cusps[1 + k] = asc + first * k / 3.0;
                cusps[4 + k] = ic + second * k / 3.0;
            }
            for (int k = 1; k <= 6; k++)
            {
                cusps[k] = Astronomy.Norm(cusps[k] - ayanamsa);
                cusps[k + 6] = Astronomy.Norm(cusps[k] + 180.0);
            }
            return cusps;
        }
    }
}
