using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Xunit;

/// <summary>
/// The language resource sets (src/Resources/*.resx) hold every key the program reads, each with
/// the number of *#* sections its reader indexes.
/// </summary>
public class LanguageResourcesTests
{
    // Minimum section counts of the keys whose readers index them (resources.md part d).
    static readonly Dictionary<string, int> MinSections = new Dictionary<string, int>
    {
        { "AstroPlanetNm", 13 }, { "AstroPlanetNm2", 13 }, { "AstroPlanetNm3", 13 },
        { "AstroRasiNm", 12 }, { "AstroRasiNm3", 12 }, { "AstroArudhaNm2", 12 },
        { "PrnChartHouseNoStr1", 12 }, { "DBMonthNm", 12 }, { "AstroMonthNm3", 12 },
        { "AstroNakshatraNm28", 28 }, { "DBPackageTypeNm", 16 }, { "AstroUpagrahaNm2", 11 },
        { "AstrologyOptNm", 11 }, { "AstroYoginiNm", 8 }, { "AstroYoginiNm1", 8 },
        { "lAshtakootMatching", 8 }, { "tMatching", 6 }, { "tRashmi", 5 }, { "tDasha", 4 },
        { "StambhaNm1", 4 }, { "PrnRatnaVicharStr", 3 }, { "PrnAstroGraph", 2 },
        { "LongevityStrNm", 2 }, { "AstroRetroNm", 2 }, { "AstroCombustNm", 2 },
        { "AstrographOptNm", 3 }, { "AstroRasiNm2", 12 }, { "PrnShannadiNm", 1 },
    };

    // Keys read only as a whole or at [0].
    static readonly string[] SingleKeys =
    {
        "Minus", "Plus", "Comma", "Month1", "KPOptNm1", "PrnShannadiHead", "AstroMunthaNm",
        "AstroAlphabetNm", "AstroAspectNm", "AstroAstCerealsNm", "AstroAstFavColorNm",
        "AstroAstFavDirectionNm", "AstroAstFavMetalNm", "AstroAstFavStoneNm", "AstroAstFavTimeNm",
        "AstroAstGodNm", "AstroAstItemNm", "AstroAstLiquidsNm", "AstroAstOtherStoneNm",
        "AstroAstRatnaAreaNm", "AstroAyanamsaNm", "AstroAyanNm", "AstroBaladiNm", "AstroCharKarakaNm",
        "AstroChaughariaNm", "AstroDayNm", "AstroDayNm3", "AstroDeeptadiNm", "AstroGanNm",
        "AstroGolaNm", "AstroHansakNm", "AstroHourNm", "AstroHouseNm", "AstroItemToDonateNm",
        "AstroKaranNm", "AstroMahNm", "AstroMiscStr", "AstroNadiNm", "AstroNakshatraNm",
        "AstroNakshatraNm3", "AstroNekMandaNm", "AstroNumFavColorNm", "AstroNumFavMetalNm",
        "AstroNumFavStoneNm", "AstroNumGodNm", "AstroNumOtherFavStoneNm", "AstroNumPlanetNm",
        "AstroPakshaNm", "AstroPayaNm", "AstroPlacementNm", "AstroPlacementNm2", "AstroPlacementNm3",
        "AstroRemFingerNm", "AstroRemMetalNm", "AstroRemTimeNm", "AstroSadesatiAreaNm",
        "AstroSadesatiResultNm", "AstroSayanadiNm", "AstroSeasonNm", "AstroSexNm",
        "AstroSthirKarakaNm", "AstroTaraNm1", "AstroUpagrahaNm", "AstroVaranNm",
        "AstroVargaBhedDasaNm", "AstroVargaBhedShadNm", "AstroVargaBhedShodaNm", "AstroVargaNm",
        "AstroVashyaNm", "AstroYesNoNm", "AstroYogaNm", "AstroYoniNm", "AstroYunjaNm", "DayNm2",
        "DBGrahaRasi", "DBKaalSarpYogaNm", "DBMahNm3", "DBMiscStrNm", "DBPlanetMantraNm",
        "DBPlanetMantraSmallNm",
    };

    // The same base names and assembly AppState.GetResourceManagerByLanguage uses. AppState itself
    // doesn't load under Mono (it has fields of WPF types), so the sets are opened here and split
    // as ExpandLocalizedSections splits a value without references.
    static ResourceManager Open(string language)
    {
        string set = language == "English" ? "Language" : "Lang" + language;
        return new ResourceManager("LeoPalmNet." + set, typeof(LangHindi).Assembly);
    }

    static string[] Sections(ResourceManager rm, string key)
    {
        string value = rm.GetString(key);
        Assert.True(value != null, key + " is missing");
        return value.Split(new[] { "*#*" }, StringSplitOptions.None).Select(s => s.Trim()).ToArray();
    }

    [Theory]
    [InlineData("English")]
    [InlineData("Hindi")]
    [InlineData("Oriya")]
    [InlineData("Gujarati")]
    [InlineData("Tamil")]
    [InlineData("Bengali")]
    public void EachSetHoldsEveryKeyInItsReadersShape(string language)
    {
        ResourceManager rm = Open(language);
        foreach (KeyValuePair<string, int> key in MinSections)
        {
            string[] sections = Sections(rm, key.Key);
            Assert.True(sections.Length >= key.Value, key.Key + " has " + sections.Length + " sections");
        }
        foreach (string key in SingleKeys)
            Assert.NotEqual("", Sections(rm, key)[0]);

        // The bar graphs copy every sign name into a string[12], and the Shannadi chart draws one
        // house per name into 12 house slots.
        Assert.Equal(12, Sections(rm, "AstroRasiNm2").Length);
        Assert.InRange(Sections(rm, "PrnShannadiNm").Length, 1, 12);
        // Section 0 is shown for a planet that is neither retrograde nor combust.
        Assert.Equal("", Sections(rm, "AstroRetroNm")[0]);
        Assert.Equal("", Sections(rm, "AstroCombustNm")[0]);
    }
}
