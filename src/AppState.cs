/*
 * Holds the application's process-wide settings and session data as static fields, and supplies
 * the routines that fill, persist and format them. Option rows are read from a settings table into
 * paired local and calculation-engine fields and written back by option name. A stored order
 * string is split into per-person records, and each record becomes a calculation set in
 * ClientSetTable. Font, color, chart-design, border and printing-style tables are loaded by name
 * from the database. Most loaders write into shared fields instead of returning values, so callers
 * must keep the order: LoadOrderDetails before ApplyServerSettings, and LoadFontSettings before
 * BuildChartFontSet. A startup routine builds the rasi display order from a digit-flag string and
 * shuts the application down when the four product-code parts match no accepted combination.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using CityDB;
using System.Text;

/// <summary>
/// Every field and method is static, so any value set here is seen by all windows and reports for
/// the life of the process. Loaders replace whole tables and arrays in place, which means a
/// reference taken earlier can go stale after the next load.
/// </summary>
internal sealed class AppState
{
    protected internal static long SessionTickStart;

    protected internal static long SessionTickEnd;

    protected internal static int ChartSlotIndex;

    protected internal static long StartupTickOne;

    protected internal static long StartupTickTwo;

    protected internal static long StartupTickThree;

    protected internal static long StartupTickFour;

    protected internal static string BirthDataRaw;

    protected internal static string BirthPlaceRaw;

    protected internal static string BirthTimeRaw;

    protected internal static string BirthDateRaw;

    protected internal static int CalcFlagCode;

    protected internal static string DigitFlagString;

    protected internal static string DisplayFlagString;

    protected internal static string ChartOptionString;

    protected internal static string ReportOptionString;

    protected internal static int ReportCount;

    protected internal static int ReportPageIndex;

    protected internal static string PlanetNameList;

    protected internal static string HouseNameList;

    protected internal static int ReportLineCount;

    protected internal static int ReportLineLimit;

    protected internal static int ReportColumnCount;

    protected internal static int ReportRowCount;

    protected internal static string ReportTitle;

    protected internal static string ReportFooter;

    protected internal static string ReportSubtitle;

    protected internal static bool IsDirty;

    protected internal static string ReportHeaderCache;

    protected internal static string ReportFooterCache;

    /// <summary>
    /// Holds four integers that IsKnownProductCode compares as one combination.
    /// BuildRasiDisplayOrder also checks the first part on its own to decide the restricted
    /// edition.
    /// </summary>
    protected internal static int[] ProductCodeParts = new int[4];

    protected internal static int PageOrientation = 0;

    protected internal static int PageNumberFormat = 0;

    /// <summary>
    /// Set to true only by BuildRasiDisplayOrder, when the first product-code part equals 109.
    /// While true, that method leaves several optional entries out of RasiDisplayOrder.
    /// </summary>
    protected internal static bool IsRestrictedEdition = false;

    protected internal static int ChartOffsetX = 0;

    protected internal static string ReportTitleText = string.Empty;

    protected internal static string ReportSubtitleText = string.Empty;

    protected internal static string ReportCaptionText = string.Empty;

    protected internal static string ReportNoteText = string.Empty;

    protected internal static string ReportRemarkText = string.Empty;

    protected internal static string ReportSignatureText = string.Empty;

    protected internal static bool ShowNameFlag = false;

    protected internal static bool ShowDateFlag = false;

    protected internal static int PageMarginLeft = 25;

    protected internal static int PageMarginRight = 25;

    protected internal static string PageMarginText = "";

    public static LeoCalc.AccessingBinaryFile BinaryFileAccess = new LeoCalc.AccessingBinaryFile();

    public static bool UseHighPrecision = false;

    public static bool ShowRetrogradeFlag = false;

    public static bool ShowCombustFlag = false;

    /// <summary>
    /// Starts as the time of type initialisation. LoadOrderDetails replaces it with 1 January of
    /// InterfaceYear when that date parses.
    /// </summary>
    public static DateTime InterfaceStartDate = DateTime.Now;

    protected internal static int ChartRowOffset = 0;

    protected internal static int ChartColumnOffset = 0;

    public static byte ViewModeCode = 1;

    public static string ViewModeName = "";

    public static string[] SupportedLanguageNames;

    public static byte DisplayStyleCode = 0;

    public static bool IsFirstRun = false;

    public static string PrimaryLanguage;

    /// <summary>
    /// Read one character at a time by ApplyServerSettings, so it needs at least ten characters,
    /// each a decimal digit. LoadOrderDetails resets it to this same default before it reads the
    /// order's own value.
    /// </summary>
    internal static string ServerSettingCode = "0020203100";

    public static int BaseLineHeight = 20;

    internal static short InterfaceYear;

    public static bool ShowTithiFlag = false;

    public static byte DisplayLanguageId;

    public static byte PrintLanguageId;

    public static byte FontLanguageId;

    public static LeoCalc.LatLongType BirthLatitude;

    public static LeoCalc.LatLongType BirthLongitude;

    public static LeoCalc.LatLongType BirthZone;

    public static byte LanguageScriptMode;

    public static byte AstPaddhatiType;

    public static string CountryName;

    public static string CountryCode;

    public static string ReportNote;

    public static string TimeCorrectionString;

    public static LeoCalc.DtType BirthDate;

    public static LeoCalc.TmType BirthTime;

    public static string CityName;

    public static string StateCode;

    public static string StateName;

    public static string DistrictName;

    public static char AyanamsaNameChar;

    public static char AyanamsaNameForPrintingChar;

    public static bool AshtakVargaFlag;

    public static bool UnpFlag;

    public static bool RahuFlag;

    public static byte ChartStyleCode;

    public static byte AyanamsaIndex;

    public static byte AyanamsaIndexForPrinting;

    public static byte MatchingStyleCode;

    public static byte VarshphalMethodCode;

    public static bool DisplayCalcFlag;

    public static byte CombustionModeCode;

    public static byte CalanderModeCode;

    public static byte AshtottariModeCode;

    public static byte AstPlanetOrderCode = 1;

    public static byte AstRasiOrderCode = 1;

    public static byte AstHouseCode = 0;

    public static int ChartSizeValue = 16;

    /// <summary>
    /// Index 0 is padding, so a month number from 1 to 12 indexes the table directly. February is
    /// fixed at 28, and no leap-year rule is applied here.
    /// </summary>
    public static int[] DaysPerMonth = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    public static ReportInfo ActiveChartOptions = default(ReportInfo);

    /// <summary>
    /// Rebuilt from scratch by BuildPersonEntries. Each entry has a key of "1", "2" and so on,
    /// matching the keys of ClientInfoTable.
    /// </summary>
    public static List<KeyValueText> PersonEntries = new List<KeyValueText>();

    public static byte ResultVersionCode = 1;

    protected internal static int OrderNumber = 112920;

    protected internal static string WebProductName = "FreeKundliWeb";

    protected internal static string WebSourceName = "JalvaNo-Web";

    protected internal static string WebProductNameRaw = "";

    /// <summary>
    /// These fifteen starting values hold until BuildRasiDisplayOrder replaces the array with one
    /// sized to the entries that are switched on.
    /// </summary>
    public static byte[] RasiDisplayOrder = new byte[] { 12, 1, 2, 3, 4, 6, 5, 7, 9, 8, 10, 11, 13, 15, 14 };

    /// <summary>
    /// Remains null until InitRasiTables runs. That method then fills it with the 13 values 0 to 12
    /// in order, while RasiNumberTableAlt gets a reordered set.
    /// </summary>
    public static byte[] RasiNumberTable;

    public static byte[] RasiNumberTableAlt;

    public static byte ChartDisplayIndex;

    public static byte LanguageCode;

    public static byte PackageCode;

    public static string CurrentLanguageName;

    public static string DisplayColorScheme;

    public static string PrintColorScheme;

    public static string DisplayColorSchemeName;

    public static string AstrologerColorScheme;

    public static string FontSchemeName;

    public static string AstrologerFontScheme;

    public static string PrintFontScheme;

    public static ThemeStyles ChartFontSetDisplay;

    public static ThemeStyles ChartColorSetValue;

    public static ThemeStyles ChartFontSetPrint;

    public static string[] AyanamsaNames;

    /// <summary>
    /// Stores three shorts per ayanamsa row, so row k uses slots 3k to 3k+2. LoadAyanamsaTable
    /// writes the three date parts in the reverse of their stored order.
    /// </summary>
    public static short[] AyanamsaDmsValues;

    public static double[] AyanamsaLatValues;

    public static double[] AyanamsaLonValues;

    public static int CurrentSetIndex = 0;

    public static bool IsSecondaryMode = false;

    /// <summary>
    /// Created anew by LoadOrderDetails. It maps the integer keys 1 to n to the SetClass built for
    /// each ClientInfoTable record. SelectClientSet and ResetPlanetDegreeFlags read it, so it must
    /// exist before either of them runs.
    /// </summary>
    public static Hashtable ClientSetTable;

    public static Hashtable ChartCache = new Hashtable();

    public static Hashtable ClientIndexTable;

    public static int TopPaddingValue = 0;

    public static int BottomPaddingValue = 0;

    public static int LeftPaddingValue = 0;

    public static int RightPaddingValue = 0;

    public static LeoCalc.SetClass CurrentSet;

    public static byte[] ChartImageData;

    public static byte PrintPageCountCode = 0;

    public static string ReportFormatName = "";

    public static string PrinterName = "";

    public static int PrintOptionValue = 0;

    public static int ChartLineWidth = 0;

    public static string PrintBorder = "";

    public static string DisplayBorder = "";

    public static string EndPageName = "";

    public static string ModelName = "";

    public static string PageName = "";

    public static string InstallDirectory;

    public static string SecondaryInstallDirectory;

    internal static string ExtraPathFile;

    internal static bool ShowLegendFlag = false;

    internal static int ChartDpi = 120;

    public static byte DisplayFlagLevel = 0;

    public static byte PrintFlagLevel = 0;

    public static int ReportRowCount2 = 0;

    public static int ReportColumnCountValue = 0;

    public static int ReportPageCount = 0;

    public static int ReportLinesPerPage = 0;

    internal static string DetailLineOne = "";

    internal static string DetailLineTwo = "";

    internal static string DetailLineThree = "";

    internal static string DetailLineFour = "";

    internal static string DetailLineFive = "";

    internal static string DetailLineSix = "";

    internal static string DetailLineSeven = "";

    internal static string DetailLineEight = "";

    internal static string DetailLineNine = "";

    internal static string DetailLineTen = "";

    internal static string DetailLineEleven = "";

    internal static string DefaultTimeText = "00:00:00";

    /// <summary>
    /// Maps the integer keys 1, 2, and so on to comma-separated person records. Fields 0 to 11 are
    /// name, sex, date, time, city, state, district, country code, latitude, longitude, zone and
    /// time-correction letter, and group id and group name may follow. The readers loop from 1 to
    /// Count, so keys must run without gaps from 1. Because LoadOrderDetails uses Hashtable.Add for
    /// keys 1 and 2, the table must be empty before it runs.
    /// </summary>
    public static Hashtable ClientInfoTable = new Hashtable();

    public static ArrayList SelectedItemsList = new ArrayList();

    public static ArrayList FilteredItemsList = new ArrayList();

    /// <summary>
    /// Splits and rejoins sections in ExpandLocalizedSections and CalculateFqlString. A section
    /// that contains this text would be split in two when the string is split again.
    /// </summary>
    public static string SectionSeparator = "*#*";

    public static string InstallMessageText = "";

    public static ArrayList ReportItemList;

    internal static ColorPalette ChartColorPalette;

    internal static FontSetting DefaultFontSetting;

    /// <summary>
    /// LoadFontSettings points this array, FontSettingsBackup and FontSettingsCurrent at the same
    /// array object. An edit to one entry shows through all three until one of them is given a new
    /// array.
    /// </summary>
    internal static FontSetting[] FontSettingsList;

    internal static FontSetting[] FontSettingsBackup;

    internal static FontSetting[] FontSettingsCurrent;

    internal static string DisplayLanguageName = "English";

    internal static string DisplayStyleName = "Standard";

    /// <summary>
    /// Separates the entries of a font or color scheme string. Inside each entry, '#' separates the
    /// fields.
    /// </summary>
    internal static char FontSeparatorChar = '$';

    internal static string FontSetValue = "";

    public static string[] ChartKeyNames = { "Ascendant", "AscendantLord", "Rasi", "RasiLord", "Nakshatra", "NakshatraLord", "MDPlanet", "ADPlanet", "MDPlanetForAD", "HouseForMDAD", "Charan", "Yoga", "Karan", "Gana", "Yoni", "Nadi", "Varan", "Vashya", "Varga", "Yunja", "Hansak", "PayaRasi", "PayaNak", "Tara", "SunSign", "SunSignLord", "Sex", "DateOfBirth", "YearOfBirth", "MonthOfBirth", "DayOfBirth", "TimeOfBirth", "TithiOfBirth", "PakshaOfBirth", "RadicalNo", "LuckyNo", "NameTotal" };

    public static string[] ChartNumberKeys = { "PlanetNo", "HouseNo", "TransitHouse", "TransitPlanetStrength", "PlanetInHouse", "HouseContainsPlanet", "RasiInHouse", "PlanetInRasi", "LordOfHouseInHouse", "LKVarshHouse", "LKVarshGoodBad", "Number" };

    public static string PrintingStyleName = "Special-File";

    public static System.Data.DataTable PrintingStyleTable = new System.Data.DataTable();

    public static string ChartStyleName = "";

    /// <summary>
    /// Holds the rows for the current ChartStyleName, filtered by DisplayFlagLevel. The design
    /// loaders and border lookups run DataTable.Select over it in memory instead of querying the
    /// database again.
    /// </summary>
    public static System.Data.DataTable StyleMasterTable = new System.Data.DataTable();

    public static System.Data.DataTable ChartDesignTable = new System.Data.DataTable();

    public static System.Data.DataTable ChartPopulationTable = new System.Data.DataTable();

    public static System.Data.DataTable ChartDesignTableAlt = new System.Data.DataTable();

    public static System.Data.DataTable ChartPopulationTableAlt = new System.Data.DataTable();

    /// <summary>
    /// Records the style kind from the last design reload and acts as a cache key. It starts at 10,
    /// so a first call with any other kind reloads. LoadChartDesignTables and
    /// LoadChalitDesignTables both read and write it.
    /// </summary>
    public static byte ChartStyleKind = (byte)10;

    /// <summary>
    /// Records the border code from the last design reload. LoadChartDesignTables treats a switch
    /// into or out of code 62 as a reason to reload.
    /// </summary>
    public static byte LastBorderCode = (byte)0;

    public static bool IsHouseChartMode = false;

    public static System.Data.DataTable BorderDesignTable = new System.Data.DataTable();

    public static System.Data.DataTable CuspPopulationTable = new System.Data.DataTable();

    public static System.Data.DataTable ChalitDesignTable = new System.Data.DataTable();

    public static System.Data.DataTable ChalitPopulationTable = new System.Data.DataTable();

    public static System.Data.DataTable DesignTableLegacy = new System.Data.DataTable();

    public static System.Data.DataTable PopulationTableLegacy = new System.Data.DataTable();

    public static System.Data.DataTable SpareDesignTable = new System.Data.DataTable();

    public static System.Data.DataTable SpareDesignTableB = new System.Data.DataTable();

    public static System.Data.DataTable ChalitHouseDesignTable = new System.Data.DataTable();

    public static System.Data.DataTable ChalitHousePopulationTable = new System.Data.DataTable();

    public static System.Data.DataTable ChalitDesignTableFallback = new System.Data.DataTable();

    public static System.Data.DataTable ChalitPopulationTableFallback = new System.Data.DataTable();

    /// <summary>
    /// Starts at 0 while ViewModeCode starts at 1. The first LoadChartDesignTables call therefore
    /// sees a change and loads the tables even when ChartDesignTable already has rows.
    /// </summary>
    static byte LastViewModeCode = (byte)0;

    public static string[] ContactCodeList = { "Rem01", "Tel01", "Ema01", "Not01", "Par01", "Eve01", "Rel01", "GFl01", "Fl01", "Motherl01", "castel01", "Gotra01" };

    public static string[] MarriageCodeList = { "Mar01", "Acc01", "Chi01" };

    public static SerialRecord CurrentSession = default(SerialRecord);

    public static ResearchDataset DataCacheInstance = new ResearchDataset();

    public static int PendingCount = 0;

    public static int SelectedLineIndex = -1;

    public static int SelectedColumnIndex = -1;

    public static int SelectedRowIndex = -1;

    #region Hard Lock

    /// <summary>
    /// Uses the Win32 two-call pattern: a first call with no buffer returns the size needed, and a
    /// second call fills a buffer of that size.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    static extern uint GetWindowsDirectory(StringBuilder lpBuffer, uint uSize);

    /// <summary>
    /// gets the windows directory path
    /// </summary>
    /// <returns></returns>
    public static string GetWindowsDirectoryName()
    {
        // With a null buffer and size zero, the function copies nothing and returns the length
        // needed, including the terminating null. That length is used as the capacity for the real
        // call.
        uint retVal = GetWindowsDirectory(null, 0);
        StringBuilder sb = new StringBuilder((int)retVal);
        GetWindowsDirectory(sb, retVal);
        return sb.ToString();
    }

    /// <summary>
    /// this function gets the system directory path
    /// </summary>
    /// <returns></returns>
    public static string GetSystemDirectoryPath()
    {
        return Environment.SystemDirectory;
    }

    /// <summary>
    /// function calls get volume serial number
    /// </summary>
    /// <param name="Drive"></param>
    /// <returns></returns>
    public static Int64 GetVolumeSerialDigits(string Drive)
    {
        // Turns the volume serial into digits only. A character that is already a digit is kept,
        // and any other character becomes its character code modulo 9. For example, "1A2F" becomes
        // 1, 65%9=2, 2 and 70%9=7, giving 1227. An empty serial, or one with too many characters
        // to fit in an Int64, makes Convert.ToInt64 throw.
        string DriveSerial = GetVolumeSerialNumber(Drive);
        string tmpSerial = "";

        char[] HardDiskChar = DriveSerial.ToCharArray();
        int HardDiskCharasc = 0;
        for (int i = 0; i < HardDiskChar.Length; i++)
        {
            HardDiskCharasc = Convert.ToInt32(Convert.ToChar(HardDiskChar[i]));
            // Codes 48 to 57 are the ASCII digits '0' to '9'.
            if (HardDiskCharasc > 47 && HardDiskCharasc < 58)
            {
                tmpSerial += HardDiskChar[i];
            }
            else
            {
                tmpSerial += Convert.ToString(HardDiskCharasc % 9);
            }
        }
        return Convert.ToInt64(tmpSerial);
    }

    /// <summary>
    /// function to read volume serial number of drive
    /// </summary>
    /// <param name="Drive"></param>
    /// <returns></returns>
    public static string GetVolumeSerialNumber(string Drive)
    {
        // Asks WMI for the Win32_LogicalDisk instance with this device id. Drive is therefore
        // passed as a bare letter, and the colon is added here. Get() loads the instance's
        // properties before the serial is read.
        System.Management.ManagementObject disk =
                        new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"" + Drive + ":\"");
        disk.Get();
        return disk["VolumeSerialNumber"].ToString();
    }

    /// <summary>
    /// function to decode hard lock
    /// </summary>
    public static void BuildRasiDisplayOrder()
    {
        // Builds RasiDisplayOrder from the sixteen characters of DigitFlagString, then checks the
        // product code. With "0000000000000110", positions 13 and 14 are set, giving a count of 2,
        // plus 3 for the fixed entries, so 5. Neither forced position qualifies, and the result is
        // 12, 2, 9, 10, 11. With all zeros, the result is only 12, 10, 11.
        int[] HSBIN = new int[16];
        short HSBINLen = 0;

        // The restricted edition also raises DisplayFlagLevel and PrintFlagLevel to 3.
        // LoadStyleMasterTable then keeps only style rows whose DisplayFlag is at least 3.
        if (ProductCodeParts[0] == 109)
        {
            IsRestrictedEdition = true;
            DisplayFlagLevel = 3;
            PrintFlagLevel = 3;
        }

        try
        {
            // Position 7 is never counted or set, even when its character is '1', so it adds no
            // entry. A string shorter than sixteen characters throws inside the loop, and the
            // catch then resets the count to 0. Flags set before the throw stay in HSBIN.
            for (int SNoBIN = 0; SNoBIN < 16; SNoBIN++)
            {
                if (DigitFlagString[SNoBIN] == '1')
                {
                    if (SNoBIN != 7)
                    {
                        HSBIN[SNoBIN] = 1;
                        HSBINLen++;
                    }
                }
                else
                {
                    HSBIN[SNoBIN] = 0;
                }
            }
        }
        catch (Exception)
        {
            HSBINLen = 0;
        }
        // These three increments reserve slots for 12, 10 and 11, which are written whatever the
        // flags say.
        HSBINLen++;
        HSBINLen++;
        HSBINLen++;

        // Positions 5 and 4 are switched on when their character is '0' and the running count is
        // large enough. Position 5 is tested first, so the slot it adds can lift the count to the
        // threshold of 7 that position 4 needs. For example, a count of 9 forces position 5,
        // giving 10, and then position 4, giving 11.
        if ((DigitFlagString[5] == '0' && HSBINLen >= 9))
        {
            HSBIN[5] = 1;
            HSBINLen++;
        }
        if ((DigitFlagString[4] == '0' && HSBINLen >= 7))
        {
            HSBIN[4] = 1;
            HSBINLen++;
        }

        // The array is sized from the count and then filled in a fixed order. The same variable is
        // reset to 0 so it can serve as the write index.
        RasiDisplayOrder = new byte[HSBINLen];


        HSBINLen = 0;
        RasiDisplayOrder[HSBINLen++] = 12;

        if (!IsRestrictedEdition)
        {
            if ((HSBIN[15] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 1;
            }
        }
        if ((HSBIN[14] == 1))
        {
            RasiDisplayOrder[HSBINLen++] = 2;
        }
        if (!IsRestrictedEdition)
        {
            if ((HSBIN[12] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 3;
            }
            if ((HSBIN[11] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 4;
            }
            if ((HSBIN[10] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 6;
            }
            if ((HSBIN[9] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 5;
            }
            if ((HSBIN[8] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 7;
            }
            if ((HSBIN[13] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 9;
            }
            if ((HSBIN[6] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 8;
            }
        }
        RasiDisplayOrder[HSBINLen++] = 10;
        RasiDisplayOrder[HSBINLen++] = 11;
        if (!IsRestrictedEdition)
        {
            if ((HSBIN[5] == 1))
            {
                RasiDisplayOrder[HSBINLen++] = 13;
            }
        }
        if ((HSBIN[3] == 1))
        {
            RasiDisplayOrder[HSBINLen++] = 15;
        }
        if ((HSBIN[2] == 1))
        {
            RasiDisplayOrder[HSBINLen++] = 16;
        }
        if ((HSBIN[4] == 1))
        {
            RasiDisplayOrder[HSBINLen++] = 14;
        }

        // The product check runs after the order is built. On failure the application shows a
        // message and asks to shut down.
        if (IsKnownProductCode() == false)
        {
            System.Windows.MessageBox.Show("Error: MNS-01");
            System.Windows.Application.Current.Shutdown();
        }
    }

    /// <summary>
    /// Returns true only when all four parts equal one of the nine fixed combinations below. Any
    /// other combination, including the all-zero starting array, returns false.
    /// </summary>
    private static bool IsKnownProductCode()
    {
        if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 112 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1001)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 101 && ProductCodeParts[1] == 111 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1030)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 114 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1037)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 101 && ProductCodeParts[1] == 101 && ProductCodeParts[2] == 102 && ProductCodeParts[3] == 113)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 101 && ProductCodeParts[1] == 101 && ProductCodeParts[2] == 102 && ProductCodeParts[3] == 9911)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 115 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1000)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 115 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1089)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 115 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1090)
        {
            return true;
        }
        else if (ProductCodeParts[0] == 110 && ProductCodeParts[1] == 115 && ProductCodeParts[2] == 105 && ProductCodeParts[3] == 1257)
        {
            return true;
        }
        else
            return false;
    }

    #endregion

    #region New Function

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL or DataTable filter
    /// literal; "it's" becomes "it''s". A null value is returned as null. The % and _ wildcards are
    /// left alone, so they still act as patterns in the like comparisons that use this result.
    /// </summary>
    private static string SqlText(string Value)
    {
        return Value == null ? Value : Value.Replace("'", "''");
    }

    /// <summary>
    /// Fills both 13-slot tables from fixed comma lists. Convert.ToByte accepts the spaces around
    /// each number, and each list has exactly 13 values, so every slot is written. The alternate
    /// table keeps 0, 3 and 7 in place and reorders the rest.
    /// </summary>
    public static void InitRasiTables()
    {
        RasiNumberTable = new byte[13];
        RasiNumberTableAlt = new byte[13];

        string SampleString = "0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11,12";

        string[] SplitArrSampleString = new string[8];
        SplitArrSampleString = SampleString.Split(Convert.ToChar(","));
        for (int i = 0; i < SplitArrSampleString.Length; i++)
        {
            RasiNumberTable[i] = Convert.ToByte(SplitArrSampleString[i]);
        }

        SampleString = "0, 2, 1, 3, 9, 8, 4, 7, 5, 10, 11, 12,13";

        SplitArrSampleString = SampleString.Split(Convert.ToChar(","));
        for (int i = 0; i < SplitArrSampleString.Length; i++)
        {
            RasiNumberTableAlt[i] = Convert.ToByte(SplitArrSampleString[i]);
        }
    }

    /// <summary>
    /// Chooses the scheme with the lowest schselect of at least 1 for the table language. When no
    /// row matches, the name is empty, and LoadFontSettings then falls back to the scheme named
    /// Standard.
    /// </summary>
    internal static ThemeStyles LoadChartFontSet()
    {
        CurrentLanguageName = LeoCalc.GlobalFunction.TableLangName;

        FontSchemeName = QueryFirstValue("Select schname from fontmaster where schlang='" + SqlText(LeoCalc.GlobalFunction.TableLangName) + "' and schselect>=1 order by schselect");
        LoadFontSettings();
        return BuildChartFontSet();
    }

    /// <summary>
    /// Uses the same path as LoadChartFontSet but with a fixed scheme name instead of a database
    /// choice. The Standard fallback in LoadFontSettings still applies if that name has no row.
    /// </summary>
    internal static ThemeStyles LoadDefaultChartFontSet()
    {
        CurrentLanguageName = LeoCalc.GlobalFunction.TableLangName;
        FontSchemeName = "Web-Style";

        LoadFontSettings();
        return BuildChartFontSet();
    }

    /// <summary>
    /// When the table language differs from the interface language, the table language wins. The
    /// first manager is then simply replaced.
    /// </summary>
    internal static ResourceManager GetLanguageResourceManager()
    {
        ResourceManager rsmMsgMng = GetResourceManagerByLanguage(LeoCalc.GlobalFunction.LanguageName);

        if (LeoCalc.GlobalFunction.TableLangName != LeoCalc.GlobalFunction.LanguageName)
            rsmMsgMng = GetResourceManagerByLanguage(LeoCalc.GlobalFunction.TableLangName);

        return rsmMsgMng;
    }

    /// <summary>
    /// Reverses DirectionLetterToByte: 0 is N, 1 is S, 2 is E and 3 is W. Any other value throws.
    /// </summary>
    public static char ByteToDirectionLetter(byte Direction)
    {
        char DirectionChar;
        switch (Direction)
        {
            case 0:
                DirectionChar = 'N';
                break;
            case 1:
                DirectionChar = 'S';
                break;
            case 2:
                DirectionChar = 'E';
                break;
            case 3:
                DirectionChar = 'W';
                break;
            default:
                throw new Exception("Direction not found");
        }

        return DirectionChar;
    }

    /// <summary>
    /// Only the upper-case letters N, S, E and W are accepted, so 'n' or any other character
    /// throws.
    /// </summary>
    public static byte DirectionLetterToByte(char DirectionChar)
    {
        byte Direction = 0;
        switch (DirectionChar)
        {
            case 'N':
                Direction = 0;
                break;

            case 'S':
                Direction = 1;
                break;
            case 'E':
                Direction = 2;
                break;
            case 'W':
                Direction = 3;
                break;
            default:
                throw new Exception("Direction not found");
        }

        return Direction;
    }

    /// <summary>
    /// Reads every settings row and routes it by ID. For most IDs, Set0 fills the local copy on
    /// AppState and Set1 fills the matching calculation option on GlobalFunction. IDs without a
    /// case, such as 9, 26 and 27, are ignored. Afterwards the ayanamsa indexes are derived from
    /// the loaded letters, and the ayanamsa table and report list are rebuilt.
    /// </summary>
    public static void LoadOptionsFromDatabase()
    {
        byte i;
        string SqlQry = "Select ID,Set0,Set1,Set2 from LeoPalmAO where id is not null order by id";
        System.Data.DataTable LeoPalmAODataTable = new System.Data.DataTable();
        LeoPalmAODataTable = LeoCalc.DBModule.GetDataTable(SqlQry, "LeoMaster", true);
        for (i = 0; i < LeoPalmAODataTable.Rows.Count; i++)
        {
            // The byte, boolean and integer conversions below need a value that is not null. A
            // DBNull cell in those columns throws InvalidCastException. Only rows 2 and 46 guard
            // against this.
            switch (Convert.ToInt16(LeoPalmAODataTable.Rows[i]["ID"]))
            {
                case 1:
                    // Any non-zero stored number becomes true and zero becomes false.
                    // SaveOptionsToDatabase writes the flag back as "1" or "0".
                    DisplayCalcFlag = Convert.ToBoolean(Convert.ToInt16(LeoPalmAODataTable.Rows[i]["Set0"]));
                    LeoCalc.GlobalFunction.OptCalculationMode = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]));

                    break;
                case 2:
                    // Convert.ToChar fails on DBNull and on any text that is not exactly one
                    // character. Either failure makes the local letter copy the calculation letter
                    // from Set1.
                    try
                    {
                        // to check null value
                        AyanamsaNameChar = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set0"]);
                    }
                    catch (Exception)
                    {
                        // if null value is there, the Set1 value is used
                        AyanamsaNameChar = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set1"]);
                    }
                    LeoCalc.GlobalFunction.OptAyanamsaName = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 3:
                    AshtakVargaFlag = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]));
                    LeoCalc.GlobalFunction.OptAshtakVarga = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 4:
                    UnpFlag = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]));
                    LeoCalc.GlobalFunction.OptUNP = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 5:
                    RahuFlag = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]));
                    LeoCalc.GlobalFunction.OptRahu = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 6:
                    ChartStyleCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptChartStyle = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 7:
                    MatchingStyleCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptMatchingStyle = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 8:
                    VarshphalMethodCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptVarshphalMethod = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 10:
                    DisplayColorScheme = LeoPalmAODataTable.Rows[i]["Set0"].ToString();
                    DisplayColorSchemeName = LeoPalmAODataTable.Rows[i]["Set0"].ToString();
                    break;
                case 11:
                    LanguageCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 12:
                    // Rows 12 to 15 do not use their stored columns. Each one resets a value: an
                    // empty note, script mode 0, and today's date and current time as the default
                    // birth moment.
                    ReportNote = "";
                    break;
                case 13:
                    LanguageScriptMode = 0;
                    break;
                case 14:
                    BirthDate.StrToDtType(System.DateTime.Now.ToString("dd/MM/yyyy"));
                    break;
                case 15:
                    BirthTime.StrToTmType(System.DateTime.Now.ToString("HH:mm:ss"));
                    break;
                case 16:
                    CountryName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 17:
                    CountryCode = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 18:
                    StateName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 19:
                    StateCode = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 20:
                    DistrictName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 21:
                    CityName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 22:
                    BirthLatitude.StrToLatLongType(Convert.ToString(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 23:
                    BirthLongitude.StrToLatLongType(Convert.ToString(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 24:
                    BirthZone.StrToLatLongType(Convert.ToString(LeoPalmAODataTable.Rows[i]["Set1"]));
                    break;
                case 25:
                    TimeCorrectionString = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 28:
                    EndPageName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 29:
                    PrinterName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 30:
                    PageName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 32:
                    AstPaddhatiType = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptAstPaddhatiType = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 34:
                    AstPlanetOrderCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptAstPlanetOrd = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 35:
                    AstRasiOrderCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptAstRasiOrd = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 36:
                    AstHouseCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptAstHouse = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 37:
                    PrintColorScheme = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 38:
                    PackageCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 39:
                    ModelName = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 40:
                    DisplayBorder = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 41:
                    PrintBorder = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 42:
                    PrintOptionValue = Convert.ToInt32(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 43:
                    CombustionModeCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptCombustionMode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 44:
                    AshtottariModeCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptAshtottariMode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 45:
                    CalanderModeCode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]);
                    LeoCalc.GlobalFunction.OptCalanderMode = Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 46:
                    try
                    {
                        // to check null value
                        AyanamsaNameForPrintingChar = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set0"]);
                    }
                    catch (Exception)
                    {
                        // if null value is there, the Set1 value is used
                        AyanamsaNameForPrintingChar = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set1"]);
                    }
                    LeoCalc.GlobalFunction.OptAyanamsaNameForPrinting = Convert.ToChar(LeoPalmAODataTable.Rows[i]["Set1"]);
                    break;
                case 47:
                    AstrologerColorScheme = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 48:
                    AstrologerFontScheme = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 49:
                    SolvoTix.OblaDex.CenterPageNumbers = Convert.ToBoolean(Convert.ToByte(LeoPalmAODataTable.Rows[i]["Set0"]));
                    break;
                case 51:
                    PrintFontScheme = LeoPalmAODataTable.Rows[i]["Set1"].ToString();
                    break;
                case 52:
                    // Rows 52 and 53 ignore their stored values and apply fixed style names.
                    // Setting a style name loads its table from the database at once.
                    SetChartStyleName("Special");
                    break;
                case 53:
                    SetPrintingStyleName("Special-Book");
                    break;
            }
        }

        // Each letter is turned into an index with a new Astronomy instance. The letters must be
        // final before this point, which is why the step follows the loop.
        AyanamsaIndex = (byte)new LeoCalc.Astronomy().GetAyanamsaIndex(AyanamsaNameChar);
        LeoCalc.GlobalFunction.OptAyanamsaIndex = (byte)new LeoCalc.Astronomy().GetAyanamsaIndex(LeoCalc.GlobalFunction.OptAyanamsaName);

        AyanamsaIndexForPrinting = (byte)new LeoCalc.Astronomy().GetAyanamsaIndex(AyanamsaNameForPrintingChar);
        LeoCalc.GlobalFunction.OptAyanamsaIndexForPrinting = (byte)new LeoCalc.Astronomy().GetAyanamsaIndex(LeoCalc.GlobalFunction.OptAyanamsaNameForPrinting);

        LoadAyanamsaTable();
        InitReportItemList();
    }

    /// <summary>
    /// Writes each option back by OptName, not by ID. It loops i from 1 to the highest ID, and only
    /// the IDs with a branch issue an update. Rows 12 to 15 and IDs without a branch are never
    /// written, so their stored values stay as they are.
    /// </summary>
    public static void SaveOptionsToDatabase()
    {
        string UpdateString = "";
        string[] SParamName = new string[3];
        object[] SParamVal = new object[3];
        // The highest ID sets how far the loop runs. An option whose branch number is above this
        // maximum is not saved.
        int Hi = Convert.ToInt32(LeoCalc.DBModule.GetExecuteScalar("Select Max(ID) from LeoPalmAO", "LeoMaster", true));

        UpdateString = "Update LeoPalmAO set Set0=@p3, Set1=@p2 where OptName=@p1";

        // The names and values are matched by position: slot 0 is @p1, the option name; slot 1 is
        // @p3, which goes to Set0; slot 2 is @p2, which goes to Set1. This mirrors
        // LoadOptionsFromDatabase, where Set0 is the local copy and Set1 is the GlobalFunction
        // copy.
        SParamName[0] = "@p1";
        SParamName[1] = "@p3";
        SParamName[2] = "@p2";

        for (byte i = 1; i <= Hi; i++)
        {
            if (i == 1)
            {
                SParamVal[0] = "DisplayFlag";
                SParamVal[1] = (DisplayCalcFlag == true ? "1" : "0");
                SParamVal[2] = (LeoCalc.GlobalFunction.OptCalculationMode == true ? "1" : "0");
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 2)
            {
                SParamVal[0] = "AyanamsaName";
                SParamVal[1] = AyanamsaNameChar.ToString();
                SParamVal[2] = LeoCalc.GlobalFunction.OptAyanamsaName.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 3)
            {
                SParamVal[0] = "AshtakVarga";
                SParamVal[1] = (AshtakVargaFlag == true ? "1" : "0");
                SParamVal[2] = (LeoCalc.GlobalFunction.OptAshtakVarga == true ? "1" : "0");
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 4)
            {
                SParamVal[0] = "UNPFlag";
                SParamVal[1] = (UnpFlag == true ? "1" : "0");
                SParamVal[2] = (LeoCalc.GlobalFunction.OptUNP == true ? "1" : "0");
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 5)
            {
                SParamVal[0] = "RahuFlag";
                SParamVal[1] = (RahuFlag == true ? "1" : "0");
                SParamVal[2] = (LeoCalc.GlobalFunction.OptRahu == true ? "1" : "0");
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 6)
            {
                SParamVal[0] = "ChartStyle";
                SParamVal[1] = ChartStyleCode.ToString();
                SParamVal[2] = LeoCalc.GlobalFunction.OptChartStyle.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 7)
            {
                SParamVal[0] = "MatchingStyle";
                SParamVal[1] = MatchingStyleCode.ToString();
                SParamVal[2] = LeoCalc.GlobalFunction.OptMatchingStyle.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 8)
            {
                SParamVal[0] = "VarshphalMethod";
                SParamVal[1] = VarshphalMethodCode.ToString();
                SParamVal[2] = LeoCalc.GlobalFunction.OptVarshphalMethod.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 10)
            {
                // Options that have only one copy write the same value to both columns, so either
                // column reads back the same value on the next load.
                SParamVal[0] = "DisplayColorScheme";
                SParamVal[1] = DisplayColorScheme;
                SParamVal[2] = DisplayColorScheme;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 11)
            {
                SParamVal[0] = "Language";
                SParamVal[1] = LanguageCode;
                SParamVal[2] = LanguageCode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 16)
            {
                SParamVal[0] = "Country";
                SParamVal[1] = CountryName;
                SParamVal[2] = CountryName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 17)
            {
                SParamVal[0] = "CountryCode";
                SParamVal[1] = CountryCode;
                SParamVal[2] = CountryCode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 18)
            {
                SParamVal[0] = "State";
                SParamVal[1] = StateName;
                SParamVal[2] = StateName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 19)
            {
                SParamVal[0] = "StateCode";
                SParamVal[1] = StateCode;
                SParamVal[2] = StateCode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 20)
            {
                SParamVal[0] = "District";
                SParamVal[1] = DistrictName;
                SParamVal[2] = DistrictName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 21)
            {
                SParamVal[0] = "City";
                SParamVal[1] = CityName;
                SParamVal[2] = CityName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 22)
            {
                SParamVal[0] = "Latitude";
                SParamVal[1] = BirthLatitude.LatLongToStrFull();
                SParamVal[2] = BirthLatitude.LatLongToStrFull();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 23)
            {
                SParamVal[0] = "Longitude";
                SParamVal[1] = BirthLongitude.LatLongToStrFull();
                SParamVal[2] = BirthLongitude.LatLongToStrFull();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 24)
            {
                SParamVal[0] = "Zone";
                SParamVal[1] = BirthZone.LatLongToStrFull();
                SParamVal[2] = BirthZone.LatLongToStrFull();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 25)
            {
                SParamVal[0] = "TCorString";
                SParamVal[1] = TimeCorrectionString;
                SParamVal[2] = TimeCorrectionString;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 28)
            {
                SParamVal[0] = "EndPageName";
                SParamVal[1] = EndPageName;
                SParamVal[2] = EndPageName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 29)
            {
                SParamVal[0] = "PrinterName";
                SParamVal[1] = PrinterName;
                SParamVal[2] = PrinterName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 30)
            {
                SParamVal[0] = "PageName";
                SParamVal[1] = PageName;
                SParamVal[2] = PageName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 32)
            {
                SParamVal[0] = "Paddhati";
                SParamVal[1] = AstPaddhatiType;
                SParamVal[2] = LeoCalc.GlobalFunction.OptAstPaddhatiType;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 34)
            {
                SParamVal[0] = "AstPlanetOrder";
                SParamVal[1] = AstPlanetOrderCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptAstPlanetOrd;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 35)
            {
                SParamVal[0] = "AstRasiOrder";
                SParamVal[1] = AstRasiOrderCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptAstRasiOrd;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 36)
            {
                SParamVal[0] = "AstHouseAsPer";
                SParamVal[1] = AstHouseCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptAstHouse;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 37)
            {
                SParamVal[0] = "PrintColorScheme";
                SParamVal[1] = PrintColorScheme;
                SParamVal[2] = PrintColorScheme;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 38)
            {
                SParamVal[0] = "Package";
                SParamVal[1] = PackageCode;
                SParamVal[2] = PackageCode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 39)
            {
                SParamVal[0] = "Model";
                SParamVal[1] = ModelName;
                SParamVal[2] = ModelName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 40)
            {
                SParamVal[0] = "DisplayBorder";
                SParamVal[1] = DisplayBorder;
                SParamVal[2] = DisplayBorder;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 41)
            {
                SParamVal[0] = "PrintBorder";
                SParamVal[1] = PrintBorder;
                SParamVal[2] = PrintBorder;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 42)
            {
                SParamVal[0] = "PrintOption";
                SParamVal[1] = PrintOptionValue;
                SParamVal[2] = PrintOptionValue;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 43)
            {
                SParamVal[0] = "Combust";
                SParamVal[1] = CombustionModeCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptCombustionMode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 44)
            {
                SParamVal[0] = "AshtottariOption";
                SParamVal[1] = AshtottariModeCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptAshtottariMode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 45)
            {
                SParamVal[0] = "CalanderMode";
                SParamVal[1] = CalanderModeCode;
                SParamVal[2] = LeoCalc.GlobalFunction.OptCalanderMode;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 46)
            {
                SParamVal[0] = "AyanamsaNameForKP";
                SParamVal[1] = AyanamsaNameForPrintingChar.ToString();
                SParamVal[2] = LeoCalc.GlobalFunction.OptAyanamsaNameForPrinting.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 47)
            {
                SParamVal[0] = "AstrologerColorScheme";
                SParamVal[1] = AstrologerColorScheme.ToString();
                SParamVal[2] = AstrologerColorScheme.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 48)
            {
                SParamVal[0] = "AstrologerFontScheme";
                SParamVal[1] = AstrologerFontScheme.ToString();
                SParamVal[2] = AstrologerFontScheme.ToString();
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 49)
            {
                SParamVal[0] = "PageNoCenterFlag";
                // The centred-page-number flag is read from Set0 on load and written to both
                // columns here, so it round-trips as "1" or "0".
                SParamVal[1] = (SolvoTix.OblaDex.CenterPageNumbers == true ? "1" : "0");
                SParamVal[2] = (SolvoTix.OblaDex.CenterPageNumbers == true ? "1" : "0");
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 51)
            {
                SParamVal[0] = "PrintFontScheme";
                SParamVal[1] = PrintFontScheme;
                SParamVal[2] = PrintFontScheme;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 52)
            {
                SParamVal[0] = "StyleForCharts";
                SParamVal[1] = ChartStyleName;
                SParamVal[2] = ChartStyleName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
            else if (i == 53)
            {
                SParamVal[0] = "PrintingStyleName";
                SParamVal[1] = PrintingStyleName;
                SParamVal[2] = PrintingStyleName;
                LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
            }
        }
    }

    /// <summary>
    /// Only Hindi, Gujarati, Tamil, Bengali and Oriya have their own resource base names. Every
    /// other name, including Marathi and English, gets the default base. The constructor loads
    /// nothing; a missing resource only shows up when a string is looked up.
    /// </summary>
    public static ResourceManager GetResourceManagerByLanguage(string LangName)
    {
        ResourceManager rmrsManager;
        switch (LangName)
        {
            case "Hindi":
                rmrsManager = new ResourceManager("LeoPalmNet.LangHindi", typeof(LangHindi).Assembly);
                break;
            case "Gujarati":
                rmrsManager = new ResourceManager("LeoPalmNet.LangGujarati", typeof(GujaratiResources).Assembly);
                break;
            case "Tamil":
                rmrsManager = new ResourceManager("LeoPalmNet.LangTamil", typeof(TamilResources).Assembly);
                break;
            case "Bengali":
                rmrsManager = new ResourceManager("LeoPalmNet.LangBengali", typeof(LangBengaliResources).Assembly);
                break;
            case "Oriya":
                rmrsManager = new ResourceManager("LeoPalmNet.LangOriya", typeof(LangOriya).Assembly);
                break;
            default:
                rmrsManager = new ResourceManager("LeoPalmNet.Language", typeof(LanguageResources).Assembly);
                break;
        }
        return rmrsManager;
    }

    /// <summary>
    /// Sets CurrentLanguageName as a side effect, using the same code-to-name table as
    /// GetLanguageNameByCode. It then reloads FontSchemeName and the font arrays for that language.
    /// Codes such as 3 and 5 name a language but still get the default resource base through
    /// GetResourceManagerByLanguage.
    /// </summary>
    public static ResourceManager GetResourceManagerByCode(byte LookUpValue)
    {
        ResourceManager resourceManager;
        switch (LookUpValue)
        {
            case 1:
                CurrentLanguageName = "Hindi";
                resourceManager = GetResourceManagerByLanguage("Hindi");
                break;
            case 2:
                CurrentLanguageName = "Gujarati";
                resourceManager = GetResourceManagerByLanguage("Gujarati");
                break;
            case 3:
                CurrentLanguageName = "Marathi";
                resourceManager = GetResourceManagerByLanguage("Marathi");
                break;
            case 4:
                CurrentLanguageName = "Tamil";
                resourceManager = GetResourceManagerByLanguage("Tamil");
                break;
            case 5:
                CurrentLanguageName = "Telugu";
                resourceManager = GetResourceManagerByLanguage("Telugu");
                break;
            case 6:
                CurrentLanguageName = "Thai";
                resourceManager = GetResourceManagerByLanguage("Thai");
                break;
            case 7:
                CurrentLanguageName = "Bengali";
                resourceManager = GetResourceManagerByLanguage("Bengali");
                break;
            case 8:
                CurrentLanguageName = "Punjabi";
                resourceManager = GetResourceManagerByLanguage("Punjabi");
                break;
            case 9:
                CurrentLanguageName = "Nepali";
                resourceManager = GetResourceManagerByLanguage("Nepali");
                break;
            case 10:
                CurrentLanguageName = "Oriya";
                resourceManager = GetResourceManagerByLanguage("Oriya");
                break;
            case 11:
                CurrentLanguageName = "Spanish";
                resourceManager = GetResourceManagerByLanguage("Spanish");
                break;
            case 12:
                CurrentLanguageName = "Malayalam";
                resourceManager = GetResourceManagerByLanguage("Malayalam");
                break;
            case 13:
                CurrentLanguageName = "Sinhala";
                resourceManager = GetResourceManagerByLanguage("Sinhala");
                break;
            default:
                CurrentLanguageName = "English";
                resourceManager = GetResourceManagerByLanguage("English");
                break;
        }

        FontSchemeName = QueryFirstValue("Select schname from fontmaster where schlang='" + SqlText(CurrentLanguageName) + "' and schselect>=1 order by schselect");
        LoadFontSettings();
        return resourceManager;
    }

    public static void LoadAyanamsaTable()
    {
        string SqlQry = "Select Value from [ayanamsa_master] order by f2";
        System.Data.DataTable AyanamsaTable = new System.Data.DataTable();
        AyanamsaTable = LeoCalc.DBModule.GetDataTable(SqlQry, "LeoMaster", true);
        string[] AmisSplit;
        string[] DateSplit;
        int l = 0;
        AyanamsaNames = new string[AyanamsaTable.Rows.Count];
        AyanamsaDmsValues = new short[AyanamsaTable.Rows.Count * 3];
        AyanamsaLatValues = new double[AyanamsaTable.Rows.Count];
        AyanamsaLonValues = new double[AyanamsaTable.Rows.Count];
        for (int k = 0; k < AyanamsaTable.Rows.Count; k++)
        {
            string SSplitString = AyanamsaTable.Rows[k][0].ToString();
            AmisSplit = SSplitString.Split(";".ToCharArray());
            AyanamsaNames[k] = AmisSplit[0];
            string DateString = AmisSplit[1];
            DateSplit = DateString.Split("/".ToCharArray());
            AyanamsaDmsValues[l] = Convert.ToInt16(DateSplit[2]);
            l++;
            AyanamsaDmsValues[l] = Convert.ToInt16(DateSplit[1]);
            l++;
            AyanamsaDmsValues[l] = Convert.ToInt16(DateSplit[0]);
            l++;
            AyanamsaLatValues[k] = Convert.ToDouble(AmisSplit[2]);
            AyanamsaLonValues[k] = Convert.ToDouble(AmisSplit[3]);
        }
        // Called only after the arrays are filled, so any use it makes of them sees the new rows.
        LeoCalc.DBModule.GetDBAyanamsaValue();
    }

    public static void LoadOrderDetails()
    {
        // OrderNumber is an int, so it needs no quote escaping here. The query reads the "LeoStar"
        // connection, while the other loaders here use "LeoMaster".
        string SqlQry = "select horostring from FreeClientOrderDetails where orderno='" + OrderNumber + "'";

        System.Data.DataTable horostringdatatable = new System.Data.DataTable();
        horostringdatatable = LeoCalc.DBModule.GetDataTable(SqlQry, "LeoStar", false);
        if (horostringdatatable.Rows.Count > 0)
        {
            string[] Male;
            if (horostringdatatable.Rows[0][0].ToString().Contains("#;$"))
            {
                Male = new string[] { "#;$" };
            }
            else
                Male = new string[] { "," };

            // The order string is split on "#;$" when that text appears in it, and on commas
            // otherwise. Fields up to index 30 are read outside any try block, so a string with
            // fewer than 31 fields throws out of this method.
            string[] SplitStringArr = horostringdatatable.Rows[0][0].ToString().Split(Male, StringSplitOptions.None);

            Country SpecCountry = new Country(15026574);

            // An empty field 17 (the first person's time-correction letter) gets standard time,
            // "S", as in the placeholder records. Field 30, its counterpart in the second record,
            // gets no default.
            if (SplitStringArr[17] == "")
                SplitStringArr[17] = "S";

            //converting to string
            string MaleString = SplitStringArr[6].ToString().Replace(',', ' ') + "," + SplitStringArr[7].ToString().Replace(',', ' ') + "," + SplitStringArr[8].ToString().Replace(',', ' ') + "," + SplitStringArr[9].ToString().Replace(',', ' ') + "," + SplitStringArr[13].ToString().Replace(',', ' ') + "," + SplitStringArr[11].ToString().Replace(',', ' ') + "," + SplitStringArr[12].ToString().Replace(',', ' ') + "," + SpecCountry.CountryCode[SpecCountry.GetCountryIndexOnCountryName(SplitStringArr[10])].ToString() + "," + SplitStringArr[14].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[15].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[16].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[17].ToString().Replace(',', ' ').ToUpper();
            // The first person's record is built from fields 6 to 9, 13, 11, 12, the country code
            // looked up from the name in field 10, and fields 14 to 17, in that order. Commas
            // inside the fields become spaces, so the record still splits into exactly twelve
            // parts in LoadClientSet. The second person uses fields 19 to 30 in the same pattern.
            ClientInfoTable.Add(1, MaleString);

            //converting to string
            string FemaleString = SplitStringArr[19].ToString().Replace(',', ' ') + "," + SplitStringArr[20].ToString().Replace(',', ' ') + "," + SplitStringArr[21].ToString().Replace(',', ' ') + "," + SplitStringArr[22].ToString().Replace(',', ' ') + "," + SplitStringArr[26].ToString().Replace(',', ' ') + "," + SplitStringArr[24].ToString().Replace(',', ' ') + "," + SplitStringArr[25].ToString().Replace(',', ' ') + "," + SpecCountry.CountryCode[SpecCountry.GetCountryIndexOnCountryName(SplitStringArr[23])].ToString() + "," + SplitStringArr[27].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[28].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[29].ToString().Replace(',', ' ').ToUpper() + "," + SplitStringArr[30].ToString().Replace(',', ' ').ToUpper();
            ClientInfoTable.Add(2, FemaleString);

            //Name
            WebProductName = SplitStringArr[3].ToString().Replace('+', ',');
            // Keeps the name from field 3 with its original case and '+' replaced by ','. Just
            // below, WebProductName itself is narrowed to one of four accepted lower-case names,
            // or to a fixed default.
            WebProductNameRaw = WebProductName;

            CurrentLanguageName = SplitStringArr[5].ToString();

            WebSourceName = Convert.ToString(SplitStringArr[2]);

            //Report Name
            string ReportName = SplitStringArr[3].ToString().Replace('+', ',');
            ReportName = ReportName.ToLower();
            if (ReportName == "web-freematching" || ReportName == "web-freekundliweb" || ReportName == "web-freenumerology" || ReportName == "web-freelalkitab")
                WebProductName = ReportName;
            else
                WebProductName = "Web-FreeKundliWeb";

            //Prediction Flag
            SolvoTix.OblaDex.PredictionFlag = 1;

            // Each optional trailing field follows the same pattern: the default is set first, and
            // a missing field, an empty field or a parse failure leaves that default in place.
            try
            {
                if (SplitStringArr[32] == null || SplitStringArr[32].Length == 0)
                {
                    SolvoTix.OblaDex.PredictionFlag = 1;
                }
                else
                {
                    SolvoTix.OblaDex.PredictionFlag = Convert.ToByte(SplitStringArr[32]);
                }
            }
            catch (Exception)
            {
            }


            ResultVersionCode = 1;

            try
            {
                if (SplitStringArr[33] == null || SplitStringArr[33].Length == 0)
                {
                    ResultVersionCode = 1;
                }
                else
                {
                    ResultVersionCode = Convert.ToByte(SplitStringArr[33]);
                }
            }
            catch (Exception)
            {
            }

            InterfaceYear = (short)DateTime.Now.Year;

            // Any failure to read or parse field 34 leaves the year that was set just above. The
            // year must parse before InterfaceStartDate is built from it below.
            try
            {
                if (SplitStringArr.Length >= 34)
                {
                    if (SplitStringArr[34] == null || SplitStringArr[34].Length == 0)
                    {
                        InterfaceYear = (short)DateTime.Now.Year;
                    }
                    else
                    {
                        InterfaceYear = (short)Convert.ToInt32(SplitStringArr[34]);
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                string SYr = "01/01/" + Convert.ToString(InterfaceYear);
                // Builds 1 January of InterfaceYear using the invariant culture. If parsing fails,
                // the earlier start date is kept.
                InterfaceStartDate = Convert.ToDateTime(DateTime.ParseExact(SYr, "dd/MM/yyyy", global::System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
            }

            ServerSettingCode = "0020203100";
            try
            {
                if (SplitStringArr.Length > 34)
                {
                    if (SplitStringArr[35] == null || SplitStringArr[35].Length == 0)
                    {
                        ServerSettingCode = "0020203100";
                    }
                    else
                    {
                        ServerSettingCode = SplitStringArr[35];
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        else
        {
            // With no order row, two placeholder records are used instead: sex 0 and sex 1, the
            // current date and time, and a fixed place. The time-correction letter is "S".
            string StuMale = "Mr.,0," + DateTime.Now.ToString("dd/MM/yyyy") + "," + DateTime.Now.ToString("HH:mm:ss") + ",Delhi,,,Ind.,28:39:00:N,77:13:00:E,82:30:00:E,S";
            ClientInfoTable.Add(1, StuMale);

            string StuFemale = "Ms.,1," + DateTime.Now.ToString("dd/MM/yyyy") + "," + DateTime.Now.ToString("HH:mm:ss") + ",Delhi,,,Ind.,28:39:00:N,77:13:00:E,82:30:00:E,S";
            ClientInfoTable.Add(2, StuFemale);

            WebProductName = "Web-FreeKundliWeb";
            CurrentLanguageName = "English";//Computer Lang

            WebSourceName = "JalvaNo-Web";

            //Prediction Flag
            SolvoTix.OblaDex.PredictionFlag = 1;

            ResultVersionCode = 1;

            InterfaceYear = (short)DateTime.Now.Year;

            ServerSettingCode = "0020203100";
        }

        // Rebuilds every calculation set from ClientInfoTable. LoadClientSet leaves its result in
        // CurrentSet, and the loop stores it under the same key. CurrentSet is then cleared, so
        // later code must call SelectClientSet before using it.
        ClientSetTable = new Hashtable();
        LeoCalc.GlobalFunction.MaleSet = new LeoCalc.SetClass();
        LeoCalc.GlobalFunction.FemaleSet = new LeoCalc.SetClass();
        for (int AI = 1; AI <= ClientInfoTable.Count; AI++)
        {
            LoadClientSet(AI);
            ClientSetTable.Add(AI, CurrentSet);
            CurrentSet = null;
        }
        // PersonEntries is rebuilt last so its list matches the records just loaded.
        BuildPersonEntries();
    }

    /// <summary>
    /// Applies ServerSettingCode to the calculation options, one digit per position, and then
    /// clears the planet-degree flag on every stored set. ClientSetTable must already exist, so
    /// this runs after LoadOrderDetails. A null or empty code changes nothing.
    /// </summary>
    public static void ApplyServerSettings()
    {
        if (ServerSettingCode == null || ServerSettingCode.Length == 0)
            return;

        string SParingCalcFlag = "";

        // this is up to 9
        for (int i = 0; i < 10; i++)
        {
            // Each position is one digit. A code shorter than ten characters throws from
            // Substring, and a character that is not a digit throws from Convert.ToByte. For
            // example, "1320000300" sets OptRahu to false, the ayanamsa index to 3, the printing
            // index to 2, and the ashtakvarga option to 3 at position 7.
            SParingCalcFlag = ServerSettingCode.Substring(i, 1);

            // for rahu,buddha flag
            if (i == 0)
            {
                // The digit 0 turns the option on and any other digit turns it off.
                byte RahuBF = Convert.ToByte(SParingCalcFlag);
                if (RahuBF == 0)
                    LeoCalc.GlobalFunction.OptRahu = true;
                else
                    LeoCalc.GlobalFunction.OptRahu = false;
            }
            // for Ayanamsa and  calcFlag
            if (i == 1)
            {
                // The letter is derived from the index here, the reverse of
                // LoadOptionsFromDatabase, which derives the index from the letter.
                LeoCalc.GlobalFunction.OptAyanamsaIndex = Convert.ToByte(SParingCalcFlag);
                LeoCalc.GlobalFunction.OptAyanamsaName = LeoCalc.Astronomy.GetAyanamsaChar(LeoCalc.GlobalFunction.OptAyanamsaIndex);
            }

            // for ayanamsa flag
            if (i == 2)
            {
                LeoCalc.GlobalFunction.OptAyanamsaIndexForPrinting = Convert.ToByte(SParingCalcFlag);
                LeoCalc.GlobalFunction.OptAyanamsaNameForPrinting = LeoCalc.Astronomy.GetAyanamsaChar(LeoCalc.GlobalFunction.OptAyanamsaIndexForPrinting);
            }

            // for set combust
            if (i == 3)
            {
                LeoCalc.GlobalFunction.OptCombustionMode = Convert.ToByte(SParingCalcFlag);
            }
            // for set ashtottari
            if (i == 4)
            {
                LeoCalc.GlobalFunction.OptAshtottariMode = Convert.ToByte(SParingCalcFlag);
            }
            // for set matching style
            if (i == 5)
            {
                LeoCalc.GlobalFunction.OptMatchingStyle = Convert.ToByte(SParingCalcFlag);
            }
            // for set varshphal method
            if (i == 6)
            {
                LeoCalc.GlobalFunction.OptVarshphalMethod = Convert.ToByte(SParingCalcFlag);
            }

            // for set ashtakvarga method
            if (i == 7)
            {
                ApplyAshtakPaddhatiOption(Convert.ToByte(SParingCalcFlag));
            }

            if (i == 8)
            {
                SolvoTix.OblaDex.kpy = Convert.ToByte(SParingCalcFlag);
            }

            // for print  user type i.e all users
            if (i == 9)
            {
                SolvoTix.OblaDex.PrintUserType = Convert.ToByte(SParingCalcFlag);
            }
        }

        // Clearing the flags on the sets comes after every option has been applied, so each set
        // sees the new options.
        ResetPlanetDegreeFlags();
    }


    public static void ResetPlanetDegreeFlags()
    {
        // Walks the keys from 1 to Count. When the loop ends, CurrentSet is left pointing at the
        // last set.
        for (int ISP = 0; ISP < ClientSetTable.Count; ISP++)
        {
            LeoCalc.SetClass SSet = new LeoCalc.SetClass();
            SelectClientSet(ISP + 1);
            SSet = CurrentSet;
            // CurrentSet refers to the same object that is held in ClientSetTable, so the flag
            // changes on the stored set itself.
            SSet.PlanetDegreeCalcFlag = false;
        }
    }


    /// <summary>
    /// Maps one value to the ashtakvarga pair. 0 gives paddhati 1 with the flag off, 1 gives
    /// paddhati 1 with the flag on, 2 gives paddhati 0 with the flag off, and 3 or more gives
    /// paddhati 0 with the flag on.
    /// </summary>
    public static void ApplyAshtakPaddhatiOption(byte Set)
    {
        bool Flag = false;
        byte PIndex = 0;

        if (Set < 2)
        {
            PIndex = 1;
            if (Set == 0)
            {
                Flag = false;
            }
            else
            {
                Flag = true;
            }
        }
        else
        {
            PIndex = 0;
            if (Set == 2)
            {
                Flag = false;
            }
            else
            {
                Flag = true;
            }
        }

        SolvoTix.OblaDex.AshtakvargaFlag = Flag;
        SolvoTix.OblaDex.AshtakvargaPaddhatiType = PIndex;

        // GlobalFunction receives the same values as the OblaDex fields, so the two copies stay
        // equal.
        LeoCalc.GlobalFunction.OptAshtakVarga = SolvoTix.OblaDex.AshtakvargaFlag;
        LeoCalc.GlobalFunction.OptAstPaddhatiType = SolvoTix.OblaDex.AshtakvargaPaddhatiType;

    }

    public static void LoadClientSet(int I)
    {
        string[] TSplitArr = null;
        CurrentSetIndex = I;
        string SString = ClientInfoTable[I].ToString();
        string ArgStr = SString;
        string[] splitStrg = ArgStr.Split(",".ToCharArray(), StringSplitOptions.None);

        Country MyCountry = new Country(15026574);

        CurrentSet = null;
        CurrentSet = new LeoCalc.SetClass();
        try
        {
            CurrentSet.Name = splitStrg[0];
            // Sex may be stored as the words Male or Female, or as a number. A number that does
            // not parse leaves the new set's default sex.
            if (splitStrg[1] == "Male")
            {
                CurrentSet.Sex = Convert.ToByte("0");
            }
            else if (splitStrg[1] == "Female")
            {
                CurrentSet.Sex = Convert.ToByte("1");
            }
            else
            {
                CurrentSet.Sex = Convert.ToByte(splitStrg[1]);
            }
        }
        catch (Exception)
        {
        }
        CurrentSet.DOB.StrToDtType(splitStrg[2]);
        CurrentSet.TOB.StrToTmType(splitStrg[3]);
        CurrentSet.City = splitStrg[4];
        CurrentSet.State = splitStrg[5];
        CurrentSet.District = splitStrg[6];
        CurrentSet.CountryCode = splitStrg[7];
        CurrentSet.Country = MyCountry.GetCountryOnCountryCode(CurrentSet.CountryCode);
        CurrentSet.Latitude.StrToLatLongType(splitStrg[8]);
        CurrentSet.Longitude.StrToLatLongType(splitStrg[9]);
        CurrentSet.Zone.StrToLatLongType(splitStrg[10]);
        CurrentSet.TCorString = splitStrg[11];

        // The country entry is split on '#', and its second part becomes the country time
        // correction. The country code must be known, or this lookup fails.
        string CountryTimeCorr = MyCountry.CountryData[MyCountry.GetCountryIndexOnCountryCode(CurrentSet.CountryCode)].ToString();
        TSplitArr = CountryTimeCorr.Split('#');
        CurrentSet.CountryTimeCorr = TSplitArr[1];

        // Convert.ToChar on a string needs exactly one character, so an empty or longer
        // time-correction field throws here. The letter is then used to pick the correction value
        // from GlobalFunction's list.
        CurrentSet.TCor = LeoCalc.GlobalFunction.GetTCorValFromIndex(LeoCalc.GlobalFunction.GetTCorListIndex(Convert.ToChar(CurrentSet.TCorString)));
        CurrentSet.OptPredictionYear = (short)DateTime.Now.Year;
        // A record longer than twelve fields must carry a numeric group id and a group name, since
        // both are read without a guard.
        if (splitStrg.Length > 12)
        {
            CurrentSet.GroupId = Convert.ToInt32(splitStrg[12]);
            CurrentSet.GroupName = splitStrg[13];
            CurrentSet.GroupPathArray = "";
        }
        else
        {
            CurrentSet.GroupId = 0;
            CurrentSet.GroupName = "";
            CurrentSet.GroupPathArray = "";
        }
        if (CurrentSet.VarshCity == "")
        {
            CurrentSet.CopyLocalCityToVarshCity();
        }
    }

    public static void SelectClientSet(int I)
    {
        CurrentSet = null;
        CurrentSet = (LeoCalc.SetClass)ClientSetTable[I];
    }

    /// <summary>
    /// Returns its input unchanged; the other parameters do not affect the result. Joining with an
    /// empty string turns a null input into "".
    /// </summary>
    public static string CopyStringValue(string StrVal, byte NumQuote)
    {
        string Str = "";
        Str += StrVal;
        return Str;
    }

    /// <summary>
    /// Gives the same result as CopyStringValue. Neither byte parameter affects the result.
    /// </summary>
    public static string CopyStringWithFlags(string StrVal, byte NumQuote, byte MeaqnMinus)
    {
        string Str = "";
        Str += StrVal;
        return Str;
    }

    /// <summary>
    /// Gives the same result as CopyStringValue, including "" for a null input.
    /// </summary>
    public static string CopyStringByte(string StrVal, byte NumQuote)
    {
        string Str = "";
        Str += StrVal;
        return Str;
    }

    /// <summary>
    /// Returns the first value of the single-column table that SaveMuhurtaInputString keeps.
    /// </summary>
    public static string GetMuhurtaInputString()
    {
        string SString = "";
        string squry = "select MuInputString from MuhurtaStrings";
        SString = (LeoCalc.DBModule.GetExecuteScalar(squry, "LeoMaster", true)).ToString();
        return SString;
    }

    /// <summary>
    /// Deleting every row before the insert keeps at most one stored string, which is what
    /// GetMuhurtaInputString reads back.
    /// </summary>
    public static void SaveMuhurtaInputString(string ArgVal)
    {
        string ssqry = "Delete from MuhurtaStrings";
        LeoCalc.DBModule.GetExecuteNonQuery(ssqry, "LeoMaster", true);
        ssqry = "insert into MuhurtaStrings Values(@p1)";
        string[] SParamName = new string[] { "@p1" };
        object[] SParamVal = new object[] { ArgVal };
        LeoCalc.DBModule.GetExecuteNonQuery(ssqry, SParamName, SParamVal, "LeoMaster", true);
    }

    /// <summary>
    /// Splits the expression into sections and expands each section that starts with
    /// "%$&amp;Key(i-j)" through CalculateFqlString. For example, "A*#*%$&amp;Key(0-2)", where
    /// resource Key is "x*#*y*#*z", becomes ["A","x","z"]. The '-' separates a list of indices, not
    /// a range. The joined result is split again, so expansions that return several sections become
    /// separate entries.
    /// </summary>
    public static string[] ExpandLocalizedSections(string laExpression, ref ResourceManager Resmnr)
    {
        string[] S = null;
        string tarstring = "%$&";
        string Getvalue = "";
        string substringinbrack = "";
        string subfinalstring = "";
        string substringinq = laExpression;

        S = substringinq.Split(new string[] { SectionSeparator }, StringSplitOptions.None);

        for (int m = 0; m < S.Length; m++)
        {
            if (S[m].Trim().StartsWith(tarstring))
            {
                // For "%$&Key(0-2)", '(' sits at index 6. The key is the 3 characters after the
                // marker, "Key", and the index list is the text between '(' and the last
                // character, "0-2". This assumes ')' is the last character after trimming.
                Getvalue = S[m].Trim().Substring(3, (S[m].Trim().IndexOf('(') - 3));
                substringinbrack = S[m].Trim().Substring((S[m].Trim().IndexOf('(') + 1), ((S[m].Trim().Length - S[m].Trim().IndexOf('(')) - 2));
                subfinalstring = subfinalstring + CalculateFqlString(Getvalue, substringinbrack, ref Resmnr) + SectionSeparator;
            }
            else if (S[m].EndsWith("\r\n"))
            {
                // Sections that end in CRLF keep their surrounding whitespace. All other sections
                // are trimmed.
                subfinalstring = subfinalstring + S[m] + SectionSeparator;
            }
            else
            {
                subfinalstring = subfinalstring + S[m].Trim() + SectionSeparator;
            }
        }

        // Removes the trailing separator added by the last section before splitting again.
        subfinalstring = subfinalstring.Substring(0, (subfinalstring.Length - (SectionSeparator.Length)));
        S = subfinalstring.Split(new string[] { SectionSeparator }, StringSplitOptions.None);
        return S;
    }

    /// <summary>
    /// Looks up the resource string for the key, expands any nested references in it section by
    /// section, and then keeps only the sections at the listed indices, joined with the separator.
    /// A missing resource gives null and fails at the split. An index past the end throws. A
    /// resource that refers back to itself recurses without end.
    /// </summary>
    private static string CalculateFqlString(string forFuncStr, string forFqlValStr, ref ResourceManager Resmnr)
    {
        string tarstring = "%$&";
        string Getvalue = "";
        string substringinbrack = "";
        string subfinalstring = "";
        string resultstring = "";
        string substringinq = Resmnr.GetString(forFuncStr);
        string[] S;
        S = substringinq.Split(new string[] { SectionSeparator }, StringSplitOptions.None);
        string[] RefArr = forFqlValStr.Split('-');

        for (int m = 0; m < S.Length; m++)
        {
            if (S[m].Trim().StartsWith(tarstring))
            {
                Getvalue = S[m].Trim().Substring(3, (S[m].Trim().IndexOf('(') - 3));
                substringinbrack = S[m].Trim().Substring((S[m].Trim().IndexOf('(') + 1), ((S[m].Trim().Length - S[m].Trim().IndexOf('(')) - 2));
                subfinalstring = subfinalstring + CalculateFqlString(Getvalue, substringinbrack, ref Resmnr) + SectionSeparator;
            }
            else if (S[m].EndsWith("\r\n"))
            {
                subfinalstring = subfinalstring + S[m] + SectionSeparator;
            }
            else
            {
                subfinalstring = subfinalstring + S[m].Trim() + SectionSeparator;
            }
        }

        subfinalstring = subfinalstring.Substring(0, (subfinalstring.Length - (SectionSeparator.Length)));
        S = subfinalstring.Split(new string[] { SectionSeparator }, StringSplitOptions.None);

        // A picked section that still starts with the marker is expanded once more before it is
        // added.
        for (int i = 0; i < RefArr.Length; i++)
        {
            if (S[Convert.ToInt32(RefArr[i])].Trim().StartsWith(tarstring))
            {
                Getvalue = S[Convert.ToInt32(RefArr[i])].Trim().Substring(3, (S[Convert.ToInt32(RefArr[i])].Trim().IndexOf('(') - 3));
                substringinbrack = S[Convert.ToInt32(RefArr[i])].Trim().Substring((S[Convert.ToInt32(RefArr[i])].Trim().IndexOf('(') + 1), ((S[Convert.ToInt32(RefArr[i])].Trim().Length - S[Convert.ToInt32(RefArr[i])].Trim().IndexOf('(')) - 2));
                resultstring = resultstring + CalculateFqlString(Getvalue, substringinbrack, ref Resmnr) + SectionSeparator;
            }
            else if (S[Convert.ToInt32(RefArr[i])].EndsWith("\r\n"))
            {
                resultstring = resultstring + S[Convert.ToInt32(RefArr[i])] + SectionSeparator;
            }
            else
            {
                resultstring = resultstring + S[Convert.ToInt32(RefArr[i])].Trim() + SectionSeparator;
            }
        }
        resultstring = resultstring.Substring(0, (resultstring.Length - (SectionSeparator.Length)));
        return resultstring;
    }

    /// <summary>
    /// Reads only the first line of the file. Each character code is reduced by (position + 20) mod
    /// 49, so position 0 loses 20, position 29 loses 0 and position 30 loses 1. The result is then
    /// split on KeyWord. An empty file gives a null line and fails when its length is read.
    /// </summary>
    public static String[] ReadInstallFileParts(string ArgsStr, char KeyWord)
    {
        // to read a encoded file
        string rResult = new StreamReader(ArgsStr).ReadLine();

        string AINTegerValue = string.Empty;
        int iLoop = 0;
        for (iLoop = 0; iLoop < rResult.Length; iLoop++)
        {
            AINTegerValue = AINTegerValue + Convert.ToChar(Convert.ToInt32(rResult[iLoop]) - (iLoop + 20) % 49);
        }
        return AINTegerValue.Split(KeyWord);
    }

    public static void LoadInstallMessage()
    {
        // Takes the fourth part after splitting on '#'. A file with fewer than four parts throws.
        InstallMessageText = ReadInstallFileParts(System.IO.Path.Combine(InstallDirectory, "install.txt"), '#')[3].ToString();
    }

    public static void InitReportItemList()
    {
        ReportItemList = new ArrayList();
    }

    /// <summary>
    /// Codes 1 to 13 match GetResourceManagerByCode and GetLanguageCodeByName. Any other code,
    /// including 0, gives English.
    /// </summary>
    public static string GetLanguageNameByCode(int ArgLang)
    {
        string PString = null;
        switch (ArgLang)
        {
            case 1:
                PString = "Hindi";
                break;
            case 2:
                PString = "Gujarati";
                break;
            case 3:
                PString = "Marathi";
                break;
            case 4:
                PString = "Tamil";
                break;
            case 5:
                PString = "Telugu";
                break;
            case 6:
                PString = "Thai";
                break;
            case 7:
                PString = "Bengali";
                break;
            case 8:
                PString = "Punjabi";
                break;
            case 9:
                PString = "Nepali";
                break;
            case 10:
                PString = "Oriya";
                break;
            case 11:
                PString = "Spanish";
                break;
            case 12:
                PString = "Malayalam";
                break;
            case 13:
                PString = "Sinhala";
                break;
            default:
                PString = "English";
                break;
        }
        return PString;
    }

    /// <summary>
    /// Reverses GetLanguageNameByCode. Names it does not know, and English itself, map to 0.
    /// </summary>
    internal static byte GetLanguageCodeByName(string ArgLang)
    {
        byte LangVal = 0;
        switch (ArgLang)
        {
            case "Hindi":
                LangVal = 1;
                break;
            case "Gujarati":
                LangVal = 2;
                break;
            case "Marathi":
                LangVal = 3;
                break;
            case "Tamil":
                LangVal = 4;
                break;
            case "Telugu":
                LangVal = 5;
                break;
            case "Thai":
                LangVal = 6;
                break;
            case "Bengali":
                LangVal = 7;
                break;
            case "Punjabi":
                LangVal = 8;
                break;
            case "Nepali":
                LangVal = 9;
                break;
            case "Oriya":
                LangVal = 10;
                break;
            case "Spanish":
                LangVal = 11;
                break;
            case "Malayalam":
                LangVal = 12;
                break;
            case "Sinhala":
                LangVal = 13;
                break;
            default:
                LangVal = 0;
                break;
        }
        return LangVal;
    }

    /// <summary>
    /// Each entry is "family#size#style", and entries are separated by FontSeparatorChar. For
    /// example, "FamA#12#1$FamB#10#0" gives two settings, the first bold. The style number goes
    /// through GetFontStylingByIndex, and the size follows the current culture. An empty string
    /// gives one entry with no size and throws.
    /// </summary>
    internal static FontSetting[] ParseFontSettings(string ArgString)
    {
        FontSetting[] RetValue = null;
        string[] SubString;
        string[] InnSubString;

        char[] Sep = new Char[1];
        Sep[0] = FontSeparatorChar;

        SubString = ArgString.Split(Sep);
        RetValue = new FontSetting[SubString.Length];
        for (int i = 0; i < SubString.Length; i++)
        {
            char[] Sep1 = new Char[1];
            Sep1[0] = '#';

            InnSubString = SubString[i].Split(Sep1);
            RetValue[i].Family = new System.Windows.Media.FontFamily(InnSubString[0]);
            RetValue[i].Size = Convert.ToDouble(InnSubString[1]);
            RetValue[i].Format = GetFontStylingByIndex(Convert.ToInt32(InnSubString[2]));
        }
        return RetValue;

    }

    /// <summary>
    /// This Function Will Retrieve Font From Data Base.
    /// </summary>
    internal static void LoadFontSettings()
    {
        string SFontStr;
        SFontStr = QueryFirstValue("select schval from fontmaster where Schname='" + SqlText(FontSchemeName) + "' and schlang='" + SqlText(CurrentLanguageName) + "'");
        if (SFontStr == "")
        {
            SFontStr = QueryFirstValue("select schval from fontmaster where Schname='Standard' and schlang='" + SqlText(CurrentLanguageName) + "'");
        }
        FontSettingsList = ParseFontSettings(SFontStr);
        FontSettingsCurrent = FontSettingsBackup = FontSettingsList;
    }

    /// <summary>
    /// Copies the first 27 parsed settings into ChartFontSetDisplay and returns it. Entries 0 to 15
    /// map to Font1 to Font16. Entries 16 to 26 map, in order, to Font27, 26, 25, 17, 18, 19, 20,
    /// 21, 23, 22 and 24, so a scheme string must list them in that order. Fewer than 27 entries
    /// throws.
    /// </summary>
    internal static ThemeStyles BuildChartFontSet()
    {
        ChartFontSetDisplay.Font1Family = FontSettingsCurrent[0].Family;
        ChartFontSetDisplay.Font1Size = FontSettingsCurrent[0].Size;
        ChartFontSetDisplay.Font1Format = FontSettingsCurrent[0].Format;

        ChartFontSetDisplay.Font2Family = FontSettingsCurrent[1].Family;
        ChartFontSetDisplay.Font2Size = FontSettingsCurrent[1].Size;
        ChartFontSetDisplay.Font2Format = FontSettingsCurrent[1].Format;

        ChartFontSetDisplay.Font3Family = FontSettingsCurrent[2].Family;
        ChartFontSetDisplay.Font3Size = FontSettingsCurrent[2].Size;
        ChartFontSetDisplay.Font3Format = FontSettingsCurrent[2].Format;

        ChartFontSetDisplay.Font4Family = FontSettingsCurrent[3].Family;
        ChartFontSetDisplay.Font4Size = FontSettingsCurrent[3].Size;
        ChartFontSetDisplay.Font4Format = FontSettingsCurrent[3].Format;

        ChartFontSetDisplay.Font5Family = FontSettingsCurrent[4].Family;
        ChartFontSetDisplay.Font5Size = FontSettingsCurrent[4].Size;
        ChartFontSetDisplay.Font5Format = FontSettingsCurrent[4].Format;

        ChartFontSetDisplay.Font6Family = FontSettingsCurrent[5].Family;
        ChartFontSetDisplay.Font6Size = FontSettingsCurrent[5].Size;
        ChartFontSetDisplay.Font6Format = FontSettingsCurrent[5].Format;

        ChartFontSetDisplay.Font7Family = FontSettingsCurrent[6].Family;
        ChartFontSetDisplay.Font7Size = FontSettingsCurrent[6].Size;
        ChartFontSetDisplay.Font7Format = FontSettingsCurrent[6].Format;

        ChartFontSetDisplay.Font8Family = FontSettingsCurrent[7].Family;
        ChartFontSetDisplay.Font8Size = FontSettingsCurrent[7].Size;
        ChartFontSetDisplay.Font8Format = FontSettingsCurrent[7].Format;

        ChartFontSetDisplay.Font9Family = FontSettingsCurrent[8].Family;
        ChartFontSetDisplay.Font9Size = FontSettingsCurrent[8].Size;
        ChartFontSetDisplay.Font9Format = FontSettingsCurrent[8].Format;

        ChartFontSetDisplay.Font10Family = FontSettingsCurrent[9].Family;
        ChartFontSetDisplay.Font10Size = FontSettingsCurrent[9].Size;
        ChartFontSetDisplay.Font10Format = FontSettingsCurrent[9].Format;

        ChartFontSetDisplay.Font11Family = FontSettingsCurrent[10].Family;
        ChartFontSetDisplay.Font11Size = FontSettingsCurrent[10].Size;
        ChartFontSetDisplay.Font11Format = FontSettingsCurrent[10].Format;

        ChartFontSetDisplay.Font12Family = FontSettingsCurrent[11].Family;
        ChartFontSetDisplay.Font12Size = FontSettingsCurrent[11].Size;
        ChartFontSetDisplay.Font12Format = FontSettingsCurrent[11].Format;

        ChartFontSetDisplay.Font13Family = FontSettingsCurrent[12].Family;
        ChartFontSetDisplay.Font13Size = FontSettingsCurrent[12].Size;
        ChartFontSetDisplay.Font13Format = FontSettingsCurrent[12].Format;

        ChartFontSetDisplay.Font14Family = FontSettingsCurrent[13].Family;
        ChartFontSetDisplay.Font14Size = FontSettingsCurrent[13].Size;
        ChartFontSetDisplay.Font14Format = FontSettingsCurrent[13].Format;

        ChartFontSetDisplay.Font15Family = FontSettingsCurrent[14].Family;
        ChartFontSetDisplay.Font15Size = FontSettingsCurrent[14].Size;
        ChartFontSetDisplay.Font15Format = FontSettingsCurrent[14].Format;

        ChartFontSetDisplay.Font16Family = FontSettingsCurrent[15].Family;
        ChartFontSetDisplay.Font16Size = FontSettingsCurrent[15].Size;
        ChartFontSetDisplay.Font16Format = FontSettingsCurrent[15].Format;

        ChartFontSetDisplay.Font27Family = FontSettingsCurrent[16].Family;
        ChartFontSetDisplay.Font27Size = FontSettingsCurrent[16].Size;
        ChartFontSetDisplay.Font27Format = FontSettingsCurrent[16].Format;

        ChartFontSetDisplay.Font26Family = FontSettingsCurrent[17].Family;
        ChartFontSetDisplay.Font26Size = FontSettingsCurrent[17].Size;
        ChartFontSetDisplay.Font26Format = FontSettingsCurrent[17].Format;

        ChartFontSetDisplay.Font25Family = FontSettingsCurrent[18].Family;
        ChartFontSetDisplay.Font25Size = FontSettingsCurrent[18].Size;
        ChartFontSetDisplay.Font25Format = FontSettingsCurrent[18].Format;

        ChartFontSetDisplay.Font17Family = FontSettingsCurrent[19].Family;
        ChartFontSetDisplay.Font17Size = FontSettingsCurrent[19].Size;
        ChartFontSetDisplay.Font17Format = FontSettingsCurrent[19].Format;

        ChartFontSetDisplay.Font18Family = FontSettingsCurrent[20].Family;
        ChartFontSetDisplay.Font18Size = FontSettingsCurrent[20].Size;
        ChartFontSetDisplay.Font18Format = FontSettingsCurrent[20].Format;

        ChartFontSetDisplay.Font19Family = FontSettingsCurrent[21].Family;
        ChartFontSetDisplay.Font19Size = FontSettingsCurrent[21].Size;
        ChartFontSetDisplay.Font19Format = FontSettingsCurrent[21].Format;

        ChartFontSetDisplay.Font20Family = FontSettingsCurrent[22].Family;
        ChartFontSetDisplay.Font20Size = FontSettingsCurrent[22].Size;
        ChartFontSetDisplay.Font20Format = FontSettingsCurrent[22].Format;

        ChartFontSetDisplay.Font21Family = FontSettingsCurrent[23].Family;
        ChartFontSetDisplay.Font21Size = FontSettingsCurrent[23].Size;
        ChartFontSetDisplay.Font21Format = FontSettingsCurrent[23].Format;

        ChartFontSetDisplay.Font23Family = FontSettingsCurrent[24].Family;
        ChartFontSetDisplay.Font23Size = FontSettingsCurrent[24].Size;
        ChartFontSetDisplay.Font23Format = FontSettingsCurrent[24].Format;

        ChartFontSetDisplay.Font22Family = FontSettingsCurrent[25].Family;
        ChartFontSetDisplay.Font22Size = FontSettingsCurrent[25].Size;
        ChartFontSetDisplay.Font22Format = FontSettingsCurrent[25].Format;

        ChartFontSetDisplay.Font24Family = FontSettingsCurrent[26].Family;
        ChartFontSetDisplay.Font24Size = FontSettingsCurrent[26].Size;
        ChartFontSetDisplay.Font24Format = FontSettingsCurrent[26].Format;

        return ChartFontSetDisplay;
    }

    /// <summary>
    /// Returns the first column of the first row as text. No rows gives "", and a DBNull cell also
    /// becomes "" through ToString.
    /// </summary>
    internal static string QueryFirstValue(string strQry)
    {
        string strVal = "";
        System.Data.DataTable ValueDataTable = new System.Data.DataTable();
        ValueDataTable = LeoCalc.DBModule.GetDataTable(strQry, "LeoMaster", true);
        if (ValueDataTable.Rows.Count > 0)
        {
            strVal = ValueDataTable.Rows[0][0].ToString();
        }
        return strVal;
    }

    /// <summary>
    /// This numbering is separate from GetLanguageCodeByName. Gujarati gives 3 here but 2 there,
    /// and Marathi gives 2 here but 3 there. Languages not listed, such as Thai or Spanish, keep
    /// the default of 2.
    /// </summary>
    public static byte GetLanguageScriptCode(string AI)
    {
        byte I = 2;

        if (AI == "English")
        {
            I = 2;
        }
        else if (AI == "Hindi")
        {
            I = 2;
        }
        else if (AI == "Gujarati")
        {
            I = 3;
        }
        else if (AI == "Marathi")
        {
            I = 2;
        }
        else if (AI == "Tamil")
        {
            I = 5;
        }
        else if (AI == "Telugu")
        {
            I = 6;
        }
        else if (AI == "Bengali")
        {
            I = 7;
        }
        else if (AI == "Punjabi")
        {
            I = 8;
        }
        else if (AI == "Oriya")
        {
            I = 10;
        }
        else if (AI == "Sinhala")
        {
            I = 13;
        }

        return I;
    }

    /// <summary>
    /// Each byte becomes one character through Strings.Chr. For values above 127, the character
    /// depends on the system's ANSI code page.
    /// </summary>
    public static string BytesToString(byte[] ArgVal)
    {
        string curVal = "";
        for (int IForVal = 0; IForVal < ArgVal.Length; IForVal++)
        {
            curVal = curVal + Microsoft.VisualBasic.Strings.Chr(ArgVal[IForVal]);
        }

        return curVal;
    }

    /// <summary>
    /// Builds the string in the same way as BytesToString and then passes it to
    /// DBModule.DecodeString.
    /// </summary>
    public static string DecodeByteString(byte[] ArgVal)
    {
        string curVal = "";
        for (int I = 0; I < ArgVal.Length; I++)
        {
            curVal = curVal + Microsoft.VisualBasic.Strings.Chr(ArgVal[I]);
        }

        curVal = LeoCalc.DBModule.DecodeString(curVal);
        return curVal;
    }

    public static string DecompressByteString(byte[] ArgVal)
    {
        string curVal = "";
        curVal = LeoCalc.GlobalFunction.DecompressEngString(ArgVal);
        return curVal;
    }

    /// <summary>
    /// Each entry is "r#g#b", and entries are separated by FontSeparatorChar; for example,
    /// "255#0#0$0#0#255" gives red then blue. An unknown name falls back to Standard and also sets
    /// DisplayColorScheme to Standard, even when a print scheme was asked for. A component above
    /// 255, or more entries than Clrs holds, throws.
    /// </summary>
    public static void LoadColorPalette(string ArgName, ref System.Windows.Media.Color[] Clrs)
    {
        System.Data.DataTable ColorTable = new System.Data.DataTable();
        ColorTable = LeoCalc.DBModule.GetDataTable("select schvalue from colormaster where schname like '" + SqlText(ArgName) + "'", "LeoMaster", true);
        string SchVal = "";
        if (ColorTable.Rows.Count > 0)
        {
            SchVal = ColorTable.Rows[0]["schvalue"].ToString();
        }
        else
        {
            DisplayColorScheme = "Standard";
            ColorTable = LeoCalc.DBModule.GetDataTable("select schvalue from colormaster where schname like '" + SqlText(DisplayColorScheme) + "'", "LeoMaster", true);
            SchVal = ColorTable.Rows[0]["schvalue"].ToString();
        }

        string[] SchValArr;
        char[] seper;
        int i;
        string[] SubValSchArr;

        char[] Sep = new Char[1];
        Sep[0] = FontSeparatorChar;
        SchValArr = SchVal.Split(Sep);
        char[] Sep1 = new Char[1];
        Sep1[0] = '#';
        seper = Sep1;
        for (i = 0; i < SchValArr.Length; i++)
        {
            SubValSchArr = SchValArr[i].Split(seper);
            Clrs[i] = System.Windows.Media.Color.FromRgb(Convert.ToByte(SubValSchArr[0]), Convert.ToByte(SubValSchArr[1]), Convert.ToByte(SubValSchArr[2]));
        }
    }

    /// <summary>
    /// Loads up to 82 colors, 67 plus 15, and distributes them. Slots 0 to 30 go to Color1 to
    /// Color31, 31 to 43 to Palette1, and 44 to 55 to Palette2. Slots 56 to 65 go to Color38 to
    /// Color47, 66 to 71 to Color32 to Color37, and 72 to 81 to Color52 to Color61. A scheme with
    /// fewer entries leaves the remaining slots at default(Color).
    /// </summary>
    public static ThemeStyles BuildChartColorSet(string ArgVal)
    {

        global::System.Windows.Media.Color[] MCClrStru = new global::System.Windows.Media.Color[67 + 15];

        AppState.LoadColorPalette(ArgVal, ref MCClrStru);

        // The palette keeps the whole array as it is, so its indexes are the raw scheme order
        // rather than the named slots below.
        ChartColorPalette.Colors = MCClrStru;

        ChartColorSetValue.Color1 = MCClrStru[0];
        ChartColorSetValue.Color2 = MCClrStru[1];
        ChartColorSetValue.Color3 = MCClrStru[2];
        ChartColorSetValue.Color4 = MCClrStru[3];
        ChartColorSetValue.Color5 = MCClrStru[4];
        ChartColorSetValue.Color6 = MCClrStru[5];
        ChartColorSetValue.Color7 = MCClrStru[6];
        ChartColorSetValue.Color8 = MCClrStru[7];
        ChartColorSetValue.Color9 = MCClrStru[8];
        ChartColorSetValue.Color10 = MCClrStru[9];
        ChartColorSetValue.Color11 = MCClrStru[10];
        ChartColorSetValue.Color12 = MCClrStru[11];
        ChartColorSetValue.Color13 = MCClrStru[12];
        ChartColorSetValue.Color14 = MCClrStru[13];
        ChartColorSetValue.Color15 = MCClrStru[14];
        ChartColorSetValue.Color16 = MCClrStru[15];
        ChartColorSetValue.Color17 = MCClrStru[16];
        ChartColorSetValue.Color18 = MCClrStru[17];
        ChartColorSetValue.Color19 = MCClrStru[18];
        ChartColorSetValue.Color20 = MCClrStru[19];
        ChartColorSetValue.Color21 = MCClrStru[20];

        ChartColorSetValue.Color22 = MCClrStru[21];
        ChartColorSetValue.Color23 = MCClrStru[22];
        ChartColorSetValue.Color24 = MCClrStru[23];

        ChartColorSetValue.Color25 = MCClrStru[24];
        ChartColorSetValue.Color26 = MCClrStru[25];
        ChartColorSetValue.Color27 = MCClrStru[26];
        ChartColorSetValue.Color28 = MCClrStru[27];
        ChartColorSetValue.Color29 = MCClrStru[28];
        ChartColorSetValue.Color30 = MCClrStru[29];
        ChartColorSetValue.Color31 = MCClrStru[30];

        ChartColorSetValue.Palette1 = new global::System.Windows.Media.Color[13];
        ChartColorSetValue.Palette2 = new global::System.Windows.Media.Color[12];

        ChartColorSetValue.Palette1[0] = MCClrStru[31];
        ChartColorSetValue.Palette1[1] = MCClrStru[32];
        ChartColorSetValue.Palette1[2] = MCClrStru[33];
        ChartColorSetValue.Palette1[3] = MCClrStru[34];
        ChartColorSetValue.Palette1[4] = MCClrStru[35];
        ChartColorSetValue.Palette1[5] = MCClrStru[36];
        ChartColorSetValue.Palette1[6] = MCClrStru[37];
        ChartColorSetValue.Palette1[7] = MCClrStru[38];
        ChartColorSetValue.Palette1[8] = MCClrStru[39];
        ChartColorSetValue.Palette1[9] = MCClrStru[40];
        ChartColorSetValue.Palette1[10] = MCClrStru[41];
        ChartColorSetValue.Palette1[11] = MCClrStru[42];
        ChartColorSetValue.Palette1[12] = MCClrStru[43];

        ChartColorSetValue.Palette2[0] = MCClrStru[44];
        ChartColorSetValue.Palette2[1] = MCClrStru[45];
        ChartColorSetValue.Palette2[2] = MCClrStru[46];
        ChartColorSetValue.Palette2[3] = MCClrStru[47];
        ChartColorSetValue.Palette2[4] = MCClrStru[48];
        ChartColorSetValue.Palette2[5] = MCClrStru[49];
        ChartColorSetValue.Palette2[6] = MCClrStru[50];
        ChartColorSetValue.Palette2[7] = MCClrStru[51];
        ChartColorSetValue.Palette2[8] = MCClrStru[52];
        ChartColorSetValue.Palette2[9] = MCClrStru[53];
        ChartColorSetValue.Palette2[10] = MCClrStru[54];
        ChartColorSetValue.Palette2[11] = MCClrStru[55];

        ChartColorSetValue.Color38 = MCClrStru[56];
        ChartColorSetValue.Color39 = MCClrStru[57];

        ChartColorSetValue.Color40 = MCClrStru[58];

        ChartColorSetValue.Color41 = MCClrStru[59];
        ChartColorSetValue.Color42 = MCClrStru[60];
        ChartColorSetValue.Color43 = MCClrStru[61];

        ChartColorSetValue.Color44 = MCClrStru[62];
        ChartColorSetValue.Color45 = MCClrStru[63];

        ChartColorSetValue.Color46 = MCClrStru[64];
        ChartColorSetValue.Color47 = MCClrStru[65];

        ChartColorSetValue.Color32 = MCClrStru[66];
        ChartColorSetValue.Color33 = MCClrStru[67];

        ChartColorSetValue.Color34 = MCClrStru[68];
        ChartColorSetValue.Color35 = MCClrStru[69];
        ChartColorSetValue.Color36 = MCClrStru[70];
        ChartColorSetValue.Color37 = MCClrStru[71];

        ChartColorSetValue.Color52 = MCClrStru[72];

        ChartColorSetValue.Color53 = MCClrStru[73];
        ChartColorSetValue.Color54 = MCClrStru[74];

        ChartColorSetValue.Color55 = MCClrStru[75];
        ChartColorSetValue.Color56 = MCClrStru[76];
        ChartColorSetValue.Color57 = MCClrStru[77];
        ChartColorSetValue.Color58 = MCClrStru[78];
        ChartColorSetValue.Color59 = MCClrStru[79];
        ChartColorSetValue.Color60 = MCClrStru[80];
        ChartColorSetValue.Color61 = MCClrStru[81];

        // Color48 to Color51 are not read from the scheme. They repeat Color42 to Color45.
        ChartColorSetValue.Color48 = ChartColorSetValue.Color42;
        ChartColorSetValue.Color49 = ChartColorSetValue.Color43;
        ChartColorSetValue.Color50 = ChartColorSetValue.Color44;
        ChartColorSetValue.Color51 = ChartColorSetValue.Color45;

        return ChartColorSetValue;
    }

    /// <summary>
    /// Rebuilds the short person list from ClientInfoTable. Each value is "name,M or
    /// F,date,time,city,country name". Sex may be the words Male or Female. Otherwise the number 1
    /// gives F and any other number gives M, so "A,1,..." becomes "A,F,...". Text that is neither
    /// word nor a number throws FormatException.
    /// </summary>
    public static void BuildPersonEntries()
    {

        PersonEntries.Clear();
        String[] BirthArr;
        CityDB.Country MyCountry = new Country(15026574);
        for (int i = 0; i < ClientInfoTable.Count; i++)
        {
            String elConstruct = ClientInfoTable[i + 1].ToString();
            BirthArr = elConstruct.Split(',');
            string Gen = "M";
            if (BirthArr[1] == "Male")
            {
                Gen = "M";
            }
            else if (BirthArr[1] == "Female")
            {
                Gen = "F";
            }
            else if (Convert.ToInt32(BirthArr[1]) == 1)
            {
                Gen = "F";
            }

            KeyValueText Entry = new KeyValueText();
            Entry.SetKeyText(Convert.ToInt32(i + 1).ToString());
            Entry.SetValueText(BirthArr[0] + "," + Gen + "," + BirthArr[2] + "," + BirthArr[3] + "," + BirthArr[4] + "," + MyCountry.GetCountryOnCountryCode(BirthArr[7]));
            PersonEntries.Add(Entry);
        }
    }

    /// <summary>
    /// Starts the program only if the file exists, and shows a message otherwise. With WaitForExit
    /// set, the calling thread blocks until the program ends; on the UI thread, the window stops
    /// responding during that time.
    /// </summary>
    protected internal static void RunExternalProgram(string FilePath, string Arguments, bool WaitForExit)
    {
        if (System.IO.File.Exists(FilePath))
        {
            System.Diagnostics.ProcessStartInfo StartInfo = new System.Diagnostics.ProcessStartInfo(FilePath, Arguments);
            System.Diagnostics.Process ExternalProcess = new System.Diagnostics.Process();
            ExternalProcess.StartInfo = StartInfo;
            ExternalProcess.Start();
            if (WaitForExit)
            {
                ExternalProcess.WaitForExit();
            }
        }
        else
        {
            System.Windows.MessageBox.Show("File does not exist");
        }
    }

    public static string GetPrintingStyleName()
    {
        return PrintingStyleName;
    }

    /// <summary>
    /// Assigning a name immediately replaces PrintingStyleTable with the rows for that name.
    /// </summary>
    public static void SetPrintingStyleName(string StyleName)
    {
        PrintingStyleName = StyleName;
        LoadPrintingStyleTable();
    }

    private static void LoadPrintingStyleTable()
    {
        // Clearing empties the old table object before the field is pointed at a new one. Any code
        // that still holds the old reference sees it with no rows.
        PrintingStyleTable.Rows.Clear();
        string SqlQry = "Select * from PrintingStyle where styleName like '" + SqlText(PrintingStyleName) + "'";
        PrintingStyleTable = LeoCalc.DBModule.GetDataTable(SqlQry, "LeoMaster", true);
    }

    /// <summary>
    /// Joins year, month, day, hour, minute and second with no zero padding, so single-digit parts
    /// take one character. Each part reads DateTime.Now separately.
    /// </summary>
    private static string GetModifyDateText()
    {
        return DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + DateTime.Now.Day + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
    }

    public static void InsertPrintingStyles()
    {
        string[] Columns = { "DisplayColor", "StyleName", "Paper", "EndPage", "ChartStyle", "PaperSide", "PrintColor", "PrintFont", "PrintBorder", "TableFormat", "AddToPageNo", "Rahu", "Ayanamsa", "ForKPAyan", "Combust", "Calender", "Ashtottari", "MatchingStyle", "Varshphal", "Ashtakvarga", "PlanetOrder", "RasiOrder", "HouseAsPer", "ChartDeg", "HouseDeg", "DisplayFlag", "DisplayBorder", "StylesForChartDesign", "PrinterType", "LanguageCode" };
        string[] SParamName = new string[Columns.Length + 1];
        object[] SParamVal = new object[Columns.Length + 1];
        for (int p = 0; p < SParamName.Length; p++)
        {
            SParamName[p] = "@p" + (p + 1);
        }

        string InsertString = "insert into PrintingStyle(" + string.Join(",", Columns) + ",ModifyDate) values (" + string.Join(",", SParamName) + ")";
        string ModifyDate = GetModifyDateText();

        for (int r = 0; r < PrintingStyleTable.Rows.Count; r++)
        {
            for (int c = 0; c < Columns.Length; c++)
            {
                SParamVal[c] = PrintingStyleTable.Rows[r][Columns[c]];
            }
            SParamVal[Columns.Length] = ModifyDate;
            LeoCalc.DBModule.GetExecuteNonQuery(InsertString, SParamName, SParamVal, "LeoMaster", true);
        }
        LeoCalc.DBModule.CreateTable("PrintingStyle");
    }

    public static void UpdatePrintingStyles()
    {
        string[] Columns = { "DisplayColor", "StyleName", "Paper", "EndPage", "ChartStyle", "PaperSide", "PrintColor", "PrintFont", "PrintBorder", "TableFormat", "AddToPageNo", "Rahu", "Ayanamsa", "ForKPAyan", "Combust", "Calender", "Ashtottari", "MatchingStyle", "Varshphal", "Ashtakvarga", "PlanetOrder", "RasiOrder", "HouseAsPer", "ChartDeg", "HouseDeg", "DisplayBorder", "StylesForChartDesign", "PrinterType", "LanguageCode" };
        string[] SParamName = new string[Columns.Length + 1];
        object[] SParamVal = new object[Columns.Length + 1];
        for (int p = 0; p < SParamName.Length; p++)
        {
            SParamName[p] = "@p" + (p + 1);
        }

        string SetList = "";
        for (int c = 0; c < Columns.Length; c++)
        {
            // StyleName is @p2 and appears only in the where clause. The other columns keep their
            // positional @p number in the set list, for example "DisplayColor=@p1,Paper=@p3,...".
            if (Columns[c] != "StyleName")
            {
                SetList += Columns[c] + "=@p" + (c + 1) + ",";
            }
        }
        string UpdateString = "Update PrintingStyle set " + SetList + "ModifyDate=@p" + (Columns.Length + 1) + " where StyleName=@p2";
        string ModifyDate = GetModifyDateText();

        for (int r = 0; r < PrintingStyleTable.Rows.Count; r++)
        {
            for (int c = 0; c < Columns.Length; c++)
            {
                SParamVal[c] = PrintingStyleTable.Rows[r][Columns[c]];
            }
            SParamVal[Columns.Length] = ModifyDate;
            LeoCalc.DBModule.GetExecuteNonQuery(UpdateString, SParamName, SParamVal, "LeoMaster", true);
        }
        LeoCalc.DBModule.CreateTable("PrintingStyle");
    }

    public static string GetChartStyleName()
    {
        return ChartStyleName;
    }

    public static void SetChartStyleName(string StyleName)
    {
        ChartStyleName = StyleName;
        LoadStyleMasterTable();
    }

    private static void LoadStyleMasterTable()
    {
        StyleMasterTable.Rows.Clear();
        // Only styles whose DisplayFlag is at least DisplayFlagLevel are kept.
        // BuildRasiDisplayOrder raises that level to 3 for the restricted edition.
        string SqlQry = "Select * from StyleMaster where style like '" + SqlText(ChartStyleName) + "' and DisplayFlag>=" + DisplayFlagLevel;
        StyleMasterTable = LeoCalc.DBModule.GetDataTable(SqlQry, "LeoMaster", true);
    }

    /// <summary>
    /// Tries the in-memory style rows first and uses the BorderType of the first match. Otherwise
    /// it reads the ObjectName of design object 0 from the ChartMaster source. A name ending in
    /// Oval or Circle gives "Circle", and any other name gives "Rect".
    /// </summary>
    private static string FindBorderType(string Filter, string SqlQry)
    {
        System.Data.DataRow[] StyleRows = StyleMasterTable.Select(Filter);
        if (StyleRows.Length > 0)
        {
            return StyleRows[0]["BorderType"].ToString();
        }

        string ObjectName = LeoCalc.DBModule.GetExecuteScalar(SqlQry, "ChartMaster", false).ToString();
        if (ObjectName.EndsWith("Oval") || ObjectName.EndsWith("Circle"))
        {
            return "Circle";
        }
        return "Rect";
    }

    public static string GetBorderTypeForChart(string ChartName, byte StyleKind, byte BorderCode, bool HouseMode)
    {
        string ChartText = SqlText(ChartName);
        // The non-house filter excludes KP, Chalit, House and Cusp designs. House mode looks only
        // at House designs and, unlike LoadChartDesignTables, has no fallback.
        if (!HouseMode)
        {
            return FindBorderType("Chart like '" + ChartText + "' and DesignName not like 'KP%' and DesignName not like 'Chalit%' and DesignName not like 'House%' and DesignName not like 'Cusp%'",
                "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like '" + ChartText + "' and DesignName not like 'KP%' and DesignName not like 'Chalit%' and DesignName not like 'House%' and DesignName not like 'Cusp%'");
        }
        return FindBorderType("Chart like '" + ChartText + "' and DesignName like 'House%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like '" + ChartText + "' and DesignName like 'House%'");
    }

    public static string GetSudarshanBorderType()
    {
        return FindBorderType("Chart like 'Miscellaneous' and DesignName like 'Sudarshan%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like 'Miscellaneous' and DesignName like 'Sudarshan%'");
    }

    public static string GetShannadiBorderType()
    {
        return FindBorderType("Chart like 'Miscellaneous' and DesignName like 'Shannadi%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like 'Miscellaneous' and DesignName like 'Shannadi%'");
    }

    public static string GetTriptakiBorderType()
    {
        return FindBorderType("Chart like 'Miscellaneous' and DesignName like 'Triptaki%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like 'Miscellaneous' and DesignName like 'Triptaki%'");
    }

    public static string GetLoshuBorderType()
    {
        return FindBorderType("Chart like 'Miscellaneous' and DesignName like 'Loshu%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like 'Miscellaneous' and DesignName like 'Loshu%'");
    }

    public static string GetChalitBorderType(string ChartName)
    {
        string ChartText = SqlText(ChartName);
        return FindBorderType("Chart like '" + ChartText + "' and DesignName like 'Chalit-%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like '" + ChartText + "' and DesignName like 'Chalit-%'");
    }

    public static string GetKpBorderType(string ChartName)
    {
        string ChartText = SqlText(ChartName);
        return FindBorderType("Chart like '" + ChartText + "' and DesignName like 'KP-%'",
            "Select ObjectName from ChartDesign where ObjectSeq=0 and ChartStyle like '" + ChartText + "' and DesignName like 'KP-%'");
    }

    /// <summary>
    /// Dash values are multiples of the stroke thickness, as WPF dash arrays use. An empty
    /// collection draws a solid line, and any unknown name is drawn solid.
    /// </summary>
    public static DoubleCollection GetDashArray(string DashName)
    {
        if (DashName == "Solid")
        {
            return new DoubleCollection(new double[0]);
        }
        if (DashName == "Dash")
        {
            return new DoubleCollection(new double[] { 4d, 3d });
        }
        if (DashName == "Dot")
        {
            return new DoubleCollection(new double[] { 1d, 2d });
        }
        if (DashName == "DashDot")
        {
            return new DoubleCollection(new double[] { 4d, 2d, 1d, 2d });
        }
        return new DoubleCollection(new double[0]);
    }

    /// <summary>
    /// Center with CharWidth 1 and 4 characters gives round(4/2*5-1)=9, so StartX-9. With 10
    /// characters it gives round(10/2*4.5-3)=round(19.5)=20, because Math.Round sends midpoints to
    /// the even number. Right uses integer division: 4 characters give (5/2)*7=14. An alignment
    /// that matches none of the three gives 0, not StartX.
    /// </summary>
    public static double GetTextXPosition(double StartX, string Alignment, double CharWidth, int TextLength)
    {
        double XPos = 0d;
        if (Alignment == "Left")
        {
            XPos = StartX;
        }
        if (Alignment == "Center")
        {
            if (TextLength <= 8)
            {
                XPos = StartX - Math.Round(TextLength / 2d * 5d - 1d) * CharWidth;
            }
            else
            {
                XPos = StartX - Math.Round(TextLength / 2d * 4.5 - 3d) * CharWidth;
            }
        }
        if (Alignment == "Right")
        {
            XPos = StartX - (TextLength + 1) / 2 * 7 * CharWidth;
        }
        return XPos;
    }

    public static void LoadBorderDesignTable(string BorderName)
    {
        // Loads only while the table is empty. Once rows exist, a later call with another name
        // returns without change, so the table must be cleared before switching borders. An
        // unknown name falls back to the border named None.
        if (BorderDesignTable.Rows.Count == 0)
        {
            string SqlQry = "Select * from BorderDesign where BorderName like '" + SqlText(BorderName) + "'";
            BorderDesignTable = LeoCalc.DBModule.GetDataTable(SqlQry, "ChartMaster", false);
            if (BorderDesignTable.Rows.Count == 0)
            {
                SqlQry = "Select * from BorderDesign where BorderName like 'None'";
                BorderDesignTable = LeoCalc.DBModule.GetDataTable(SqlQry, "ChartMaster", false);
            }
        }
    }

    private static System.Data.DataTable GetChartDesignRows(string ChartName, string DesignName)
    {
        // Rows come back in ObjectSeq order. The loaders below read the PopulationName of the
        // first row, so a design with no rows throws there.
        string SqlQry = "Select * from ChartDesign where chartStyle like '" + SqlText(ChartName) + "' and DesignName like '" + SqlText(DesignName) + "' order by ObjectSeq";
        return LeoCalc.DBModule.GetDataTable(SqlQry, "ChartMaster", false);
    }

    private static System.Data.DataTable GetPopulationRows(string PopulationName)
    {
        // Only rows with language code 0 are read, in PopulationNo order.
        string SqlQry = "Select * from ChartPopMaster where PopulationName like '" + SqlText(PopulationName) + "' and LanguageCode=0 order by PopulationNo";
        return LeoCalc.DBModule.GetDataTable(SqlQry, "ChartMaster", false);
    }

    /// <summary>
    /// Reloads the main design and population tables only when a cache key changes or the table is
    /// empty. The keys are style kind, house mode, view mode, and a move into or out of border 62.
    /// HouseDesignFound is written only on reload; otherwise it keeps the caller's value.
    /// </summary>
    public static void LoadChartDesignTables(string ChartName, byte StyleKind, byte BorderCode, bool HouseMode, ref bool HouseDesignFound)
    {
        string ChartText = SqlText(ChartName);
        string DesignName = "";

        // When the new or previous border is 62 and the two differ, clearing the rows forces the
        // reload below. A change between two other border codes does not cause a reload by itself.
        if (BorderCode == 62 || LastBorderCode == 62)
        {
            if (BorderCode != LastBorderCode)
            {
                ChartDesignTable.Rows.Clear();
            }
        }

        if (ChartDesignTable.Rows.Count == 0 || StyleKind != ChartStyleKind || HouseMode != IsHouseChartMode || LastViewModeCode != ViewModeCode)
        {
            ChartDesignTable.Rows.Clear();
            LastBorderCode = BorderCode;
            HouseDesignFound = false;
            ChartStyleKind = StyleKind;
            IsHouseChartMode = HouseMode;
            LastViewModeCode = ViewModeCode;

            System.Data.DataRow[] DesignRows;
            if (!HouseMode)
            {
                // The first matching style row names the design. With no match, DesignRows[0]
                // throws.
                DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "' and DesignName not like 'KP%' and DesignName not like 'Chalit%' and DesignName not like 'House%' and DesignName not like 'Cusp%'");
                DesignName = DesignRows[0]["DesignName"].ToString();
            }
            else
            {
                // House mode prefers a House design. Without one, it falls back to any design that
                // is not KP, Chalit or Cusp, and reports the fallback through HouseDesignFound.
                DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "' and DesignName like 'House%'");
                HouseDesignFound = true;
                if (DesignRows.Length == 0)
                {
                    DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "' and DesignName not like 'KP%' and DesignName not like 'Chalit%' and DesignName not like 'Cusp%'");
                    HouseDesignFound = false;
                }
                DesignName = DesignRows[0]["DesignName"].ToString();
            }

            ChartDesignTable = GetChartDesignRows(ChartName, DesignName);

            // For style kind 2 with border 62, the Cusp design replaces the loaded design unless a
            // house design was found. Its population goes to CuspPopulationTable, and the method
            // returns early, leaving ChartPopulationTable unchanged.
            if (StyleKind == 2 && BorderCode == 62)
            {
                if (!HouseMode || !HouseDesignFound)
                {
                    DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "' and DesignName like 'Cusp%'");
                    DesignName = DesignRows[0]["DesignName"].ToString();
                    ChartDesignTable = GetChartDesignRows(ChartName, DesignName);
                    CuspPopulationTable = GetPopulationRows(ChartDesignTable.Rows[0]["PopulationName"].ToString());
                    return;
                }
            }

            ChartPopulationTable = GetPopulationRows(ChartDesignTable.Rows[0]["PopulationName"].ToString());
        }
    }

    /// <summary>
    /// For style kind 2 with border 62, the population is a fixed cusp name instead of the one
    /// named by the design.
    /// </summary>
    public static void LoadChartDesignByName(string ChartName, string DesignName, byte StyleKind, byte BorderCode)
    {
        ChartDesignTableAlt = GetChartDesignRows(ChartName, DesignName);
        if (BorderCode == 62 && StyleKind == 2)
        {
            ChartPopulationTableAlt = GetPopulationRows("S-CuspSingle");
            return;
        }
        ChartPopulationTableAlt = GetPopulationRows(ChartDesignTableAlt.Rows[0]["PopulationName"].ToString());
    }

    public static void LoadChartDesignByPrefix(string ChartName, string DesignPrefix)
    {
        // Uses the first style row whose design name starts with the prefix. With no match,
        // DesignRows[0] throws.
        System.Data.DataRow[] DesignRows = StyleMasterTable.Select("Chart like '" + SqlText(ChartName) + "' and DesignName like '" + SqlText(DesignPrefix) + "%'");
        string DesignName = DesignRows[0]["DesignName"].ToString();
        ChalitDesignTable = GetChartDesignRows(ChartName, DesignName);
        ChalitPopulationTable = GetPopulationRows(ChalitDesignTable.Rows[0]["PopulationName"].ToString());
    }

    public static void LoadDesignByNameForChart(string ChartName, string DesignName, byte StyleKind, byte BorderCode)
    {
        DesignTableLegacy = GetChartDesignRows(ChartName, DesignName);
        PopulationTableLegacy = GetPopulationRows(DesignTableLegacy.Rows[0]["PopulationName"].ToString());
    }

    /// <summary>
    /// Shares ChartStyleKind, IsHouseChartMode and LastBorderCode with LoadChartDesignTables. After
    /// that method reloads for a kind and mode, this one sees no change and reloads only if its own
    /// table is empty. View mode is not part of this check.
    /// </summary>
    public static void LoadChalitDesignTables(string ChartName, byte StyleKind, byte BorderCode, bool HouseMode, ref bool HouseDesignFound)
    {
        string ChartText = SqlText(ChartName);
        string DesignName = "";

        if (ChalitHouseDesignTable.Rows.Count == 0 || StyleKind != ChartStyleKind || HouseMode != IsHouseChartMode)
        {
            ChalitHouseDesignTable.Rows.Clear();
            LastBorderCode = BorderCode;
            HouseDesignFound = false;
            ChartStyleKind = StyleKind;
            IsHouseChartMode = HouseMode;

            System.Data.DataRow[] DesignRows;
            if (!HouseMode)
            {
                DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "' and DesignName like 'Chalit-%' and DesignName not like 'ChalitHouse%'");
                DesignName = DesignRows[0]["DesignName"].ToString();
            }
            else
            {
                DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "'  and DesignName like 'ChalitHouse%'");
                HouseDesignFound = true;
                if (DesignRows.Length == 0)
                {
                    DesignRows = StyleMasterTable.Select("Chart like '" + ChartText + "'  and DesignName like 'Chalit%'");
                    HouseDesignFound = false;
                }
                DesignName = DesignRows[0]["DesignName"].ToString();
            }

            ChalitHouseDesignTable = GetChartDesignRows(ChartName, DesignName);
            ChalitHousePopulationTable = GetPopulationRows(ChalitHouseDesignTable.Rows[0]["PopulationName"].ToString());
        }
    }

    /// <summary>
    /// When the named design has no rows, the first distinct Chalit- design of the chart is used
    /// instead. If the chart has none, Rows[0] throws.
    /// </summary>
    public static void LoadChalitFallbackDesign(string ChartName, string DesignName, byte StyleKind, byte BorderCode)
    {
        ChalitDesignTableFallback = GetChartDesignRows(ChartName, DesignName);
        if (ChalitDesignTableFallback.Rows.Count == 0)
        {
            string SqlQry = "Select distinct DesignName from ChartDesign where chartStyle like '" + SqlText(ChartName) + "' and DesignName like 'Chalit-%'";
            System.Data.DataTable DesignNames = LeoCalc.DBModule.GetDataTable(SqlQry, "ChartMaster", false);
            ChalitDesignTableFallback = GetChartDesignRows(ChartName, DesignNames.Rows[0]["DesignName"].ToString());
        }
        ChalitPopulationTableFallback = GetPopulationRows(ChalitDesignTableFallback.Rows[0]["PopulationName"].ToString());
    }

    /// <summary>
    /// Reverses GetFontStylingByIndex. Underline is detected by reference equality with
    /// TextDecorations.Underline, which is the object that method assigns. An equal collection held
    /// in another object, or any other decoration mix, gives 0.
    /// </summary>
    internal static int GetFontStyleIndex(TextFormat Styling)
    {
        int StyleIndex = 0;
        if (Styling.Style == FontStyles.Normal && Styling.Weight == FontWeights.Normal && Styling.Decorations.Count == 0)
        {
            StyleIndex = 0;
        }
        else if (Styling.Style == FontStyles.Normal && Styling.Weight == FontWeights.Bold && Styling.Decorations.Count == 0)
        {
            StyleIndex = 1;
        }
        else if (Styling.Style == FontStyles.Italic && Styling.Weight == FontWeights.Normal && Styling.Decorations.Count == 0)
        {
            StyleIndex = 2;
        }
        else if (Styling.Style == FontStyles.Italic && Styling.Weight == FontWeights.Bold && Styling.Decorations.Count == 0)
        {
            StyleIndex = 3;
        }
        else if (Styling.Style == FontStyles.Normal && Styling.Weight == FontWeights.Normal && (object)Styling.Decorations == (object)TextDecorations.Underline)
        {
            StyleIndex = 4;
        }
        else if (Styling.Style == FontStyles.Normal && Styling.Weight == FontWeights.Bold && (object)Styling.Decorations == (object)TextDecorations.Underline)
        {
            StyleIndex = 5;
        }
        else if (Styling.Style == FontStyles.Italic && Styling.Weight == FontWeights.Normal && (object)Styling.Decorations == (object)TextDecorations.Underline)
        {
            StyleIndex = 6;
        }
        else if (Styling.Style == FontStyles.Italic && Styling.Weight == FontWeights.Bold && (object)Styling.Decorations == (object)TextDecorations.Underline)
        {
            StyleIndex = 7;
        }
        return StyleIndex;
    }

    /// <summary>
    /// Control has no text-decoration property, so only family, size, style and weight are applied.
    /// The TextBox variants below add decorations.
    /// </summary>
    internal static void ApplyFontSetting(Control TargetControl, FontSetting Setting)
    {
        TargetControl.FontFamily = Setting.Family;
        TargetControl.FontSize = Setting.Size;
        ApplyFontStyling(TargetControl, Setting.Format);
    }

    internal static void ApplyFontSettingToTextBox(TextBox TargetBox, FontSetting Setting)
    {
        ApplyFontSetting(TargetBox, Setting);
        TargetBox.TextDecorations = Setting.Format.Decorations;
    }

    internal static void ApplyFontStyling(Control TargetControl, TextFormat Styling)
    {
        TargetControl.FontStyle = Styling.Style;
        TargetControl.FontWeight = Styling.Weight;
    }

    internal static void ApplyFontStylingToTextBox(TextBox TargetBox, TextFormat Styling)
    {
        ApplyFontStyling(TargetBox, Styling);
        TargetBox.TextDecorations = Styling.Decorations;
    }

    /// <summary>
    /// Indexes 1 to 3 give bold, italic, and bold italic; 4 to 7 give the same four weight and
    /// style pairs with underline. 0 and any unknown index give plain text. Styles without
    /// underline get a new empty decoration collection.
    /// </summary>
    internal static TextFormat GetFontStylingByIndex(int StyleIndex)
    {
        TextFormat Styling = new TextFormat();
        switch (StyleIndex)
        {
            case 1:
                Styling.Style = FontStyles.Normal;
                Styling.Weight = FontWeights.Bold;
                Styling.Decorations = new TextDecorationCollection();
                break;
            case 2:
                Styling.Style = FontStyles.Italic;
                Styling.Weight = FontWeights.Normal;
                Styling.Decorations = new TextDecorationCollection();
                break;
            case 3:
                Styling.Style = FontStyles.Italic;
                Styling.Weight = FontWeights.Bold;
                Styling.Decorations = new TextDecorationCollection();
                break;
            case 4:
                Styling.Style = FontStyles.Normal;
                Styling.Weight = FontWeights.Normal;
                Styling.Decorations = TextDecorations.Underline;
                break;
            case 5:
                Styling.Style = FontStyles.Normal;
                Styling.Weight = FontWeights.Bold;
                Styling.Decorations = TextDecorations.Underline;
                break;
            case 6:
                Styling.Style = FontStyles.Italic;
                Styling.Weight = FontWeights.Normal;
                Styling.Decorations = TextDecorations.Underline;
                break;
            case 7:
                Styling.Style = FontStyles.Italic;
                Styling.Weight = FontWeights.Bold;
                Styling.Decorations = TextDecorations.Underline;
                break;
            default:
                Styling.Style = FontStyles.Normal;
                Styling.Weight = FontWeights.Normal;
                Styling.Decorations = new TextDecorationCollection();
                break;
        }
        return Styling;
    }

    /// <summary>
    /// Reads the text box's current decorations, style and weight into a new format. The decoration
    /// collection is the box's own object, not a copy.
    /// </summary>
    internal static TextFormat ReadFontStyling(TextBox SourceBox)
    {
        TextFormat Styling = new TextFormat();
        Styling.Decorations = SourceBox.TextDecorations;
        Styling.Style = SourceBox.FontStyle;
        Styling.Weight = SourceBox.FontWeight;
        return Styling;
    }

    internal static TextFormat CreateFontStyling(FontStyle Style, FontWeight Weight, TextDecorationCollection Decorations)
    {
        TextFormat Styling = new TextFormat();
        Styling.Decorations = Decorations;
        Styling.Style = Style;
        Styling.Weight = Weight;
        return Styling;
    }

    internal static FontSetting CreateFontSetting(System.Windows.Media.FontFamily Family, double Size, TextFormat Styling)
    {
        FontSetting Setting = new FontSetting();
        Setting.Family = Family;
        Setting.Size = Size;
        Setting.Format = Styling;
        return Setting;
    }

    /// <summary>
    /// Paragraph supports decorations directly, so all five parts of the setting are applied.
    /// </summary>
    internal static void ApplyFontSettingToParagraph(Paragraph TargetParagraph, FontSetting Setting)
    {
        TargetParagraph.FontFamily = Setting.Family;
        TargetParagraph.FontSize = Setting.Size;
        TargetParagraph.FontStyle = Setting.Format.Style;
        TargetParagraph.FontWeight = Setting.Format.Weight;
        TargetParagraph.TextDecorations = Setting.Format.Decorations;
    }

    /// <summary>
    /// Applies family, size, style and weight to the range; decorations in the setting are not
    /// applied.
    /// </summary>
    internal static void ApplyFontSettingToRange(TextRange TargetRange, FontSetting Setting)
    {
        TargetRange.ApplyPropertyValue(TextElement.FontFamilyProperty, Setting.Family);
        TargetRange.ApplyPropertyValue(TextElement.FontSizeProperty, Setting.Size);
        TargetRange.ApplyPropertyValue(TextElement.FontStyleProperty, Setting.Format.Style);
        TargetRange.ApplyPropertyValue(TextElement.FontWeightProperty, Setting.Format.Weight);
    }
    #endregion
}
