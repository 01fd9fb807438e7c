// Stand-in for the calculation engine (LeoCalc), which can't be had: the values that OblaDex hands to
// the matching graph and the strength graphs. The first commit doesn't show which engine calls made
// them, so these are plain calculations from the two Moons and the active set's planet degrees.
namespace LeoCalc
{
    public static class ReportValues
    {
        /// <summary>
        /// The eight koot points of Ashtakoot matching (varna, vashya, tara, yoni, graha maitri,
        /// gana, bhakoot, nadi; out of 1, 2, 3, 4, 5, 6, 7, 8) from the two Moon longitudes.
        /// </summary>
        public static double[] Ashtakoot(double boyMoon, double girlMoon)
        {
            int bs = (int)(boyMoon / 30) % 12, gs = (int)(girlMoon / 30) % 12;
            int bn = (int)(boyMoon * 27 / 360) % 27, gn = (int)(girlMoon * 27 / 360) % 27;
            // Per sign from Aries: varna (4 highest), vashya group, lord (0 Sun .. 6 Saturn).
            string varna = "321432143214", vashya = "001231140012", lord = "253103524664";
            // Per nakshatra from Ashwini: gana (0 deva, 1 manushya, 2 rakshasa), yoni animal.
            string gana = "012101002211020202211022110", yoni = "0123345256678989aa4bcbd0d71";
            // Vashya points in halves (boy's group row, girl's column); the enemy yoni pairs;
            // each planet's relation to the others (2 friend, 1 neutral, 0 enemy).
            string vashyaPoints = "42212" + "24102" + "21422" + "00040" + "22204";
            string yoniEnemies = "081d2b3c4a5679";
            string[] maitri = { "2221200", "2212111", "2220211", "2012121", "2220201", "0012122", "0002122" };
            double[] points = new double[8];
            points[0] = varna[bs] >= varna[gs] ? 1 : 0;
            points[1] = (vashyaPoints[(vashya[bs] - '0') * 5 + vashya[gs] - '0'] - '0') / 2.0;
            points[2] = (Tara(gn, bn) ? 1.5 : 0) + (Tara(bn, gn) ? 1.5 : 0);
            points[3] = yoni[bn] == yoni[gn] ? 4 : yoniEnemies[yoniEnemies.IndexOf(yoni[bn]) ^ 1] == yoni[gn] ? 0 : 2;
            int bl = lord[bs] - '0', gl = lord[gs] - '0';
            points[4] = new double[] { 0, 0.5, 1, 0.5, 3, 4, 1, 4, 5 }[(maitri[bl][gl] - '0') * 3 + maitri[gl][bl] - '0'];
            points[5] = new double[] { 6, 6, 1, 5, 6, 0, 1, 0, 6 }[(gana[bn] - '0') * 3 + gana[gn] - '0'];
            int distance = (bs - gs + 12) % 12 + 1;
            points[6] = distance == 2 || distance == 12 || distance == 5 || distance == 9 || distance == 6 || distance == 8 ? 0 : 7;
            points[7] = "012210"[bn % 6] == "012210"[gn % 6] ? 0 : 8;
            return points;
        }

        // Counting from one nakshatra to the other, the 3rd, 5th and 7th of each nine are bad.
        private static bool Tara(int from, int to)
        {
            int remainder = ((to - from + 27) % 27 + 1) % 9;
            return remainder != 3 && remainder != 5 && remainder != 7;
        }

        /// <summary>
        /// Strengths of the Sun to Saturn (slots 1 to 7, percent): exaltation strength, directional
        /// strength from the ascendant (slot 0 of the degrees), and their mean.
        /// </summary>
        public static int[][] Strengths(double[] degrees)
        {
            double[] debilitation = { 190, 213, 118, 345, 275, 177, 20 };
            double[] strongest = { 270, 90, 270, 0, 0, 90, 180 };
            int[][] bala = { new int[8], new int[8], new int[8] };
            for (int p = 1; p <= 7; p++)
            {
                bala[0][p] = (int)(Distance(degrees[p], debilitation[p - 1]) / 1.8);
                bala[1][p] = (int)(100 - Distance(degrees[p], degrees[0] + strongest[p - 1]) / 1.8);
                bala[2][p] = (bala[0][p] + bala[1][p]) / 2;
            }
            return bala;
        }

        /// <summary>
        /// House strengths 1 to 12: the strength of the lord of the sign on each house, counted in
        /// whole signs from the ascendant.
        /// </summary>
        public static double[] Bhava(double ascendant, int[] total)
        {
            string lord = "364214635775";
            double[] houses = new double[12];
            for (int h = 0; h < 12; h++)
            {
                houses[h] = total[lord[((int)(ascendant / 30) + h) % 12] - '0'];
            }
            return houses;
        }

        private static double Distance(double a, double b)
        {
            double d = ((a - b) % 360 + 360) % 360;
            return d > 180 ? 360 - d : d;
        }
    }
}
