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
        public string VarshCity = "";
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

        public void CopyLocalCityToVarshCity()
        {
            VarshCity = City;
        }

        // The person and the place.
        public void CopyInputVars(ref SetClass source)
        {
            Name = source.Name;
            Sex = source.Sex;
            DOB = source.DOB;
            TOB = source.TOB;
            City = source.City;
            State = source.State;
            District = source.District;
            CountryCode = source.CountryCode;
            Country = source.Country;
            Latitude = source.Latitude;
            Longitude = source.Longitude;
            Zone = source.Zone;
            TCorString = source.TCorString;
            CountryTimeCorr = source.CountryTimeCorr;
            TCor = source.TCor;
            GroupId = source.GroupId;
            GroupName = source.GroupName;
            GroupPathArray = source.GroupPathArray;
            VarshCity = source.VarshCity;
        }

        public void CopyAstroOptions(ref SetClass source)
        {
            OptPredictionYear = source.OptPredictionYear;
        }

        // Copies of the arrays, so later calculations on the source leave this set as it was.
        public void CopyCalculations(ref SetClass source)
        {
            PlanetDegreeCalcFlag = source.PlanetDegreeCalcFlag;
            PlanetDegree = (double[])source.PlanetDegree.Clone();
            PlanetSpeed = (double[])source.PlanetSpeed.Clone();
            Retro = (byte[])source.Retro.Clone();
            Combust = (byte[])source.Combust.Clone();
            ForceX = (double[])source.ForceX.Clone();
            ForceY = (double[])source.ForceY.Clone();
            ForceZ = (double[])source.ForceZ.Clone();
            ForcePlanetLatitude = (double[])source.ForcePlanetLatitude.Clone();
            ForcePlanetLongitude = (double[])source.ForcePlanetLongitude.Clone();
            ForceDistance = (double[])source.ForceDistance.Clone();
        }

        // The stand-in holds no horary data: nothing to copy.
        public void CopyHoraryData(ref SetClass source)
        {
        }
    }
}
