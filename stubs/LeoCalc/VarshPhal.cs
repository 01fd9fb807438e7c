// Stand-in for LeoCalc.VarshPhal, part of the calculation engine of the outside library LeoCalc, which
// can't be had. The program only keeps one and hands it to LeoChart.ShowChart by ref; nothing of it
// is read, so it holds nothing.
namespace LeoCalc
{
    public class VarshPhal
    {
    }
}
