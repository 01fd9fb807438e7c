/*
 * Builds one question-based report as XPS and then ends the process. The constructor points the
 * calculation library at its data folder and loads the colour scheme, order details, options and
 * server settings. Window_Loaded then runs BuildPrintView a single time and exits. BuildPrintView
 * puts a new OblaDex control on RootGrid, reads print settings for the web source from orders_api,
 * marks the chosen font scheme in fontmaster and fills the control through its setters. Category,
 * question and house/planet index lists sit in static fields that LoadChartData and LoadQuestion
 * fill by splitting localized lists from the question table.
 */
using LeoCalc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Timers;
using System.Text;
using System.Resources;
using System.Threading;

namespace SolvoTix
{
    public sealed partial class MainWindow : Window
    {

        /// <summary>
        /// Backstop timer: it is set up disabled in the constructor and started in Window_Loaded,
        /// and when it fires it ends the process.
        /// </summary>
        public System.Timers.Timer PrintTimer;
        /// <summary>
        /// Language code resolved from the current language name at the start of BuildPrintView,
        /// and read by LoadChartData when that runs.
        /// </summary>
        private byte languageCode;
        private OblaDex printReport;
        /// <summary>
        /// Question rows for CategoryNumber. It is created with six columns on first use and
        /// cleared, not recreated, on later loads.
        /// </summary>
        private DataTable questionTable;
        /// <summary>
        /// Parsed house list of the current question. LoadChartData and LoadQuestion both rebuild
        /// it from scratch.
        /// </summary>
        public static byte[] HouseIndexes;
        /// <summary>
        /// Parsed planet list. Only LoadChartData fills it, and BuildPrintView uses null here as
        /// the sign that LoadChartData has not run yet.
        /// </summary>
        public static byte[] PlanetIndexes;
        public static int CategoryNumber = 0;
        public static int QuestionNumber = 0;
        public static string CategoryName = "";
        public static string QuestionText = "";
        public MainWindow()
        {
            InitializeComponent();
            try
            {

                // InstallDirectory must be set first, because the database path and the secondary
                // directory are both derived from it.
                AppState.InstallDirectory = @"C:\websites\Services\LeoStar-FP\WebHoroscopeNew";
                string _DblDataFile = AppState.InstallDirectory + @"\DataBase";
                AppState.SecondaryInstallDirectory = AppState.InstallDirectory;
                LeoCalc.GlobalFunction.SetDBPassword = "<DB_PASSWORD>";
                // A database path that is already set is kept. The default folder is used only
                // when none is set.
                if (LeoCalc.GlobalFunction.SetDBPath == null)
                {
                    LeoCalc.GlobalFunction.SetDBPath = _DblDataFile;
                }

                // The rasi tables and the colour scheme are loaded before order details, options
                // and server settings.
                AppState.InitRasiTables();
                LoadSelectedScheme();
                AppState.LoadOrderDetails();
                AppState.LoadOptionsFromDatabase();
                AppState.ApplyServerSettings();
                // 600000 ms is ten minutes. Without a SynchronizingObject, Elapsed runs on a
                // thread-pool thread and not on the UI thread.
                PrintTimer = new System.Timers.Timer();
                PrintTimer.Interval = 600000;
                PrintTimer.Enabled = false;
                PrintTimer.Elapsed += new ElapsedEventHandler(PrintTimer_Elapsed);
            }
            catch (Exception fileExp)
            {
                // Any failure during setup ends the process with exit code 0, and no window is
                // shown.
                Environment.Exit(0);
            }

        }

        /// <summary>
        /// Starts the timer, builds and writes the report synchronously, then exits. The timer only
        /// matters if BuildPrintView does not return.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PrintTimer.Start();
            BuildPrintView();
            Environment.Exit(0);
        }

        /// <summary>
        /// Ends the whole process with code 0 once the interval passes.
        /// </summary>
        private void PrintTimer_Elapsed(Object source, ElapsedEventArgs f)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Chooses the active colour scheme from the colormaster table for both screen display and
        /// printing.
        /// </summary>
        public void LoadSelectedScheme()
        {
            string _ImgPath = AppState.InstallDirectory + "DataBase\\Images\\Charts\\";

            string _StrQry = "select * from colormaster";
            DataTable _DTColor = DBModule.GetDataTable(_StrQry, "LeoMaster", true);

            for (int i = 0; i < _DTColor.Rows.Count; i++)
            {
                // The first row whose SchSelected text is "True" wins, and the loop stops there.
                // If no row matches, the existing scheme fields stay unchanged.
                if (_DTColor.Rows[i]["SchSelected"].ToString() == "True")
                {
                    AppState.DisplayColorScheme = AppState.PrintColorScheme = _DTColor.Rows[i]["SchName"].ToString(); ;
                    AppState.ChartFontSetDisplay = AppState.BuildChartColorSet(_DTColor.Rows[i]["SchName"].ToString());
                    break;
                }
            }
        }

        public void BuildPrintView()
        {
            //Function to generate project and print or view it
            languageCode = AppState.GetLanguageCodeByName(AppState.CurrentLanguageName);
            string _StrNodeName = "lPrint";
            // Looks up any control named lPrint left under RootGrid and removes it, so only the
            // freshly built report is shown.
            OblaDex _LPrint = (OblaDex)LogicalTreeHelper.FindLogicalNode(RootGrid, _StrNodeName);
            RootGrid.Children.Remove(_LPrint);

            //Making child object on grid and Addchild to Grid 
            printReport = new OblaDex();
            printReport.Name = "lPrint";
            // Viewer is detached from its parent before its document is replaced and shown. A
            // visual can have only one parent.
            printReport.ContentGrid.Children.Remove(printReport.Viewer);

            printReport.Document = new FixedDocument();

            // Language and result version are set on the control before any other setter and
            // before BuildPages.
            printReport.SetLanguage(languageCode);
            printReport.SetResultVersion(AppState.ResultVersionCode);
            printReport.Viewer.Document = printReport.Document;
            printReport.kyc.Visibility = System.Windows.Visibility.Visible;

            Grid.SetColumn(printReport, 1);
            RootGrid.Children.Add(printReport);



            // Counts the orders_api rows whose code matches the web source. The count decides
            // whether the fallback source is used.
            string _StrQry = "select count(*) from orders_api where code='" + SqlText(AppState.WebSourceName) + "'";
            int _CntFP = Convert.ToInt32(DBModule.GetExecuteScalar(_StrQry, "payjalvano", false));

            // If no orders_api row has this source code, the source falls back to "JalvaNo-Web".
            // The following Rows[0] reads then rely on that row existing.
            if (_CntFP <= 0)
            {
                AppState.WebSourceName = "JalvaNo-Web";
            }

            _StrQry = "select * from orders_api where code='" + SqlText(AppState.WebSourceName) + "'";

            DataTable _DTFontSchma = DBModule.GetDataTable(_StrQry, "payjalvano", false);

            // First resets this language's scheme marked 2 back to 0, then marks the scheme named
            // by the source row as 2. Keeping this order means the 2 ends up only on rows with the
            // chosen name.
            _StrQry = "update fontmaster set schselect=0 where schselect=2 and schlangcode=" + languageCode;
            DBModule.GetExecuteNonQuery(_StrQry, "LeoMaster", false);

            _StrQry = "update fontmaster set schselect=2 where schName='" + SqlText(_DTFontSchma.Rows[0]["FontScheme"].ToString()) + "' and schlangcode=" + languageCode;
            DBModule.GetExecuteNonQuery(_StrQry, "LeoMaster", false);
            printReport.SetPaperSize(_DTFontSchma.Rows[0]["Paper"].ToString());
            printReport.SetColorScheme(_DTFontSchma.Rows[0]["ColorScheme"].ToString());
            printReport.SetFontScheme(_DTFontSchma.Rows[0]["FontScheme"].ToString());
            printReport.SetBorder(_DTFontSchma.Rows[0]["Border"].ToString());
            printReport.SetAstrologerName(_DTFontSchma.Rows[0]["AstrologerName"].ToString());
            AppState.SetPrintingStyleName(_DTFontSchma.Rows[0]["printingstylename"].ToString());
            // The current calendar year is passed as Int16, and kvy is reset to 0 before the pages
            // are built.
            printReport.SetYear((Int16)DateTime.Now.Year);
            printReport.kvy = 0;

            

            //data fill here
            if (PlanetIndexes == null)
            {
                // Runs only while PlanetIndexes is still null. In that case it also sets
                // CategoryNumber and QuestionNumber to 1 before LoadQuestion runs.
                LoadChartData();
            }
            // Reloads the question text and house list for QuestionNumber. The planet list from
            // LoadChartData stays as it is.
            LoadQuestion(languageCode, QuestionNumber);
            printReport.SetCategoryNumber(CategoryNumber);
            printReport.SetQuestionNumber(QuestionNumber);
            printReport.SetQuestionText(QuestionText);
            printReport.SetPlanetIndexes(PlanetIndexes);
            printReport.SetHouseIndexes(HouseIndexes);
            printReport.BuildPages(AppState.WebProductName);
            // The pages are copied into the fixed document only after every setter above has run.
            // Each setter call may affect which pages Pages holds.
            for (int i = 0; i < printReport.Pages.Count; i++)
            {
                PageContent _pageCnt = new PageContent();
                _pageCnt.Child = printReport.Pages[i];
                printReport.Document.Pages.Add(_pageCnt);
            }


            printReport.WriteXps();
        }

        /// <summary>
        /// Selects the first category and its first question, and fills QuestionText, HouseIndexes
        /// and PlanetIndexes from that question's row.
        /// </summary>
        public void LoadChartData()
        {
            //Function to find question number and category number
            ArrayList _Question = new ArrayList();

            // Only the first category name is used. CategoryNumber is then set to 1 whatever that
            // list holds.
            LeoCalc.GlobalFunction.GetCategoryFromHMaster(ref _Question, languageCode);
            CategoryName = _Question[0].ToString();

            CategoryNumber = 1; //Sending category number to Vedic Module
            if (questionTable == null)
            {
                questionTable = new DataTable();
                questionTable.Columns.AddRange(new DataColumn[6] { new DataColumn("Sno_Cat", typeof(int)), new DataColumn("Sno_Ques", typeof(int)), new DataColumn("Category", typeof(string)), new DataColumn("Question", typeof(string)) ,new DataColumn("House", typeof(string)),new DataColumn("Planet", typeof(string))});
            }
            else
            {
                questionTable.Clear();
            }
            LeoCalc.GlobalFunction.GetQuestionsFromHMaster(CategoryNumber, ref questionTable, languageCode);
            QuestionNumber = 1; //Assingning Question numbe

            // QuestionText comes from the first row of the table, while _Row is picked by the
            // number filter. Both refer to question 1 only if the rows come back in numbering
            // order.
            QuestionText = questionTable.Rows[0]["Question"].ToString();
            DataRow[] _Row = questionTable.Select("sno_cat=" + CategoryNumber + " and Sno_Ques=" + QuestionNumber);
            ResourceManager _APIInfo = AppState.GetResourceManagerByLanguage(GetLanguageName(languageCode));
            // The list separator is the localized "Comma" resource, expanded through
            // ExpandLocalizedSections, so the split character depends on the language.
            string _StrComma = AppState.ExpandLocalizedSections(_APIInfo.GetString("Comma"), ref _APIInfo)[0];
            string[] _Split = _Row[0]["House"].ToString().Trim().Split(new string[] { _StrComma }, StringSplitOptions.None);
            // Lookup table for Gujarati lists: each token becomes its position in this array. A
            // token equal to _Chars[3] gives 3, and a token equal to _Chars[10] gives 10.
            string[] _Chars = new[] { "_", "!", "Z", "#", "$", "5", "&", "*", "(", ")", "!_", "!!", "!Z" };
            HouseIndexes = new byte[_Split.Length];
            try
            {
                // For "3,7,10" split on "," this yields {3, 7, 10}. If any token fails, the catch
                // stops the loop, and that entry and every later one stay 0.
                for (byte i = 0; i < _Split.Length; i++)
                {
                    if (languageCode == (byte)LeoCalc.GlobalFunction.Language.Gujarati)
                    {

                        // The scan does not stop at a match, and a token that matches nothing
                        // leaves its entry at 0.
                        for (byte j = 0; j < _Chars.Length; j++)
                        {
                            if (_Chars[j] == _Split[i])
                            {
                                HouseIndexes[i] = j;
                            }
                        }
                    }
                    else
                    {
                        // Convert.ToByte accepts only 0 to 255. Any text outside that range, or
                        // text that is not a number, ends the loop through the catch.
                        HouseIndexes[i] = Convert.ToByte(_Split[i]);
                    }
                }
            }
            catch (Exception _E)
            {

            }



            _Split = null;
            _Split = _Row[0]["Planet"].ToString().Trim().Split(new string[] { _StrComma }, StringSplitOptions.None);
            // Planets are parsed with the same separator, lookup table and failure rule as the
            // houses above.
            PlanetIndexes = new byte[_Split.Length];
            try
            {
                for (byte i = 0; i < _Split.Length; i++)
                {
                    if (languageCode == (byte)LeoCalc.GlobalFunction.Language.Gujarati)
                    {

                        for (byte j = 0; j < _Chars.Length; j++)
                        {
                            if (_Chars[j] == _Split[i])
                            {
                                PlanetIndexes[i] = j;
                            }
                        }
                    }
                    else
                    {
                        PlanetIndexes[i] = Convert.ToByte(_Split[i]);
                    }
                }
            }
            catch (Exception _E)
            {

            }

        }
        /// <summary>
        /// Maps a numeric language code to the name used to pick the resource set. Codes 0, 5, 6
        /// and 11 share English, and any code not listed, for example 9, falls back to Hindi.
        /// </summary>
        private string GetLanguageName(byte ayniLang)
        {
            string realLang = "";
            switch (ayniLang)
            {
                case 0:
                case 5:
                case 6:
                case 11:
                    realLang = "English";
                    break;
                case 4:
                    realLang = "Tamil";
                    break;
                case 7:
                    realLang = "Bengali";
                    break;
                case 10:
                    realLang = "Oriya";
                    break;
                case 8:
                    realLang = "Punjabi";
                    break;
                case 2:
                    realLang = "Gujarati";
                    break;
                default:
                    realLang = "Hindi";
                    break;

            }

            return realLang;
        }

        /// <summary>
        /// Reloads the question table for the current CategoryNumber and rebuilds QuestionText and
        /// HouseIndexes for the question given by _IntQuestionNo.
        /// </summary>
        private void LoadQuestion(byte _bytLanguageNo, int _IntQuestionNo)
        {
            if (questionTable == null)
            {
                questionTable = new DataTable();
                questionTable.Columns.AddRange(new DataColumn[6] { new DataColumn("Sno_Cat", typeof(int)), new DataColumn("Sno_Ques", typeof(int)), new DataColumn("Category", typeof(string)), new DataColumn("Question", typeof(string)),new DataColumn("House", typeof(string)),new DataColumn("Planet", typeof(string)) });
            }
            else
            {
                questionTable.Clear();
            }
            LeoCalc.GlobalFunction.GetQuestionsFromHMaster(CategoryNumber, ref questionTable, _bytLanguageNo);
            // Questions are numbered from 1, so _IntQuestionNo must be between 1 and the row
            // count. Question 1 reads Rows[0].
            QuestionText = questionTable.Rows[_IntQuestionNo - 1]["Question"].ToString();

            //Question Number
            DataRow[] _Row = questionTable.Select("sno_cat=" + CategoryNumber + " and Sno_Ques=" + _IntQuestionNo);
            // This split uses the same localized comma as LoadChartData. A row whose list is
            // separated another way comes back as one token.
            ResourceManager _APIInfo = AppState.GetResourceManagerByLanguage(GetLanguageName(_bytLanguageNo));
            string _StrComma = AppState.ExpandLocalizedSections(_APIInfo.GetString("Comma"), ref _APIInfo)[0];
            string[] _Split = _Row[0]["House"].ToString().Trim().Split(new string[] { _StrComma }, StringSplitOptions.None);
            string[] _Chars = new[] { "_", "!", "Z", "#", "$", "5", "&", "*", "(", ")", "!_", "!!", "!Z" };
            // Parsing matches LoadChartData: Gujarati tokens map to their position in _Chars,
            // other languages are parsed as bytes, and a failure leaves the remaining entries at
            // 0.
            HouseIndexes = new byte[_Split.Length];
            try
            {
                for (byte i = 0; i < _Split.Length; i++)
                {
                    if (_bytLanguageNo == (byte)LeoCalc.GlobalFunction.Language.Gujarati)
                    {

                        for (byte j = 0; j < _Chars.Length; j++)
                        {
                            if (_Chars[j] == _Split[i])
                            {
                                HouseIndexes[i] = j;
                            }
                        }
                    }
                    else
                    {
                        HouseIndexes[i] = Convert.ToByte(_Split[i]);
                    }
                }
            }
            catch (Exception _E)
            {

            }

        }
    }
}
