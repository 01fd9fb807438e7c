// Stand-in for LeoCalc.LatLongType of the outside library LeoCalc, which can't be had: a
// latitude, longitude or zone as degrees, minutes, seconds and a direction letter, read from
// "28:39:00:N" or "82:30E" and written in full as "28:39:00:N".
namespace LeoCalc
{
    public struct LatLongType
    {
        public int Degree;
        public int Minute;
        public int Second;
        public char Direction;

        public void StrToLatLongType(string text)
        {
            int[] parts = TmType.Numbers(text);
            Degree = parts[0];
            Minute = parts.Length > 1 ? parts[1] : 0;
            Second = parts.Length > 2 ? parts[2] : 0;
            text = text.Trim();
            Direction = text[text.Length - 1];
        }

        public string LatLongToStrFull()
        {
            return Degree.ToString("00") + ":" + Minute.ToString("00") + ":" + Second.ToString("00") + ":" + Direction;
        }
    }
}
