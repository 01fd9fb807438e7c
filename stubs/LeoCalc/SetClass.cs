// Stand-in for LeoCalc.SetClass of the outside library LeoCalc, which can't be had: one person's birth data, options and results.
namespace LeoCalc
{
    public class SetClass
    {
        public string Name;
        public byte Sex;
        public DtType DOB;
        public TmType TOB;
        public string City;
        public string State;
        public string District;
        public string CountryCode;
        public string Country;
        public LatLongType Latitude;
        public LatLongType Longitude;
        public LatLongType Zone;
        public string TCorString;
        public string CountryTimeCorr;
        public double TCor;
        public short OptPredictionYear;
        public int GroupId;
        public string GroupName;
        public string GroupPathArray;
        public string VarshCity;
        public bool PlanetDegreeCalcFlag;
        public double[] PlanetDegree = new double[13];
        public double[] PlanetSpeed = new double[13];
        public byte[] Retro = new byte[13];
        public byte[] Combust = new byte[13];
        public double[] ForceX = new double[13];
        public double[] ForceY = new double[13];
        public double[] ForceZ = new double[13];
        public double[] ForcePlanetLatitude = new double[13];
        public double[] ForcePlanetLongitude = new double[13];
        public double[] ForceDistance = new double[13];

        public void CopyLocalCityToVarshCity() { }
        public void CopyInputVars(ref SetClass source) { }
        public void CopyAstroOptions(ref SetClass source) { }
        public void CopyCalculations(ref SetClass source) { }
        public void CopyHoraryData(ref SetClass source) { }
    }
}
