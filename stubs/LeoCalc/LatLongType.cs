// Stand-in for LeoCalc.LatLongType of the outside library LeoCalc, which can't be had: an angle in degrees, minutes and a direction.
namespace LeoCalc
{
    public struct LatLongType
    {
        public int Degree;
        public int Minute;
        public char Direction;

        public void StrToLatLongType(string text) { }
        public string LatLongToStrFull() { return ""; }
    }
}
