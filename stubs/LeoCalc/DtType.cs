// Stand-in for LeoCalc.DtType of the outside library LeoCalc, which can't be had: a date (day, month, year).
namespace LeoCalc
{
    public struct DtType
    {
        public int Day;
        public int Month;
        public int Year;

        public void StrToDtType(string text) { }
        public string DateToStr() { return ""; }
        public void NumToDateType(double value) { }
    }
}
