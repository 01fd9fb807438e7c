// Stand-in for LeoCalc.AccessingBinaryFile of the outside library LeoCalc, which can't be had: the program only makes one.
namespace LeoCalc
{
    public class AccessingBinaryFile
    {
    }
}
