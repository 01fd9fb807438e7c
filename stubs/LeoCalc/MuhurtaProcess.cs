// Stand-in for the muhurta (electional) calculation of the outside calculation engine (LeoCalc), which
// can't be had. The graphs only read its results for each candidate moment: the points it earned
// (Alf[i].Points) out of the most it could earn (AlfTotMaxMarks[i]). Whoever runs the muhurta fills
// them; nothing in the program does, so this holds the two arrays.
namespace LeoCalc
{
    public class MuhurtaProcess
    {
        public struct AlfEntry
        {
            public int Points;
        }

        public AlfEntry[] Alf;
        public int[] AlfTotMaxMarks;
    }
}
