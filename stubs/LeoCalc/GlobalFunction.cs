// Stand-in for LeoCalc.GlobalFunction of the outside library LeoCalc, which can't be had:
// the global options, the active person sets, the database folder and the question lookups.
using System;
using System.Collections;
using System.Data;

namespace LeoCalc
{
    public static class GlobalFunction
    {
        // Codes as AppState.GetLanguageCodeByName gives them.
        public enum Language : byte
        {
            English = 0, Hindi = 1, Gujarati = 2, Marathi = 3, Tamil = 4, Telugu = 5, Thai = 6,
            Bengali = 7, Punjabi = 8, Nepali = 9, Oriya = 10, Spanish = 11, Malayalam = 12, Sinhala = 13
        }

        public static SetClass ActiveSet = new SetClass();
        public static SetClass MaleSet = new SetClass();
        public static SetClass FemaleSet = new SetClass();
        public static SetClass TransitChartSet = new SetClass();
        public static byte gPackageType;
        public static short LKVarshYear;
        public static string SetDBPath;
        public static string SetDBPassword;
        public static string TableLangName = "";
        public static string LanguageName = "English";

        public static bool OptCalculationMode;
        public static char OptAyanamsaName;
        public static char OptAyanamsaNameForPrinting;
        public static byte OptAyanamsaIndex;
        public static byte OptAyanamsaIndexForPrinting;
        public static bool OptAshtakVarga;
        public static bool OptUNP;
        public static bool OptRahu;
        public static byte OptChartStyle;
        public static byte OptMatchingStyle;
        public static byte OptVarshphalMethod;
        public static byte OptAstPaddhatiType;
        public static byte OptAstPlanetOrd;
        public static byte OptAstRasiOrd;
        public static byte OptAstHouse;
        public static byte OptCombustionMode;
        public static byte OptAshtottariMode;
        public static byte OptCalanderMode;

        public static void GetCategoryFromHMaster(ref ArrayList categories, byte languageCode) { }
        public static void GetQuestionsFromHMaster(int categoryNumber, ref DataTable questions, byte languageCode) { }
        public static int GetTCorListIndex(char code) { return 0; }
        public static double GetTCorValFromIndex(int index) { return 0; }

        // Would decode the library's hidden strings: nothing is decoded here.
        public static string DecompressEngString(byte[] data) { throw new NotSupportedException(); }
    }
}
