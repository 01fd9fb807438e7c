// Stand-in for LeoCalc.TmType of the outside library LeoCalc, which can't be had: a time of day.
namespace LeoCalc
{
    public struct TmType
    {
        public int Hour;
        public int Minute;
        public int Second;

        public void StrToTmType(string text) { }
        public string TimeToStr() { return ""; }
        public void NumToTimeType(double value) { }
    }
}
