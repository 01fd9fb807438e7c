// Stand-in for LeoCalc.Astrology, part of the calculation engine of the outside library LeoCalc, which
// can't be had. The six nadi stars counted from the birth stars, and the pull of the bodies on the
// Earth at birth, from the positions Astronomy gives.
using System;

namespace LeoCalc
{
    public class Astrology
    {
        // Janma, Karma, Sanghatika, Samudayika, Vainashika and Manasa: the 1st, 10th, 16th, 18th,
        // 23rd and 25th star from the birth star.
        static readonly int[] NadiOffsets = { 0, 9, 15, 17, 22, 24 };
        // Masses in Earth masses of bodies 1..7 (Sun, Moon, Mars, Mercury, Jupiter, Venus, Saturn).
        static readonly double[] Mass = { 0, 332946.0, 0.0123, 0.107, 0.0553, 317.8, 0.815, 95.2 };

        /// <summary>Nakshatra indexes 0..26: the six nadi stars from the Moon's star, then the same from the ascendant's.</summary>
        public void CallShannadiChakra(ref int[] values)
        {
            double[] natal = Astronomy.Natal();
            values = new int[12];
            for (int i = 0; i < 12; i++)
            {
                int star = (int)(natal[i < 6 ? 2 : 0] / (360.0 / 27.0));
                values[i] = (star + NadiOffsets[i % 6]) % 27;
            }
        }

        /// <summary>
        /// Fills the active set's force arrays (1-based): bodies 1..7 pull with mass / distance²
        /// (ForceX, ForceY in the ecliptic, ForceZ out of it); 8 is the Sun and Moon together, 9 all
        /// seven. ForcePlanetLatitude is the direction's latitude; ForcePlanetLongitude and
        /// ForceDistance (AU) place bodies 1..9 (8, 9 the nodes) for the polar view.
        /// </summary>
        public void CallForceCalc()
        {
            SetClass set = GlobalFunction.ActiveSet;
            double jd = Astronomy.BirthJd(set);
            double[] lon = new double[13], dist = new double[13], lat = new double[13];
            Astronomy.Bodies(jd, lon, dist, lat);
            double ayanamsa = Astronomy.Ayanamsa(jd);
            set.ForceX = new double[13]; set.ForceY = new double[13]; set.ForceZ = new double[13];
            set.ForcePlanetLatitude = new double[13]; set.ForcePlanetLongitude = new double[13]; set.ForceDistance = new double[13];
            for (int i = 1; i <= 9; i++)
            {
                set.ForcePlanetLongitude[i] = Astronomy.Norm(lon[i] - ayanamsa);
                set.ForceDistance[i] = dist[i];
                if (i > 7) continue;
                double pull = Mass[i] / (dist[i] * dist[i]), l = set.ForcePlanetLongitude[i] * Astronomy.Rad, b = lat[i] * Astronomy.Rad;
                set.ForceX[i] = pull * Math.Cos(b) * Math.Cos(l);
                set.ForceY[i] = pull * Math.Cos(b) * Math.Sin(l);
                set.ForceZ[i] = pull * Math.Sin(b);
                for (int sum = i <= 2 ? 8 : 9; sum <= 9; sum++)
                {
                    set.ForceX[sum] += set.ForceX[i]; set.ForceY[sum] += set.ForceY[i]; set.ForceZ[sum] += set.ForceZ[i];
                }
            }
            for (int i = 1; i <= 9; i++)
                set.ForcePlanetLatitude[i] = Math.Atan2(set.ForceZ[i], Math.Sqrt(set.ForceX[i] * set.ForceX[i] + set.ForceY[i] * set.ForceY[i])) / Astronomy.Rad;
        }
    }
}
