/*
 * Draws bar and step charts for printing, reusing one set of XAML parts (PlotCanvas,
 * OverlayCanvas, the title, caption and subtitle text blocks, and the legend texts) for many kinds
 * of data. Callers first set options through the setter methods. SetCultureCode or SetScriptCode
 * runs ApplySchema, which loads the resource manager, font set and brushes that the render paths
 * read, so one of them must run before any Render method. Each public Render method fills the
 * shared gGraph, gLabelX2 and rec_count fields, or an array of its own, and then calls a private
 * Draw method. That method sizes the canvases, builds a fresh ChartRenderer and BarChartRenderer,
 * draws the axes and adds one or more SeriesStyle series, with mChartMode choosing bars (1) or
 * steps (2) in most of them. Data comes from an AstroGraph instance, from DataTables and a
 * MuhurtaProcess set by the caller, or from Numerology and Remedies objects created during the
 * call.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;
namespace SolvoTix
{
	public sealed partial class LeoBarPrintGraph : UserControl
	{
		/// <summary>
		/// Renderer for axes, grid and titles; every Draw method replaces it with a new instance,
		/// so no axis settings carry over between charts.
		/// </summary>
		private ChartRenderer lChart;
		/// <summary>
		/// Draws the series in its list with RenderBars or RenderSteps onto the axes of lChart; it
		/// is recreated together with lChart on each draw.
		/// </summary>
		private BarChartRenderer lBarRenderer;
		private SeriesStyle objSerie;
		/// <summary>
		/// Passed to AppState.GetResourceManagerByCode and CopyStringWithFlags, and compared
		/// against 0 and 11 in DrawGemGraph to choose the gem title's label size; setting it reruns
		/// ApplySchema.
		/// </summary>
		private byte mCultureCode;
		private byte mScriptCode;
		/// <summary>
		/// Font set built by AppState.BuildChartFontSet in ApplySchema; it is null until
		/// SetCultureCode or SetScriptCode runs, and every Draw method reads its font families and
		/// sizes from it.
		/// </summary>
		private ThemeStyles sfdbsize;
		/// <summary>
		/// Resource manager for the current culture code; it is passed by ref to
		/// ExpandLocalizedSections, so any of those calls may replace it.
		/// </summary>
		private ResourceManager rm;
		/// <summary>
		/// Series and legend brushes, rebuilt from the print font set's colours by
		/// ApplyPreferences; they are public, so a caller may swap them after ApplySchema and
		/// before drawing.
		/// </summary>
		public SolidColorBrush ShadeBrush;
		public SolidColorBrush MainBrush;
		public SolidColorBrush AccentBrush;
		public SolidColorBrush GridBrush;
		public SolidColorBrush AxisBrush;
		/// <summary>
		/// A value of 1 draws bars with points at slot centres i+1, and 2 draws steps with points
		/// at i+0.5; any other value leaves the graphs that branch on it with axes and no series.
		/// </summary>
		private int mChartMode;
		private DtType gAstroDtType;
		private byte mPackageType;
		private int mOptionOne;
		private int mOptionTwo;
		private int mOptionThree;
		/// <summary>
		/// Localized name lists filled by LoadResourceStrings; gMonthShortNm is indexed by month
		/// minus one in titles, but by the raw label value in month-axis labels.
		/// </summary>
		private string[] gMonthShortNm;
		private string[] gMonthFullNm;
		private string[] gAstrographOptNm;
		private string gMinus;
		private string gComma;
		/// <summary>
		/// Y values of the current single-series graph, shared by the astrograph, table, numerology
		/// and gem paths, each of which overwrites it before drawing.
		/// </summary>
		private int[] gGraph;
		/// <summary>
		/// Axis labels actually drawn, one per slot; every render path rebuilds it, while gLabelX
		/// holds the raw labels that AstroGraph returns.
		/// </summary>
		private string[] gLabelX2;
		private string[] gLabelX;
		/// <summary>
		/// Number of slots drawn: it sets the X maximum (the Y maximum in the horizontal gem chart)
		/// and bounds each plotting loop. It is passed by ref to ShowAstrograph, which sets it.
		/// </summary>
		private byte rec_count;
		/// <summary>
		/// Muhurta marks and the second table, both set by the caller, are read only by
		/// RenderSecondaryTable; the first table is read only by RenderPrimaryTable.
		/// </summary>
		private MuhurtaProcess mMuhurta;
		private DataTable mPrimaryTable;
		private DataTable mSecondaryTable;
		/// <summary>
		/// Indices into the MuhurtaProcess arrays, one per bar in RenderSecondaryTable; the caller
		/// sets it before that call.
		/// </summary>
		public int[] SelectedIndices;
		/// <summary>
		/// Labels and scores per category, filled by LoadCategoryGraphs; LoadCategoryGraph reuses
		/// the first pair for whichever category it loads.
		/// </summary>
		private string[] mLabelsCat1;
		private string[] mLabelsCat2;
		private string[] mLabelsCat3;
		private int[] mScoresCat1;
		private int[] mScoresCat2;
		private int[] mScoresCat3;
		/// <summary>
		/// Parsed from mMatchingInputs by RenderAshtakootMatching; the first eight entries are
		/// plotted.
		/// </summary>
		private double[] mAshtakootScores;
		private string[] mMatchingInputs;
		private double mTotalMatchScore;
		private double mStartOffset;
		/// <summary>
		/// Two-row data for DrawPlanetSeriesGraph; after RenderPlanetSeries it refers to the same
		/// array object as mMatrixData.
		/// </summary>
		private double[][] mMatrixPlot;
		/// <summary>
		/// The values that a planet, rasi or monthly render plots; the Draw methods read it for
		/// bars and, in step mode, for the planet graphs.
		/// </summary>
		private double[] mPlotValues;
		private double[] mBaseData;
		private double[][] mMatrixData;
		/// <summary>
		/// DrawPlanetScoreGraph indexes these arrays from 1, so each needs at least rec_count + 1
		/// entries, and entry 0 is never plotted.
		/// </summary>
		private int[] mPlanetScores;
		private int[] mPlanetMaxima;
		private int[] mPlanetMinima;
		private double[] mMonthlyValues;
		private int[] mRasiScores;
		private short[] mRasiStrengths;
		private string mRemarks;
		private string[] mPlanetNames;
		private Remedies mRemedies;
		/// <summary>
		/// Filled by Remedies.PlanetStrengthForGemSelection: strengths per planet for the sorted
		/// chart, a matrix read by column for the gem chart, a planet index per gem, and gem names
		/// read at index + 1.
		/// </summary>
		private int[] mGemStrengths;
		private int[][] mGemMatrix;
		private byte[] mGemPlanets;
		private string[] mGemNames;
		/// <summary>
		/// Display format from 1 to 5. It chooses the title layout and, for 4, month-name axis
		/// labels; any other value gives an empty title.
		/// </summary>
		private int gHoroscopeId = 4;
		/// <summary>
		/// One-based category: BuildGraphTitle reads gAstrographOptNm[gCategory - 1], so the value
		/// must be at least 1.
		/// </summary>
		private int gCategory = 2;
		/// <summary>
		/// When this is not empty, ApplySchema uses it as the font scheme name instead of querying
		/// the fontmaster table.
		/// </summary>
		private string gSchemaName = "";
		/// <summary>
		/// One AstroGraph is reused by every astrograph load; its cDOB holds the birth date that
		/// every title builder reads.
		/// </summary>
		private AstroGraph objAstrograph = new AstroGraph();
		/// <summary>
		/// Day counts handed to AstroGraph before each ShowAstrograph call.
		/// </summary>
		private int gMonthlyGraphNoOfDays = 15;
		private int gAddMonthlyGraphNoOfDays = 2;
		/// <summary>
		/// Print area size in WPF units, set by each Render method; the scaled Draw methods
		/// subtract margins from it.
		/// </summary>
		private double prmPrintWidth = 1;
		private double prmPrintHeight = 1;
		/// <summary>
		/// Multipliers for the 15 and 45 unit margins in the scaled Draw methods; mXScale is also
		/// passed to RenderScaledRotatedAxes.
		/// </summary>
		private double mXScale = 1;
		private double mYScale = 1;
		/// <summary>
		/// mFontSize sizes the axis text and legends. mLabelFontSize is passed as the label size;
		/// DrawGemGraph overwrites it, and later charts keep that value.
		/// </summary>
		private int mFontSize = 10;
		private int mLabelFontSize = 10;
		/// <summary>
		/// Legend texts: mHighlightValue goes beside LegendTextA, mLabelTextA beside LegendTextB,
		/// and mLabelTextB beside LegendTextC.
		/// </summary>
		private string mHighlightValue = "";
		private string mLabelTextA = "";
		private string mLabelTextB = "";
		/// <summary>
		/// Y-axis maximum and step for the planet, rasi and monthly graphs, whose minimum comes
		/// from mStartOffset. The other graphs use a fixed 0 to 100 in steps of 10, or 0 to 8 in
		/// steps of 1.
		/// </summary>
		private double mMaxValue = 100;
		private double mStepValue = 10;
		
		public LeoBarPrintGraph()
		{
			// Creates the named XAML elements; brushes, fonts and rm stay unset until
			// SetCultureCode or SetScriptCode runs.
			this.InitializeComponent();
		}
		
		public void ResetView()
		{
		}
		
		/// <summary>
		/// Draws gGraph against gLabelX2 on a fixed 800 by 600 plot canvas and does not read the
		/// print size fields.
		/// </summary>
		private void DrawAstroGraph()
		{
			PlotCanvas.Width = 800;
			PlotCanvas.Height = 600;
			// Clears the overlay and removes every plot canvas child after the first, so the first
			// child survives redraws while earlier bars do not.
			OverlayCanvas.Children.Clear();
			PlotCanvas.Children.RemoveRange(1, PlotCanvas.Children.Count - 1);
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			// Fixes the first row of ChartLayoutGrid at 25 units.
			ChartLayoutGrid.RowDefinitions[0].Height = new GridLength(25);
			// The title text comes from BuildGraphTitle, and the Font9 family and size set here
			// replace the Font8/Font16 pair set by ApplyPreferencesToPrintGraph.
			TitleText.Text = BuildGraphTitle();
			TitleText.FontFamily = sfdbsize.Font9Family;
			TitleText.FontSize = sfdbsize.Font9Size;
			// X spans 0 to rec_count with one tick per slot, and Y is a fixed 0 to 100 in steps of
			// 10, so gGraph values are drawn against that range.
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(100);
			lChart.SetXStep(1);
			lChart.SetYStep(10);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			// Label and tick brushes are built fresh from Color33 on each draw, the same colour
			// used for GridBrush.
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			// Category labels come from gLabelX2, one per slot, so it needs at least rec_count
			// entries.
			lChart.RenderCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, sfdbsize.Font9Family, (int)sfdbsize.Font9Size, sfdbsize.Font25Family);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			if (mChartMode == 1)
			{
				// Example: with rec_count 3 and gGraph {40, 75, 20}, the points are (1,40), (2,75)
				// and (3,20), one bar per slot from 1 to rec_count.
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, gGraph[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				// Step points sit half a slot earlier, at i+0.5, for RenderSteps, and the series
				// brushes are set to AccentBrush instead of MainBrush.
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, gGraph[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		
		#region Apply Preferences...
		
		/// <summary>
		/// Reloads everything that depends on the culture, in this order: resource manager, font
		/// scheme, font set, brushes and localized strings. LoadResourceStrings needs rm, and
		/// through ApplyPreferencesToPrintGraph it also needs sfdbsize, so it must come last.
		/// </summary>
		private void ApplySchema()
		{
			rm = AppState.GetResourceManagerByCode(mCultureCode);
			// A custom scheme name wins. Otherwise the query takes the scheme for the current
			// language with the lowest schselect of at least 1, and single quotes in the language
			// name are doubled so the name stays one SQL string literal.
			if (gSchemaName != "")
				AppState.FontSchemeName = gSchemaName;
			else
				AppState.FontSchemeName = AppState.QueryFirstValue("Select schname from fontmaster where schlang='" + (AppState.CurrentLanguageName ?? string.Empty).Replace("'", "''") + "' and schselect>=1 order by schselect");
			// The scheme name is assigned before LoadFontSettings and BuildChartFontSet run.
			AppState.LoadFontSettings();
			sfdbsize = AppState.BuildChartFontSet();
			ApplyPreferences();
			LoadResourceStrings();
		}
		
		/// <summary>
		/// Builds the five brushes from the print font set's colours. TitleText gets its foreground
		/// here, while each Draw method sets the caption and subtitle foregrounds itself.
		/// </summary>
		void ApplyPreferences()
		{
			//*******************BARGRAPH TEXT*****************
			TitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			
			//BARGRAPH GRIDCOLOR
			GridBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color33);
			
			//BARGRAPH TEXT LINES COLOR
			AxisBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color34);
			
			//****************BARGRAPH COLORS********************
			//BARGRAPH LINES COLOR
			ShadeBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color35);
			
			//BARGRAPH BACK COLOR
			MainBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color36);
			
			//BARGRAPH SHADOW COLOR
			AccentBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color37);
		}
		#endregion
		
		public int GetDisplayFormat()
		{
			return gHoroscopeId;
		}
		
		/// <summary>
		/// Read by the title builders, the label mapping and the Draw methods at draw time; setting
		/// it does not redraw.
		/// </summary>
		public void SetDisplayFormat(int value)
		{
			gHoroscopeId = value;
		}
		
		public int GetGraphCategory()
		{
			return gCategory;
		}
		
		public void SetGraphCategory(int value)
		{
			gCategory = value;
		}
		
		public void SetChartMode(int value)
		{
			mChartMode = value;
		}
		
		/// <summary>
		/// Copies only the day, month and year into the AstroGraph's cDOB, which every title
		/// builder reads, so call it before rendering.
		/// </summary>
		public void SetBirthDate(DtType value)
		{
			gAstroDtType = value;
			objAstrograph.cDOB.Day = gAstroDtType.Day;
			objAstrograph.cDOB.Month = gAstroDtType.Month;
			objAstrograph.cDOB.Year = gAstroDtType.Year;
		}
		
		public byte GetCultureCode()
		{
			return mCultureCode;
		}
		
		/// <summary>
		/// Triggers a full ApplySchema, so a custom schema name must be set before this call for it
		/// to take effect.
		/// </summary>
		public void SetCultureCode(byte value)
		{
			mCultureCode = value;
			ApplySchema();
		}
		
		public void SetCustomSchemaName(string value)
		{
			gSchemaName = value;
		}
		
		public string GetCustomSchemaName()
		{
			return gSchemaName;
		}
		
		/// <summary>
		/// Also writes the value into the static GlobalFunction.gPackageType, which is shared with
		/// all other code that reads that field.
		/// </summary>
		public void SetPackageType(byte value)
		{
			mPackageType = value;
			GlobalFunction.gPackageType = mPackageType;
		}
		
		public byte GetScriptCode()
		{
			return mScriptCode;
		}
		
		/// <summary>
		/// Like SetCultureCode, this reruns ApplySchema; ApplySchema itself reads mCultureCode, not
		/// this value.
		/// </summary>
		public void SetScriptCode(byte value)
		{
			mScriptCode = value;
			ApplySchema();
		}
		
		public int GetOptionOne()
		{
			return mOptionOne;
		}
		
		public void SetOptionOne(int value)
		{
			mOptionOne = value;
		}
		
		public int GetOptionTwo()
		{
			return mOptionTwo;
		}
		
		public void SetOptionTwo(int value)
		{
			mOptionTwo = value;
		}
		
		public int GetOptionThree()
		{
			return mOptionThree;
		}
		
		public void SetOptionThree(int value)
		{
			mOptionThree = value;
		}
		
		/// <summary>
		/// Splits each resource string into its localized sections; for Minus and Comma only the
		/// first section is kept.
		/// </summary>
		public void LoadResourceStrings()
		{
			gMonthShortNm = AppState.ExpandLocalizedSections(rm.GetString("AstroMonthNm3"), ref rm);
			gMonthFullNm = AppState.ExpandLocalizedSections(rm.GetString("DBMonthNm"), ref rm);
			gAstrographOptNm = AppState.ExpandLocalizedSections(rm.GetString("AstrographOptNm"), ref rm);
			gMinus = AppState.ExpandLocalizedSections(rm.GetString("Minus"), ref rm)[0];
			gComma = AppState.ExpandLocalizedSections(rm.GetString("Comma"), ref rm)[0];
			ApplyPreferencesToPrintGraph();
		}
		
		/// <summary>
		/// Sets the title font to the Font8 family at the Font16 size; DrawAstroGraph later
		/// replaces both.
		/// </summary>
		private void ApplyPreferencesToPrintGraph()
		{
			TitleText.FontFamily = sfdbsize.Font8Family;
			TitleText.FontSize = sfdbsize.Font16Size;
		}
		
		/// <summary>
		/// Loads astrograph data for gCategory and gHoroscopeId, maps the labels, then draws. For
		/// format 4 each raw label is parsed as an integer and used directly as an index into
		/// gMonthShortNm, with no minus one, and a non-numeric label throws FormatException; other
		/// formats copy the labels unchanged.
		/// </summary>
		internal void LoadLabelsAndRender()
		{
			LoadAstroGraphData();
			gLabelX2 = new string[gLabelX.Length];
			if (gHoroscopeId == 4)
			{
				for (int i = 0; i < gLabelX.Length; i++)
				{
					gLabelX2[i] = gMonthShortNm[Convert.ToInt32(gLabelX[i])];
				}
			}
			else
			{
				for (int i = 0; i < gLabelX.Length; i++)
				{
					gLabelX2[i] = gLabelX[i];
				}
			}
			DrawAstroGraph();
		}
		
		public int GetMonthlyDayCount()
		{
			return gMonthlyGraphNoOfDays;
		}
		
		/// <summary>
		/// Handed to AstroGraph on the next load; setting it does not redraw.
		/// </summary>
		public void SetMonthlyDayCount(int value)
		{
			gMonthlyGraphNoOfDays = value;
		}
		
		public int GetAddedDayCount()
		{
			return gAddMonthlyGraphNoOfDays;
		}
		
		public void SetAddedDayCount(int value)
		{
			gAddMonthlyGraphNoOfDays = value;
		}
		
		/// <summary>
		/// Sets category, current date-time and day counts on the shared AstroGraph before
		/// ShowAstrograph, which fills gGraph, gLabelX and rec_count by ref.
		/// </summary>
		private void LoadAstroGraphData()
		{
			objAstrograph.GraphCategory = gCategory;
			objAstrograph.SetAGraphCurrentDateTime();
			objAstrograph.SetMonthlyGraphNoOfDays = gMonthlyGraphNoOfDays;
			objAstrograph.SetAddNoOfDaysInMonth = gAddMonthlyGraphNoOfDays;
			objAstrograph.ShowAstrograph((byte)gHoroscopeId, ref gGraph, ref gLabelX, ref rec_count);
		}
		
		/// <summary>
		/// The title is the category option name and a minus sign, followed by a date part chosen
		/// by format. Example: with birth year Y, format 5 gives the option name, minus, Y, minus,
		/// Y+9, a ten-year span; format 4 gives only the year.
		/// </summary>
		private string BuildGraphTitle()
		{
			string strLabel = gAstrographOptNm[gCategory - 1] + " " + gMinus + " ";
			switch (gHoroscopeId)
			{
				case 1:
					// Format 1 orders month, day and year; formats 2 and 3 build the same
					// month-and-year text.
					strLabel = strLabel + gMonthShortNm[objAstrograph.cDOB.Month - 1] + " " + gMinus + " " + objAstrograph.cDOB.Day.ToString() + " " + gMinus + " " + objAstrograph.cDOB.Year.ToString();
					break;
				case 2:
					strLabel = strLabel + gMonthShortNm[objAstrograph.cDOB.Month - 1] + " " + gMinus + " " + objAstrograph.cDOB.Year;
					break;
				case 3:
					strLabel = strLabel + gMonthShortNm[objAstrograph.cDOB.Month - 1] + " " + gMinus + " " + objAstrograph.cDOB.Year;
					break;
				case 4:
					strLabel = strLabel + objAstrograph.cDOB.Year;
					break;
				case 5:
					strLabel = strLabel + objAstrograph.cDOB.Year + " " + gMinus + " " + Convert.ToString(objAstrograph.cDOB.Year + 9);
					break;
				default:
					strLabel = "";
					break;
			}
			return strLabel;
		}
		
		public DataTable GetPrimaryTable()
		{
			return mPrimaryTable;
		}
		
		public void SetPrimaryTable(DataTable value)
		{
			mPrimaryTable = value;
		}
		
		public DataTable GetSecondaryTable()
		{
			return mSecondaryTable;
		}
		
		public void SetSecondaryTable(DataTable value)
		{
			mSecondaryTable = value;
		}
		
		public MuhurtaProcess GetMuhurtaData()
		{
			return mMuhurta;
		}
		
		public void SetMuhurtaData(MuhurtaProcess value)
		{
			mMuhurta = value;
		}
		
		/// <summary>
		/// Plots column 4 of the primary table as scores and column 0 as day/month labels. The size
		/// arguments are stored in the fields, but DrawAstroGraph draws on its fixed 800 by 600
		/// canvas.
		/// </summary>
		public void RenderPrimaryTable(double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			// Only the first 15 rows are drawn: 20 rows give rec_count 15, although gGraph and
			// gLabelX2 hold all 20.
			if (mPrimaryTable.Rows.Count <= 15)
				rec_count = Convert.ToByte(mPrimaryTable.Rows.Count);
			else
				rec_count = 15;
			// Negative scores in column 4 are written back as 0 into the caller's table, so no bar
			// falls below the 0 axis minimum; the table stays changed after the call.
			for (int i = 0; i < mPrimaryTable.Rows.Count; i++)
			{
				if (Convert.ToInt32(mPrimaryTable.Rows[i][4]) < 0)
					mPrimaryTable.Rows[i][4] = 0;
			}
			int rowCount = mPrimaryTable.Rows.Count;
			gGraph = new int[rowCount];
			gLabelX2 = new string[rowCount];
			for (int i = 0; i < rowCount; i++)
			{
				gGraph[i] = Convert.ToInt32(mPrimaryTable.Rows[i][4].ToString());
				// Column 0 must be a day/month/year string split by '/': parts[2] is read as year,
				// parts[1] as month and parts[0] as day, and an impossible date throws from the
				// DateTime constructor. The label keeps the day and month as two digits each.
				string[] dateParts = mPrimaryTable.Rows[i][0].ToString().Split('/');
				DateTime rowDate = new DateTime(Convert.ToInt32(dateParts[2]), Convert.ToInt32(dateParts[1]), Convert.ToInt32(dateParts[0]));
				gLabelX2[i] = rowDate.ToString("dd/MM");
			}
			DrawAstroGraph();
		}
		
		/// <summary>
		/// Builds one bar per entry of SelectedIndices from the MuhurtaProcess marks, reading rows
		/// of mSecondaryTable by loop position i rather than by the selected index. Nothing is
		/// drawn when the table has no rows.
		/// </summary>
		public void RenderSecondaryTable(double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			if (mSecondaryTable.Rows.Count > 0)
			{
				gGraph = new int[SelectedIndices.Length];
				gLabelX2 = new string[SelectedIndices.Length];
				TmType rowTime = default(TmType);
				for (int i = 0; i < SelectedIndices.Length; i++)
				{
					int index = SelectedIndices[i];
					// Percentage with integer division: 7 points of 9 marks gives 700 / 9 = 77. A
					// zero maximum gives 0 instead of a DivideByZeroException.
					if (mMuhurta.AlfTotMaxMarks[index] != 0)
						gGraph[i] = mMuhurta.Alf[index].Points * 100 / mMuhurta.AlfTotMaxMarks[index];
					else
						gGraph[i] = 0;
					// rowTime is reused on each pass: StrToTmType parses column 1, and TimeToStr
					// formats it back into the label.
					rowTime.StrToTmType(mSecondaryTable.Rows[i][1].ToString());
					gLabelX2[i] = rowTime.TimeToStr();
				}
				// The same 15-slot cap as the primary table applies to the selected entries.
				if (gGraph.Length <= 15)
					rec_count = Convert.ToByte(gGraph.Length);
				else
					rec_count = 15;
				DrawAstroGraph();
			}
		}
		
		/// <summary>
		/// The print title is section 10 of AstrologyOptNm and a minus, followed by the full month
		/// name and the comma string, with the day and year passed through CopyStringWithFlags with
		/// flag 2 and the culture code. In format 5 only the second year goes through
		/// CopyStringWithFlags.
		/// </summary>
		private string BuildPrintTitle()
		{
			string strLabel = string.Empty;
			switch (gHoroscopeId)
			{
				case 1:
					strLabel = AppState.ExpandLocalizedSections(rm.GetString("AstrologyOptNm"), ref rm)[10] + " " + gMinus + " " + gMonthFullNm[objAstrograph.cDOB.Month - 1] + gComma + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Day.ToString(), 2, mCultureCode) + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 2:
					strLabel = AppState.ExpandLocalizedSections(rm.GetString("AstrologyOptNm"), ref rm)[10] + " " + gMinus + " " + gMonthFullNm[objAstrograph.cDOB.Month - 1] + gComma + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 3:
					strLabel = AppState.ExpandLocalizedSections(rm.GetString("AstrologyOptNm"), ref rm)[10] + " " + gMinus + " " + gMonthFullNm[objAstrograph.cDOB.Month - 1] + gComma + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 4:
					strLabel = AppState.ExpandLocalizedSections(rm.GetString("AstrologyOptNm"), ref rm)[10] + " " + gMinus + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 5:
					strLabel = AppState.ExpandLocalizedSections(rm.GetString("AstrologyOptNm"), ref rm)[10] + " " + gMinus + " " + objAstrograph.cDOB.Year + " " + gMinus + " " + AppState.CopyStringWithFlags(Convert.ToString(objAstrograph.cDOB.Year + 9), 2, mCultureCode);
					break;
				default:
					strLabel = "";
					break;
			}
			return strLabel;
		}
		
		/// <summary>
		/// Gives the same date part as BuildPrintTitle without the leading option name; the minus
		/// follows the month name with no space before it. DrawCategoryGraph passes gHoroscopeId as
		/// the format.
		/// </summary>
		private string BuildPrintSubtitle(int format)
		{
			string strLabel = string.Empty;
			switch (format)
			{
				case 1:
					strLabel = gMonthFullNm[objAstrograph.cDOB.Month - 1] + gMinus + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Day.ToString(), 2, mCultureCode) + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 2:
					strLabel = gMonthFullNm[objAstrograph.cDOB.Month - 1] + gMinus + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 3:
					strLabel = gMonthFullNm[objAstrograph.cDOB.Month - 1] + gMinus + " " + AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 4:
					strLabel = AppState.CopyStringWithFlags(objAstrograph.cDOB.Year.ToString(), 2, mCultureCode);
					break;
				case 5:
					strLabel = objAstrograph.cDOB.Year + " " + gMinus + " " + AppState.CopyStringWithFlags(Convert.ToString(objAstrograph.cDOB.Year + 9), 2, mCultureCode);
					break;
				default:
					strLabel = "";
					break;
			}
			return strLabel;
		}
		
		public string GetHighlightValue()
		{
			return mHighlightValue;
		}
		
		public void SetHighlightValue(string value)
		{
			mHighlightValue = value;
		}
		
		public string GetLabelTextA()
		{
			return mLabelTextA;
		}
		
		public void SetLabelTextA(string value)
		{
			mLabelTextA = value;
		}
		
		public string GetLabelTextB()
		{
			return mLabelTextB;
		}
		
		public void SetLabelTextB(string value)
		{
			mLabelTextB = value;
		}
		
		/// <summary>
		/// Draws categories 1 and 2 as two bar series on a print-sized canvas. The margins scale
		/// with mXScale and mYScale: width 600, height 400, mXScale 1.5 and mYScale 2 give a panel
		/// 600 - 22.5 = 577.5 wide and a plot 400 - 90 = 310 high.
		/// </summary>
		private void DrawComparisonGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15 * mXScale;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15 * mXScale;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45 * mYScale;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			// The print title goes to lChart through SetTitle rather than into TitleText.
			lChart.SetTitle(BuildPrintTitle());
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(100);
			lChart.SetXStep(1);
			lChart.SetYStep(10);
			// Caption text is chosen only for formats 3 and 4; other formats keep whatever
			// CaptionText already shows.
			if (gHoroscopeId == 3)
				CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[0];
			else if (gHoroscopeId == 4)
				CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("Month1"), ref rm)[0];
			SubtitleText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[1];
			CaptionText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			SubtitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			// Legend A pairs MainBrush, the category 1 colour, with mHighlightValue; legend B
			// pairs ShadeBrush, the category 2 colour, with mLabelTextA.
			LegendTextB.Visibility = Visibility.Visible;
			LegendTextA.Visibility = Visibility.Visible;
			HighlightTextB.Visibility = Visibility.Visible;
			HighlightTextA.Visibility = Visibility.Visible;
			HighlightTextB.FontFamily = sfdbsize.Font8Family;
			HighlightTextA.FontFamily = sfdbsize.Font8Family;
			HighlightTextB.FontSize = mFontSize;
			HighlightTextA.FontSize = mFontSize;
			HighlightTextB.FontWeight = FontWeights.Bold;
			HighlightTextA.FontWeight = FontWeights.Bold;
			HighlightTextB.Text = mLabelTextA;
			HighlightTextA.Text = mHighlightValue;
			LegendTextB.Background = ShadeBrush;
			LegendTextA.Background = MainBrush;
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			ChartViewbox.Visibility = Visibility.Visible;
			FooterViewbox.Visibility = Visibility.Visible;
			InfoGrid.Visibility = Visibility.Visible;
			ChartLayoutGrid.RowDefinitions[0].Height = new GridLength(25);
			SubtitleText.Visibility = Visibility.Visible;
			CaptionText.Visibility = Visibility.Visible;
			// Format 3 uses the scaled rotated axes, which also take mXScale; the other formats
			// use the rotated category axes.
			if (gHoroscopeId == 3)
				lChart.RenderScaledRotatedAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize, mXScale);
			else
				lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			// Both loops read rec_count entries, so mScoresCat1 and mScoresCat2 must each hold at
			// least that many.
			for (int i = 0; i < rec_count; i++)
			{
				objSerie.GetPolyline().Points.Add(new Point(i + 1, mScoresCat1[i]));
			}
			lBarRenderer.GetSeries().Add(objSerie);
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(ShadeBrush);
			objSerie.SetFillBrush(ShadeBrush);
			objSerie.SetOpacity(0.85);
			for (int i = 0; i < rec_count; i++)
			{
				// The second series is shifted 0.2 along x from the first at each slot, so slot 3
				// has points at x 3 and 3.2.
				objSerie.GetPolyline().Points.Add(new Point(i + 1 + 0.2, mScoresCat2[i]));
			}
			lBarRenderer.GetSeries().Add(objSerie);
			lBarRenderer.RenderBars(lChart);
		}
		
		/// <summary>
		/// Loads categories 1, 2 and 3 in turn, resetting the AstroGraph date and day counts before
		/// each call. rec_count is passed by ref to every call, so the value left afterwards comes
		/// from category 3.
		/// </summary>
		private void LoadCategoryGraphs()
		{
			objAstrograph.GraphCategory = 1;
			objAstrograph.SetAGraphCurrentDateTime();
			objAstrograph.SetMonthlyGraphNoOfDays = gMonthlyGraphNoOfDays;
			objAstrograph.SetAddNoOfDaysInMonth = gAddMonthlyGraphNoOfDays;
			objAstrograph.ShowAstrograph((byte)gHoroscopeId, ref mScoresCat1, ref mLabelsCat1, ref rec_count);
			
			objAstrograph.GraphCategory = 2;
			objAstrograph.SetAGraphCurrentDateTime();
			objAstrograph.SetMonthlyGraphNoOfDays = gMonthlyGraphNoOfDays;
			objAstrograph.SetAddNoOfDaysInMonth = gAddMonthlyGraphNoOfDays;
			objAstrograph.ShowAstrograph((byte)gHoroscopeId, ref mScoresCat2, ref mLabelsCat2, ref rec_count);
			
			objAstrograph.GraphCategory = 3;
			objAstrograph.SetAGraphCurrentDateTime();
			objAstrograph.SetMonthlyGraphNoOfDays = gMonthlyGraphNoOfDays;
			objAstrograph.SetAddNoOfDaysInMonth = gAddMonthlyGraphNoOfDays;
			objAstrograph.ShowAstrograph((byte)gHoroscopeId, ref mScoresCat3, ref mLabelsCat3, ref rec_count);
		}
		
		/// <summary>
		/// Loads all categories and maps the category 1 labels the way LoadLabelsAndRender does,
		/// using an integer index into gMonthShortNm for format 4, then draws the comparison.
		/// </summary>
		internal void RenderPrimaryGraph(double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			LoadCategoryGraphs();
			gLabelX2 = new string[mLabelsCat1.Length];
			if (gHoroscopeId == 4)
			{
				for (int i = 0; i < mLabelsCat1.Length; i++)
				{
					gLabelX2[i] = gMonthShortNm[Convert.ToInt32(mLabelsCat1[i])];
				}
			}
			else
			{
				for (int i = 0; i < mLabelsCat1.Length; i++)
				{
					gLabelX2[i] = mLabelsCat1[i];
				}
			}
			DrawComparisonGraph();
		}
		
		/// <summary>
		/// Works like RenderPrimaryGraph for a single category; LoadCategoryGraph stores the result
		/// in the category 1 fields whichever category is asked for.
		/// </summary>
		internal void RenderCategoryGraph(int category, double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			LoadCategoryGraph(category);
			gLabelX2 = new string[mLabelsCat1.Length];
			if (gHoroscopeId == 4)
			{
				for (int i = 0; i < mLabelsCat1.Length; i++)
				{
					gLabelX2[i] = gMonthShortNm[Convert.ToInt32(mLabelsCat1[i])];
				}
			}
			else
			{
				for (int i = 0; i < mLabelsCat1.Length; i++)
				{
					gLabelX2[i] = mLabelsCat1[i];
				}
			}
			DrawCategoryGraph();
		}
		
		private void LoadCategoryGraph(int category)
		{
			objAstrograph.GraphCategory = category;
			objAstrograph.SetAGraphCurrentDateTime();
			objAstrograph.SetMonthlyGraphNoOfDays = gMonthlyGraphNoOfDays;
			objAstrograph.SetAddNoOfDaysInMonth = gAddMonthlyGraphNoOfDays;
			objAstrograph.ShowAstrograph((byte)gHoroscopeId, ref mScoresCat1, ref mLabelsCat1, ref rec_count);
		}
		
		/// <summary>
		/// Uses the same layout and margins as DrawComparisonGraph, but with one ShadeBrush series,
		/// no legend setup, and BuildPrintSubtitle as the chart title.
		/// </summary>
		private void DrawCategoryGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15 * mXScale;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15 * mXScale;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45 * mYScale;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle(BuildPrintSubtitle(gHoroscopeId));
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(100);
			lChart.SetXStep(1);
			lChart.SetYStep(10);
			if (gHoroscopeId == 3)
				CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[0];
			else if (gHoroscopeId == 4)
				CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("Month1"), ref rm)[0];
			SubtitleText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[1];
			CaptionText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			SubtitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			ChartViewbox.Visibility = Visibility.Visible;
			FooterViewbox.Visibility = Visibility.Visible;
			InfoGrid.Visibility = Visibility.Visible;
			ChartLayoutGrid.RowDefinitions[0].Height = new GridLength(25);
			SubtitleText.Visibility = Visibility.Visible;
			CaptionText.Visibility = Visibility.Visible;
			if (gHoroscopeId == 3)
				lChart.RenderScaledRotatedAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize, mXScale);
			else
				lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(ShadeBrush);
			objSerie.SetFillBrush(ShadeBrush);
			objSerie.SetOpacity(0.85);
			for (int i = 0; i < rec_count; i++)
			{
				objSerie.GetPolyline().Points.Add(new Point(i + 1, mScoresCat1[i]));
			}
			lBarRenderer.GetSeries().Add(objSerie);
			lBarRenderer.RenderBars(lChart);
		}
		
		/// <summary>
		/// Creates a Numerology object whose GraphNumerologyLife fills lifeValues by ref; labels
		/// run 1, 2, 3 and so on, one per value. rec_count is one less than the value count, so
		/// with 10 values the X axis ends at 9 and the plotting loops read indices 0 to 8.
		/// </summary>
		public void RenderNumerologyLife(double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			Numerology objNumerology = new Numerology();
			int[] lifeValues = null;
			int number = 1;
			objNumerology.GraphNumerologyLife(ref lifeValues);
			rec_count = (byte)(lifeValues.Length - 1);
			int valueCount = lifeValues.Length;
			gGraph = new int[valueCount];
			gLabelX2 = new string[valueCount];
			for (int i = 0; i < valueCount; i++)
			{
				gGraph[i] = lifeValues[i];
				gLabelX2[i] = number.ToString();
				number++;
			}
			DrawNumerologyGraph();
		}
		
		/// <summary>
		/// The margins here also subtract the font size: width 600, mXScale 1 and font 12 give 600
		/// - (20 + 12) = 568, and height 400 with mYScale 1 gives a plot 400 - (40 + 12) = 348
		/// high.
		/// </summary>
		private void DrawNumerologyGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - (20 * mXScale + mFontSize);
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - (20 * mXScale + mFontSize);
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - (40 * mYScale + mFontSize);
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(100);
			// The axes step by 5, so the age labels come every five years. The step goes back to 1
			// before the bars are drawn, so each bar is one slot wide at its own age.
			lChart.SetXStep(5);
			lChart.SetYStep(10);
			CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("LongevityStrNm"), ref rm)[1];
			SubtitleText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[1];
			CaptionText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			SubtitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			// InfoGrid is collapsed here, while the comparison and category graphs make it
			// visible.
			InfoGrid.Visibility = Visibility.Collapsed;
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			ChartViewbox.Visibility = Visibility.Visible;
			FooterViewbox.Visibility = Visibility.Visible;
			SubtitleText.Visibility = Visibility.Visible;
			CaptionText.Visibility = Visibility.Visible;
			lChart.RenderScaledRotatedAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize, mXScale);
			lChart.SetXStep(1);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			if (mChartMode == 1)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, gGraph[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, gGraph[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		
		#region Ashtakoot Function
		
		public void RenderAshtakootMatching()
		{
			gLabelX2 = AppState.ExpandLocalizedSections(rm.GetString("lAshtakootMatching"), ref rm);
			mAshtakootScores = new double[mMatchingInputs.Length];
			for (int i = 0; i < mMatchingInputs.Length; i++)
			{
				mAshtakootScores[i] = Convert.ToDouble(mMatchingInputs[i]);
			}
			rec_count = 8;
			DrawAshtakootGraph();
		}
		
		/// <summary>
		/// Draws on a fixed 800 by 600 canvas with a 0 to 8 Y axis in unit steps.
		/// </summary>
		private void DrawAshtakootGraph()
		{
			PlotCanvas.Width = 800;
			PlotCanvas.Height = 600;
			OverlayCanvas.Children.Clear();
			PlotCanvas.Children.RemoveRange(1, PlotCanvas.Children.Count - 1);
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(8);
			lChart.SetXStep(1);
			lChart.SetYStep(1);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			// The title is built from two Runs appended to TitleText's inlines: section 5 of
			// tMatching in the Font8 family, then mTotalMatchScore followed by the literal " / 36"
			// in the Font25 family.
			Run objRSet2 = new Run();
			objRSet2.FontFamily = sfdbsize.Font8Family;
			objRSet2.FontSize = sfdbsize.Font9Size;
			objRSet2.Text = AppState.ExpandLocalizedSections(rm.GetString("tMatching"), ref rm)[5];
			TitleText.Inlines.Add(objRSet2);
			objRSet2 = new Run();
			objRSet2.FontFamily = sfdbsize.Font25Family;
			objRSet2.FontSize = sfdbsize.Font9Size;
			objRSet2.Text = " " + mTotalMatchScore.ToString() + " / 36";
			TitleText.Inlines.Add(objRSet2);
			// Axis labels use the Font8 family at the Font16 size.
			lChart.RenderCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, sfdbsize.Font8Family, (int)sfdbsize.Font16Size, sfdbsize.Font25Family);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			if (mChartMode == 1)
			{
				// Brush and opacity are set on every pass, so MainBrush at 0.25 opacity applies to
				// the whole series.
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(MainBrush);
					objSerie.SetFillBrush(MainBrush);
					objSerie.SetOpacity(0.25);
					objSerie.GetPolyline().Points.Add(new Point(i + 1, mAshtakootScores[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
				// A second series plots (i+1, i+1), rising from 1 at the first slot to 8 at the
				// last, in AccentBrush at 0.2 opacity; it is added to the same list and RenderBars
				// runs again.
				objSerie = new SeriesStyle();
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.SetOpacity(0.2);
					objSerie.GetPolyline().Points.Add(new Point(i + 1, i + 1));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, mAshtakootScores[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		#endregion Ashtakoot Function
		
		public string[] GetMatchingInputs()
		{
			return mMatchingInputs;
		}
		
		public void SetMatchingInputs(string[] value)
		{
			mMatchingInputs = value;
		}
		
		public double GetTotalMatchScore()
		{
			return mTotalMatchScore;
		}
		
		/// <summary>
		/// Shown in the matching graph's title; set it before RenderAshtakootMatching.
		/// </summary>
		public void SetTotalMatchScore(double value)
		{
			mTotalMatchScore = value;
		}
		
		public double GetStartOffset()
		{
			return mStartOffset;
		}
		
		/// <summary>
		/// Y-axis minimum for the planet, rasi and monthly graphs.
		/// </summary>
		public void SetStartOffset(double value)
		{
			mStartOffset = value;
		}
		
		public double GetMaxValue()
		{
			return mMaxValue;
		}
		
		public void SetMaxValue(double value)
		{
			mMaxValue = value;
		}
		
		public double GetStepValue()
		{
			return mStepValue;
		}
		
		public void SetStepValue(double value)
		{
			mStepValue = value;
		}
		
		public double[] GetBaseData()
		{
			return mBaseData;
		}
		
		public void SetBaseData(double[] value)
		{
			mBaseData = value;
		}
		
		public double[][] GetMatrixData()
		{
			return mMatrixData;
		}
		
		public void SetMatrixData(double[][] value)
		{
			mMatrixData = value;
		}
		
		public int[] GetPlanetScores()
		{
			return mPlanetScores;
		}
		
		public void SetPlanetScores(int[] value)
		{
			mPlanetScores = value;
		}
		
		public int[] GetPlanetMaxima()
		{
			return mPlanetMaxima;
		}
		
		public void SetPlanetMaxima(int[] value)
		{
			mPlanetMaxima = value;
		}
		
		public int[] GetPlanetMinima()
		{
			return mPlanetMinima;
		}
		
		public void SetPlanetMinima(int[] value)
		{
			mPlanetMinima = value;
		}
		
		public double[] GetMonthlyValues()
		{
			return mMonthlyValues;
		}
		
		public void SetMonthlyValues(double[] value)
		{
			mMonthlyValues = value;
		}
		
		public int[] GetRasiScores()
		{
			return mRasiScores;
		}
		
		public void SetRasiScores(int[] value)
		{
			mRasiScores = value;
		}
		
		public short[] GetRasiStrengths()
		{
			return mRasiStrengths;
		}
		
		public void SetRasiStrengths(short[] value)
		{
			mRasiStrengths = value;
		}
		
		public string GetRemarks()
		{
			return mRemarks;
		}
		
		public void SetRemarks(string value)
		{
			mRemarks = value;
		}
		
		#region Initializations For Planet Related
		
		/// <summary>
		/// Labels are sections 1 to 7 of AstroPlanetNm3, skipping section 0, and values are copied
		/// from mBaseData with rec_count set to 7, so mBaseData needs at least seven entries. The
		/// caption "Koot" and subtitle "Marks" are literal strings, not localized ones.
		/// </summary>
		public void RenderPlanetChart(double backWidth, double backHeight, int backfs, int lblfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mLabelFontSize = lblfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			string[] planetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm3"), ref rm);
			gLabelX2 = new string[7];
			for (int i = 1; i <= 7; i++)
			{
				gLabelX2[i - 1] = planetNames[i];
			}
			mPlotValues = new double[mBaseData.Length];
			for (int i = 0; i < mBaseData.Length; i++)
			{
				mPlotValues[i] = mBaseData[i];
			}
			rec_count = (byte)gLabelX2.Length;
			DrawValueGraph();
		}
		
		/// <summary>
		/// mPlotValues becomes a new zeroed array the size of mMatrixData, and mMatrixPlot is set
		/// to the same array object as mMatrixData rather than a copy; DrawPlanetSeriesGraph reads
		/// rows 0 and 1 of it.
		/// </summary>
		public void RenderPlanetSeries(double backWidth, double backHeight, int backfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			string[] planetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm3"), ref rm);
			gLabelX2 = new string[7];
			for (int i = 1; i <= 7; i++)
			{
				gLabelX2[i - 1] = planetNames[i];
			}
			mPlotValues = new double[mMatrixData.Length];
			mMatrixPlot = mMatrixData;
			rec_count = (byte)gLabelX2.Length;
			DrawPlanetSeriesGraph();
		}
		
		/// <summary>
		/// Copies mPlanetScores[1..7] into mPlotValues[0..6], skipping entry 0, so mPlanetScores
		/// needs at least 8 entries.
		/// </summary>
		public void RenderPlanetScores(double backWidth, double backHeight, int backfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			string[] planetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm3"), ref rm);
			gLabelX2 = new string[7];
			for (int i = 1; i <= 7; i++)
			{
				gLabelX2[i - 1] = planetNames[i];
			}
			mPlotValues = new double[mPlanetScores.Length];
			for (int i = 1; i < 8; i++)
			{
				mPlotValues[i - 1] = mPlanetScores[i];
			}
			rec_count = (byte)gLabelX2.Length;
			DrawPlanetScoreGraph();
		}
		
		/// <summary>
		/// Labels are the numbers 1 to 12 and rec_count is 12, so mMonthlyValues needs at least
		/// twelve entries for the plotting loops.
		/// </summary>
		public void RenderMonthlyChart(double backWidth, double backHeight, int backfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm3"), ref rm);
			gLabelX2 = new string[12];
			for (int i = 1; i <= 12; i++)
			{
				gLabelX2[i - 1] = i.ToString();
			}
			mPlotValues = new double[mMonthlyValues.Length];
			for (int i = 0; i < mMonthlyValues.Length; i++)
			{
				mPlotValues[i] = mMonthlyValues[i];
			}
			rec_count = (byte)gLabelX2.Length;
			DrawMonthlyGraph();
		}
		
		/// <summary>
		/// Names are copied at the same index, while scores shift by one: mRasiScores[1] goes to
		/// slot 0 and mRasiScores[12] to slot 11, so mRasiScores needs 13 entries.
		/// </summary>
		public void RenderRasiScores(double backWidth, double backHeight, int backfs, int lblfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mLabelFontSize = lblfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			string[] rasiNames = AppState.ExpandLocalizedSections(rm.GetString("AstroRasiNm2"), ref rm);
			gLabelX2 = new string[12];
			for (int i = 0; i < rasiNames.Length; i++)
			{
				gLabelX2[i] = rasiNames[i];
			}
			mPlotValues = new double[12];
			for (int i = 1; i <= 12; i++)
			{
				mPlotValues[i - 1] = mRasiScores[i];
			}
			rec_count = (byte)gLabelX2.Length;
			DrawValueGraph();
		}
		
		/// <summary>
		/// Uses the same layout as RenderRasiScores, reading the short values of mRasiStrengths
		/// widened to double.
		/// </summary>
		public void RenderRasiStrengths(double backWidth, double backHeight, int backfs, int lblfs)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mLabelFontSize = lblfs;
			TitleText.Text = "";
			CaptionText.Text = "Koot";
			SubtitleText.Text = "Marks";
			string[] rasiNames = AppState.ExpandLocalizedSections(rm.GetString("AstroRasiNm2"), ref rm);
			gLabelX2 = new string[12];
			for (int i = 0; i < rasiNames.Length; i++)
			{
				gLabelX2[i] = rasiNames[i];
			}
			mPlotValues = new double[12];
			for (int i = 1; i <= 12; i++)
			{
				mPlotValues[i - 1] = mRasiStrengths[i];
			}
			rec_count = (byte)gLabelX2.Length;
			DrawValueGraph();
		}
		
		/// <summary>
		/// Uses fixed margins of 15 and 45, not scaled by mXScale or mYScale. Y runs from
		/// mStartOffset to mMaxValue in steps of mStepValue, which with the defaults is 0 to 100 in
		/// steps of 10.
		/// </summary>
		private void DrawPlanetScoreGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(mStartOffset);
			lChart.SetYMax(mMaxValue);
			lChart.SetXStep(1);
			lChart.SetYStep(mStepValue);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			InfoGrid.Visibility = Visibility.Visible;
			LegendTextB.Visibility = Visibility.Visible;
			LegendTextA.Visibility = Visibility.Visible;
			LegendTextC.Visibility = Visibility.Visible;
			HighlightTextB.Visibility = Visibility.Visible;
			HighlightTextA.Visibility = Visibility.Visible;
			HighlightTextC.Visibility = Visibility.Visible;
			HighlightTextB.FontFamily = sfdbsize.Font8Family;
			HighlightTextA.FontFamily = sfdbsize.Font8Family;
			HighlightTextC.FontFamily = sfdbsize.Font8Family;
			HighlightTextB.FontSize = mFontSize;
			HighlightTextA.FontSize = mFontSize;
			HighlightTextC.FontSize = mFontSize;
			HighlightTextB.Text = mLabelTextA;
			HighlightTextA.Text = mHighlightValue;
			HighlightTextC.Text = mLabelTextB;
			// Legend colours match the series: B is MainBrush (maxima) beside mLabelTextA, A is
			// ShadeBrush (scores) beside mHighlightValue, and C is AccentBrush (minima) beside
			// mLabelTextB.
			LegendTextB.Background = MainBrush;
			LegendTextA.Background = ShadeBrush;
			LegendTextC.Background = AccentBrush;
			lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(ShadeBrush);
			objSerie.SetFillBrush(ShadeBrush);
			objSerie.SetOpacity(0.8);
			SeriesStyle maximaSerie = new SeriesStyle();
			maximaSerie.SetStrokeBrush(MainBrush);
			maximaSerie.SetFillBrush(MainBrush);
			maximaSerie.SetOpacity(0.8);
			SeriesStyle minimaSerie = new SeriesStyle();
			minimaSerie.SetStrokeBrush(AccentBrush);
			minimaSerie.SetFillBrush(AccentBrush);
			minimaSerie.SetOpacity(0.8);
			// In bar mode three series share each slot: scores in ShadeBrush, maxima in MainBrush
			// and minima in AccentBrush, all read from index 1 of their arrays.
			if (mChartMode == 1)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, mPlanetScores[i + 1]));
				}
				for (int i = 0; i < rec_count; i++)
				{
					maximaSerie.GetPolyline().Points.Add(new Point(i + 1, mPlanetMaxima[i + 1]));
				}
				for (int i = 0; i < rec_count; i++)
				{
					minimaSerie.GetPolyline().Points.Add(new Point(i + 1, mPlanetMinima[i + 1]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.GetSeries().Add(maximaSerie);
				lBarRenderer.GetSeries().Add(minimaSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				// Step mode plots mPlotValues, filled by RenderPlanetScores, rather than the three
				// score arrays.
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(ShadeBrush);
					objSerie.SetFillBrush(ShadeBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		
		/// <summary>
		/// Draws two bar series from rows 0 and 1 of mMatrixPlot, in MainBrush and ShadeBrush; each
		/// row needs rec_count entries. Legend B is ShadeBrush beside mLabelTextA, and legend A is
		/// MainBrush beside mHighlightValue.
		/// </summary>
		private void DrawPlanetSeriesGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(mStartOffset);
			lChart.SetYMax(mMaxValue);
			lChart.SetXStep(1);
			lChart.SetYStep(mStepValue);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			InfoGrid.Visibility = Visibility.Visible;
			LegendTextB.Visibility = Visibility.Visible;
			LegendTextA.Visibility = Visibility.Visible;
			HighlightTextB.Visibility = Visibility.Visible;
			HighlightTextA.Visibility = Visibility.Visible;
			HighlightTextB.FontFamily = sfdbsize.Font8Family;
			HighlightTextA.FontFamily = sfdbsize.Font8Family;
			HighlightTextB.FontSize = mFontSize;
			HighlightTextA.FontSize = mFontSize;
			HighlightTextB.Text = mLabelTextA;
			HighlightTextA.Text = mHighlightValue;
			HighlightTextB.FontWeight = FontWeights.Bold;
			HighlightTextA.FontWeight = FontWeights.Bold;
			LegendTextB.Background = ShadeBrush;
			LegendTextA.Background = MainBrush;
			lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.8);
			SeriesStyle secondSerie = new SeriesStyle();
			secondSerie.SetStrokeBrush(ShadeBrush);
			secondSerie.SetFillBrush(ShadeBrush);
			secondSerie.SetOpacity(0.8);
			if (mChartMode == 1)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, mMatrixPlot[0][i]));
				}
				for (int i = 0; i < rec_count; i++)
				{
					secondSerie.GetPolyline().Points.Add(new Point(i + 1, mMatrixPlot[1][i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.GetSeries().Add(secondSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				// Step mode plots mPlotValues in AccentBrush instead of the matrix rows.
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		
		/// <summary>
		/// Single-series graph used by the planet chart and both rasi renders. Its plot loses only
		/// 25 units of height, against 45 in the planet graphs, so a height of 400 leaves 375.
		/// </summary>
		private void DrawValueGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 25;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(mStartOffset);
			lChart.SetYMax(mMaxValue);
			lChart.SetXStep(1);
			lChart.SetYStep(mStepValue);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.8);
			if (mChartMode == 1)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		
		/// <summary>
		/// Uses the same layout as DrawValueGraph; the axes get mLabelFontSize for both sizes and
		/// the Font25 family for both families.
		/// </summary>
		private void DrawMonthlyGraph()
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 25;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(mStartOffset);
			lChart.SetYMax(mMaxValue);
			lChart.SetXStep(1);
			lChart.SetYStep(mStepValue);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.RenderRotatedCategoryAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mLabelFontSize, sfdbsize.Font25Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.8);
			if (mChartMode == 1)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.GetPolyline().Points.Add(new Point(i + 1, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderBars(lChart);
			}
			else if (mChartMode == 2)
			{
				for (int i = 0; i < rec_count; i++)
				{
					objSerie.SetStrokeBrush(AccentBrush);
					objSerie.SetFillBrush(AccentBrush);
					objSerie.GetPolyline().Points.Add(new Point(i + 0.5, mPlotValues[i]));
				}
				lBarRenderer.GetSeries().Add(objSerie);
				lBarRenderer.RenderSteps(lChart);
			}
		}
		#endregion
		
		#region Gem Selection
		
		/// <summary>
		/// Loads the gem strengths, sorts them into gGraph, and draws them as horizontal bars
		/// titled with section 2 of PrnRatnaVicharStr.
		/// </summary>
		internal void RenderRatnaVichar(int index, double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			LoadRatnaVicharData(index);
			DrawRatnaVicharGraph(AppState.ExpandLocalizedSections(rm.GetString("PrnRatnaVicharStr"), ref rm)[2], false);
		}
		
		/// <summary>
		/// Draws column index of the gem matrix across the nine planets. Bar labels are sections 1
		/// to 9 of AstroPlanetNm2, and the title pairs the full planet name for mGemPlanets[index]
		/// with mGemNames[index + 1].
		/// </summary>
		internal void RenderGemSelection(int index, double backWidth, double backHeight, int backfs, double lblxposition, double lblyposition)
		{
			prmPrintWidth = backWidth;
			prmPrintHeight = backHeight;
			mFontSize = backfs;
			mXScale = lblxposition;
			mYScale = lblyposition;
			LoadGemSelectionData(index);
			rec_count = 9;
			// gLabelX2 is sized by mGemPlanets.Length but filled for nine slots, so that array
			// needs at least nine entries.
			gLabelX2 = new string[mGemPlanets.Length];
			mPlanetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm2"), ref rm);
			string[] fullPlanetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm"), ref rm);
			for (int i = 0; i < 9; i++)
			{
				gLabelX2[i] = mPlanetNames[i + 1];
			}
			DrawGemGraph(fullPlanetNames[mGemPlanets[index]], mGemNames[index + 1], false);
		}
		
		/// <summary>
		/// Orders the nine strengths from lowest to highest with a repeated minimum search, writing
		/// each value to gGraph and its planet's AstroPlanetNm3 name to gLabelX2 at the same
		/// position.
		/// </summary>
		private void LoadRatnaVicharData(int index)
		{
			mRemedies = new Remedies();
			mRemedies.PlanetStrengthForGemSelection(ref mGemStrengths, ref mGemPlanets, ref mGemMatrix, ref mGemNames);
			int lowest = 0;
			gGraph = new int[9];
			// strengths maps slots 0 to 8 to a strength; placed maps each output position to the
			// one-based planet number already used, which is checked with ContainsValue.
			Hashtable strengths = new Hashtable();
			Hashtable placed = new Hashtable();
			for (int i = 0; i < 9; i++)
			{
				strengths.Add(i, mGemStrengths[i]);
			}
			rec_count = 9;
			gLabelX2 = new string[mGemPlanets.Length];
			mPlanetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm3"), ref rm);
			int position = 0;
			int planet = 0;
			// Each search starts from a bound of 150, so a strength above 150 is never picked; the
			// loop ends once no unplaced strength is at or below that bound.
			lowest = 150;
			bool found = false;
			while (true)
			{
				found = false;
				for (int i = 0; i < strengths.Count; i++)
				{
					// The >= lets a later equal strength replace an earlier one, so ties go to the
					// higher planet number. Example: if the first four strengths are 50, 30, 70
					// and 30 and the rest are higher, planet 4 comes first with 30, then planet 2
					// with 30, then planet 1 with 50.
					if (lowest >= Convert.ToInt32(strengths[i]) && !placed.ContainsValue(i + 1))
					{
						lowest = Convert.ToInt32(strengths[i]);
						planet = i + 1;
						found = true;
					}
				}
				if (!found)
					break;
				gGraph[position] = lowest;
				// Marks the planet as used; position counts up from 0 and indexes gGraph, which
				// has nine slots.
				placed.Add(position, planet);
				gLabelX2[position] = mPlanetNames[planet];
				position++;
				lowest = 150;
			}
		}
		
		/// <summary>
		/// Reads column index of mGemMatrix for planets 0 to 8 into gGraph.
		/// </summary>
		private void LoadGemSelectionData(int index)
		{
			mRemedies = new Remedies();
			mRemedies.PlanetStrengthForGemSelection(ref mGemStrengths, ref mGemPlanets, ref mGemMatrix, ref mGemNames);
			gGraph = new int[9];
			for (byte planet = 0; planet < 9; planet++)
			{
				gGraph[planet] = mGemMatrix[planet][index];
			}
		}
		
		/// <summary>
		/// Draws vertical bars for the nine gGraph values. The title is two Runs appended to
		/// TitleText's inlines: the planet name in the Font8 family at mFontSize, then " - " and
		/// the gem name in the Font25 family.
		/// </summary>
		private void DrawGemGraph(string planetName, string gemName, bool showCaptions)
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15 * mXScale;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15 * mXScale;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45 * mYScale;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Vertical);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle("");
			lChart.SetXMin(0);
			lChart.SetXMax(rec_count);
			lChart.SetYMin(0);
			lChart.SetYMax(100);
			lChart.SetXStep(1);
			lChart.SetYStep(10);
			CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("KPOptNm1"), ref rm)[0];
			SubtitleText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[1];
			CaptionText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			SubtitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			LegendViewbox.Stretch = Stretch.None;
			// With showCaptions false these elements keep their current visibility, and both
			// callers in this class pass false.
			if (showCaptions)
			{
				ChartViewbox.Visibility = Visibility.Visible;
				FooterViewbox.Visibility = Visibility.Visible;
				SubtitleText.Visibility = Visibility.Visible;
				CaptionText.Visibility = Visibility.Visible;
			}
			Run objRSet = new Run();
			objRSet.Text = planetName;
			objRSet.FontSize = mFontSize;
			objRSet.FontFamily = sfdbsize.Font8Family;
			TitleText.Inlines.Add(objRSet);
			// For culture codes other than 0 and 11 the gem name is drawn 4 units smaller, so
			// mFontSize 14 gives 10. mLabelFontSize is a field, so this value also reaches the
			// axes below and any later chart.
			if (mCultureCode != 0 && mCultureCode != 11)
				mLabelFontSize = mFontSize - 4;
			else
				mLabelFontSize = mFontSize;
			objRSet = new Run();
			objRSet.Text = " - " + gemName;
			objRSet.FontSize = mLabelFontSize;
			objRSet.FontFamily = sfdbsize.Font25Family;
			TitleText.Inlines.Add(objRSet);
			// Unlike the other Draw methods, this axis call is not given TitleText.
			lChart.RenderHorizontalBarAxes(CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			for (int i = 0; i < rec_count; i++)
			{
				objSerie.GetPolyline().Points.Add(new Point(i + 1, gGraph[i]));
			}
			lBarRenderer.GetSeries().Add(objSerie);
			lBarRenderer.RenderBars(lChart);
		}
		
		/// <summary>
		/// Draws horizontal bars: the renderer's mode and the axes are swapped, with values 0 to
		/// 100 on X in steps of 10 and one slot per planet on Y, so each point is (value, slot).
		/// </summary>
		private void DrawRatnaVicharGraph(string header, bool showCaptions)
		{
			ChartGrid.Width = prmPrintWidth;
			ChartGrid.Height = prmPrintHeight;
			ChartPanel.Width = prmPrintWidth - 15 * mXScale;
			ChartPanel.Height = prmPrintHeight;
			ChartLayoutGrid.Width = prmPrintWidth - 15 * mXScale;
			ChartLayoutGrid.Height = prmPrintHeight;
			PlotCanvas.Width = ChartPanel.Width;
			PlotCanvas.Height = ChartPanel.Height - 45 * mYScale;
			OverlayCanvas.Children.Clear();
			OverlayCanvas.Width = PlotCanvas.Width;
			OverlayCanvas.Height = PlotCanvas.Height;
			lChart = new ChartRenderer();
			lBarRenderer = new BarChartRenderer();
			objSerie = new SeriesStyle();
			lBarRenderer.SetRenderMode(BarChartRenderer.RenderMode.Horizontal);
			lChart.SetOverlayCanvas(OverlayCanvas);
			lChart.SetPlotCanvas(PlotCanvas);
			lChart.SetTitle(header);
			lChart.SetXMin(0);
			lChart.SetXMax(100);
			lChart.SetYMin(0);
			lChart.SetYMax(rec_count);
			lChart.SetXStep(10);
			lChart.SetYStep(1);
			// The caption and subtitle sources are swapped relative to DrawGemGraph.
			SubtitleText.Text = AppState.ExpandLocalizedSections(rm.GetString("KPOptNm1"), ref rm)[0];
			CaptionText.Text = AppState.ExpandLocalizedSections(rm.GetString("PrnAstroGraph"), ref rm)[1];
			CaptionText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			SubtitleText.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
			lChart.SetLineStyle(ChartRenderer.AxisStyle.Grid);
			lChart.SetAxisBrush(AxisBrush);
			lChart.SetBorderBrush(GridBrush);
			lChart.SetLabelBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			lChart.SetTickBrush(new SolidColorBrush(AppState.ChartFontSetPrint.Color33));
			LegendViewbox.Stretch = Stretch.None;
			if (showCaptions)
			{
				ChartViewbox.Visibility = Visibility.Visible;
				FooterViewbox.Visibility = Visibility.Visible;
				SubtitleText.Visibility = Visibility.Visible;
				CaptionText.Visibility = Visibility.Visible;
			}
			lChart.RenderVerticalBarAxes(TitleText, CaptionText, SubtitleText, gLabelX2, mFontSize, sfdbsize.Font8Family, sfdbsize.Font25Family, mLabelFontSize);
			lBarRenderer.GetSeries().Clear();
			objSerie = new SeriesStyle();
			objSerie.SetStrokeBrush(MainBrush);
			objSerie.SetFillBrush(MainBrush);
			objSerie.SetOpacity(0.85);
			for (int i = 0; i < rec_count; i++)
			{
				objSerie.GetPolyline().Points.Add(new Point(gGraph[i], i + 1));
			}
			lBarRenderer.GetSeries().Add(objSerie);
			lBarRenderer.RenderBars(lChart);
		}
		#endregion
	}
}
