// Stand-in for CityDB.Country of the outside library CityDB, which can't be had: the country list.
namespace CityDB
{
    public class Country
    {
        public string[] CountryCode = new string[0];
        public string[] CountryData = new string[0];

        public Country(int key) { }

        public string GetCountryOnCountryCode(string countryCode) { return ""; }
        public int GetCountryIndexOnCountryCode(string countryCode) { return 0; }
        public int GetCountryIndexOnCountryName(string countryName) { return 0; }
    }
}
