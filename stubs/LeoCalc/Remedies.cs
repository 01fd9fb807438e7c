// Stand-in for the gem-remedy calculation of the outside calculation engine (LeoCalc), which can't be
// had. Each planet's strength (0..100) comes from its dignity, house, combustion and retrogression in
// the active person's chart; gems are offered weakest planet first, and each gem's column shows the
// strengths as that gem would change them.
using System;
using System.Linq;

namespace LeoCalc
{
    public class Remedies
    {
        // By planet number 1..9 (Sun .. Ketu): sign of exaltation, of debilitation, and its gem.
        static readonly int[] Exalted = { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
        static readonly int[] Debilitated = { 0, 7, 8, 4, 12, 10, 6, 1, 9, 3 };
        static readonly string[] Gems = { "", "Ruby", "Pearl", "Red Coral", "Emerald", "Yellow Sapphire", "Diamond", "Blue Sapphire", "Hessonite", "Cat's Eye" };
        static readonly byte[] SignLord = { 0, 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };

        /// <summary>
        /// strengths[p] for planets p + 1 = 1..9; gemPlanets[k] the planet (1..9) of gem k, weakest
        /// first; matrix[p][k] the strength of planet p + 1 with gem k worn (its own planet +25, the
        /// planets 6 or 8 signs from it -10); gemNames[k + 1] the name of gem k.
        /// </summary>
        public void PlanetStrengthForGemSelection(ref int[] strengths, ref byte[] gemPlanets, ref int[][] matrix, ref string[] names)
        {
            double[] natal = Astronomy.Natal();
            SetClass set = GlobalFunction.ActiveSet;
            int asc = Astronomy.Sign(natal[0]);
            int[] sign = natal.Select(d => (int)Astronomy.Sign(d)).ToArray();
            strengths = new int[9];
            for (int p = 1; p <= 9; p++)
            {
                int house = (sign[p] - asc + 12) % 12 + 1, value = 50;
                if (sign[p] == Exalted[p]) value = 100;
                else if (sign[p] == Debilitated[p]) value = 15;
                else if (SignLord[sign[p]] == p) value = 80;
                if (house % 3 == 1 || house == 5 || house == 9) value += 10;
                if (house == 6 || house == 8 || house == 12) value -= 15;
                if (set.Combust[p] == 1) value -= 20;
                if (set.Retro[p] == 1 && p <= 7) value += 10;
                strengths[p - 1] = Math.Max(0, Math.Min(100, value));
            }
            int[] strength = strengths;
            gemPlanets = Enumerable.Range(1, 9).OrderBy(p => strength[p - 1]).Select(p => (byte)p).ToArray();
            matrix = new int[9][];
            names = new string[10];
            names[0] = "";
            for (int k = 0; k < 9; k++) names[k + 1] = Gems[gemPlanets[k]];
            for (int p = 1; p <= 9; p++)
            {
                matrix[p - 1] = new int[9];
                for (int k = 0; k < 9; k++)
                {
                    int gem = gemPlanets[k], apart = (sign[p] - sign[gem] + 12) % 12 + 1;
                    int value = strength[p - 1] + (p == gem ? 25 : apart == 6 || apart == 8 ? -10 : 0);
                    matrix[p - 1][k] = Math.Max(0, Math.Min(100, value));
                }
            }
        }
    }
}
