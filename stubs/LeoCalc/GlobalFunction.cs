// Stand-in for LeoCalc.GlobalFunction of the outside library LeoCalc, which can't be had:
// the global options, the active person sets, the database folder and the question lookups.
//
// Tables and columns read here (database LeoMaster):
//   HMaster: Sno_Cat (int, category number), Sno_Ques (int, question number within the
//            category), Category (text), Question (text), House (text list), Planet (text list),
//            LanguageCode (int, as AppState.GetLanguageCodeByName gives it). MainWindow splits
//            House and Planet on the language's "Comma" resource (Gujarati: tokens _ ! Z # ...).
//   GetCategoryFromHMaster: select distinct Sno_Cat, Category from HMaster where LanguageCode=@p1 order by Sno_Cat
//   GetQuestionsFromHMaster: select * from HMaster where Sno_Cat=@p1 and LanguageCode=@p2 order by Sno_Ques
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
        // The folder of the database files; null until set, DBModule's first access sets it to
        // the DataBase folder beside the program.
        public static string SetDBPath;
        public static string SetDBPassword;
        public static string TableLangName = "English";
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

        // The time-correction letters an order record carries, and the hours each adds to
        // standard time: S standard, D daylight saving (summer) time, W war time.
        private static readonly char[] TCorLetters = { 'S', 'D', 'W' };
        private static readonly double[] TCorHours = { 0, 1, 1 };

        // Adds the category names of the language, in category-number order.
        public static void GetCategoryFromHMaster(ref ArrayList categories, byte languageCode)
        {
            DataTable table = DBModule.GetDataTable("select distinct Sno_Cat, Category from HMaster where LanguageCode=@p1 order by Sno_Cat", new[] { "@p1" }, new object[] { languageCode }, "LeoMaster");
            foreach (DataRow row in table.Rows)
            {
                categories.Add(row["Category"].ToString());
            }
        }

        // Adds the category's questions of the language, in question-number order, filling the
        // columns the caller's table has.
        public static void GetQuestionsFromHMaster(int categoryNumber, ref DataTable questions, byte languageCode)
        {
            DataTable table = DBModule.GetDataTable("select * from HMaster where Sno_Cat=@p1 and LanguageCode=@p2 order by Sno_Ques", new[] { "@p1", "@p2" }, new object[] { categoryNumber, languageCode }, "LeoMaster");
            foreach (DataRow row in table.Rows)
            {
                DataRow question = questions.NewRow();
                foreach (DataColumn column in questions.Columns)
                {
                    question[column] = row[column.ColumnName];
                }
                questions.Rows.Add(question);
            }
        }

        // -1 for a letter not in the list.
        public static int GetTCorListIndex(char code)
        {
            return Array.IndexOf(TCorLetters, code);
        }

        public static double GetTCorValFromIndex(int index)
        {
            return TCorHours[index];
        }

        // Would decode the library's hidden strings: nothing is decoded here.
        public static string DecompressEngString(byte[] data) { throw new NotSupportedException(); }
    }
}
