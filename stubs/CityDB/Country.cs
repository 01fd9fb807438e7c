// Stand-in for CityDB.Country of the outside library CityDB, which can't be had: a plain country
// list. CountryCode[i] is the code order records carry (India is "Ind."), CountryData[i] is
// "name#zone", the zone being the meridian of the country's standard time (India: 82:30E).
using System;

namespace CityDB
{
    public class Country
    {
        private static readonly string[] List =
        {
            "Afg.|Afghanistan|67:30E", "Aus.|Australia|150:00E", "Bah.|Bahrain|45:00E", "Ban.|Bangladesh|90:00E",
            "Bhu.|Bhutan|90:00E", "Bra.|Brazil|45:00W", "Can.|Canada|75:00W", "Chi.|China|120:00E",
            "Fij.|Fiji|180:00E", "Fra.|France|15:00E", "Ger.|Germany|15:00E", "Guy.|Guyana|60:00W",
            "Hon.|Hong Kong|120:00E", "Ind.|India|82:30E", "Idn.|Indonesia|105:00E", "Ire.|Ireland|00:00E",
            "Ita.|Italy|15:00E", "Jap.|Japan|135:00E", "Ken.|Kenya|45:00E", "Kuw.|Kuwait|45:00E",
            "Mal.|Malaysia|120:00E", "Mdv.|Maldives|75:00E", "Mau.|Mauritius|60:00E", "Mex.|Mexico|90:00W",
            "Mya.|Myanmar|97:30E", "Nep.|Nepal|86:15E", "Net.|Netherlands|15:00E", "NZ.|New Zealand|180:00E",
            "Oma.|Oman|60:00E", "Pak.|Pakistan|75:00E", "Qat.|Qatar|45:00E", "Rus.|Russia|45:00E",
            "Sau.|Saudi Arabia|45:00E", "Sin.|Singapore|120:00E", "SA.|South Africa|30:00E", "Spa.|Spain|15:00E",
            "Sri.|Sri Lanka|82:30E", "Sur.|Suriname|45:00W", "Swi.|Switzerland|15:00E", "Tha.|Thailand|105:00E",
            "Tri.|Trinidad and Tobago|60:00W", "UAE.|United Arab Emirates|60:00E", "UK.|United Kingdom|00:00E",
            "USA.|United States|75:00W"
        };

        public string[] CountryCode = new string[List.Length];
        public string[] CountryData = new string[List.Length];

        // key: the constant the callers pass; the list here needs none.
        public Country(int key)
        {
            for (int i = 0; i < List.Length; i++)
            {
                string[] parts = List[i].Split('|');
                CountryCode[i] = parts[0];
                CountryData[i] = parts[1] + "#" + parts[2];
            }
        }

        // "" for a code not in the list.
        public string GetCountryOnCountryCode(string countryCode)
        {
            int index = GetCountryIndexOnCountryCode(countryCode);
            return index < 0 ? "" : CountryData[index].Split('#')[0];
        }

        // -1 for a code not in the list.
        public int GetCountryIndexOnCountryCode(string countryCode)
        {
            return Array.FindIndex(CountryCode, code => string.Equals(code, countryCode, StringComparison.OrdinalIgnoreCase));
        }

        // -1 for a name not in the list.
        public int GetCountryIndexOnCountryName(string countryName)
        {
            return Array.FindIndex(CountryData, data => string.Equals(data.Split('#')[0], countryName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
