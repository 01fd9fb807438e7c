/*
 * Draws the program's astrology bar, step and scatter charts inside a WPF user control, using two
 * canvases and the ChartRenderer and BarChartRenderer types. A caller first sets a language or
 * settings key, which loads resources, fonts, brushes and label lists. It then supplies data
 * through setters, or lets the control compute it with AstroGraph, Mundane, Remedies or the
 * Astrology force calculation, and calls one of the public Load or Render methods. Each of these
 * fills categoryLabels, a value array and barCount, then hands off to a plotting method that
 * rebuilds axes and renderers from scratch. Bars sit at x = index + 1 (chartType 1) and steps at
 * index + 0.5 (chartType 2), so every plot replaces the one before.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoBarGraph : UserControl
    {
        /// <summary>
        /// The renderer pair and the current series are replaced at the start of every plotting
        /// method, so they only ever describe the chart drawn last.
        /// </summary>
        private ChartRenderer chart;
        private BarChartRenderer barRenderer;
        private SeriesStyle series;
        private double graphScale;
        /// <summary>
        /// Heights for the Sthanabala plot and for the step branches (chartType 2) of the ShadBala
        /// and Matrix plots; each Load method builds a new array before plotting.
        /// </summary>
        private double[] plotValues;
        /// <summary>
        /// minValue, maxValue and tickInterval set the y-axis of the ShadBala, Matrix and
        /// Sthanabala plots; until a caller changes them that axis runs from 0 to 100 in steps of
        /// 10.
        /// </summary>
        private double minValue;
        private double maxValue = 100;
        private double tickInterval = 10;
        /// <summary>
        /// LoadPlanetMatrixGraph points this at the same array as matrixValues; rows 0 and 1 become
        /// the two bar series.
        /// </summary>
        private double[][] matrixPlotValues;
        private string[] rawValues;
        private double[] doubleValues;
        private double[][] matrixValues;
        /// <summary>
        /// The ShadBala plot reads intValues, secondIntValues and thirdIntValues from index 1
        /// upward, so slot 0 is never drawn and each array needs at least barCount + 1 entries.
        /// </summary>
        private int[] intValues;
        private int[] secondIntValues;
        private int[] thirdIntValues;
        private double[] bhavaValues;
        /// <summary>
        /// rasiCounts and bhinnashtakValues are read at indexes 1 through 12, so each needs at
        /// least 13 entries.
        /// </summary>
        private int[] rasiCounts;
        private short[] bhinnashtakValues;
        /// <summary>
        /// Setting either key reruns SetLanguage, which reloads resources, fonts, brushes and the
        /// label lists.
        /// </summary>
        private byte resourceKey;
        private byte settingsKey;
        private ThemeStyles fontSet;
        private ResourceManager resources;
        /// <summary>
        /// These brushes are created by InitialiseBrushes from the shared chart colour set and stay
        /// null until a language or settings key has been set.
        /// </summary>
        public SolidColorBrush DefaultBrush;
        public SolidColorBrush AxisBrush;
        public SolidColorBrush GridBrush;
        public SolidColorBrush SeriesBrush;
        public SolidColorBrush LineBrush;
        public SolidColorBrush BarBrush;
        public SolidColorBrush HighlightBrush;
        /// <summary>
        /// Selects the AstroGraph time span and the title form; the title methods handle values 1
        /// to 5, and value 4 (the default) also makes RenderAstrograph turn its labels into month
        /// names.
        /// </summary>
        private int displayMode = 4;
        /// <summary>
        /// One-based: Graph_Title reads graphOptionNames[categoryIndex - 1], and Compute_Astrograph
        /// passes the value to AstroGraph as its category.
        /// </summary>
        private int categoryIndex = 2;
        /// <summary>
        /// Value 1 draws bars and 2 draws steps; in the methods that branch on it, any other value
        /// leaves only the axes on screen.
        /// </summary>
        private int chartType;
        private DtType birthData;
        private byte packageType;
        private int selectedIndex;
        private int selectedSubIndex;
        private int selectedThirdIndex;
        private string[] monthNames;
        private string[] planetNames;
        private string[] graphOptionNames;
        private string minusText;
        /// <summary>
        /// Integer bar heights read by Plot_BarGraph and Plot_BarGraph_Remedies; each method that
        /// calls those plots fills this array first.
        /// </summary>
        private int[] barValues;
        private double[] ashtakootValues;
        private string[] categoryLabels;
        private string[] astrographLabels;
        /// <summary>
        /// Number of categories drawn. It is a byte because AstroGraph.ShowAstrograph writes it by
        /// reference, and the table-driven renderers cap it at 15.
        /// </summary>
        private byte barCount;
        private AstroGraph astroGraph = new AstroGraph();
        /// <summary>
        /// monthlyDays and addedDays are copied into AstroGraph before each ShowAstrograph call.
        /// </summary>
        private int monthlyDays = 15;
        private int addedDays = 2;
        private MuhurtaProcess muhurtaProcess;
        private DataTable primaryTable;
        private DataTable secondaryTable;
        /// <summary>
        /// Each entry indexes both muhurtaProcess.Alf and muhurtaProcess.AlfTotMaxMarks and
        /// produces one bar in RenderSecondaryTable.
        /// </summary>
        public int[] SelectedIndices;
        /// <summary>
        /// Canvas size for the three-series astrograph only; it stays 1 by 1 until
        /// RenderAstrographGraph supplies real values.
        /// </summary>
        private double graphWidth = 1;
        private double graphHeight = 1;
        /// <summary>
        /// Category-label size passed to the axis renderer by the three-series astrograph.
        /// </summary>
        private int astrographLabelSize = 10;
        private string[] firstLabels;
        private string[] secondLabels;
        private string[] thirdLabels;
        /// <summary>
        /// One array for each AstroGraph category (1, 2 and 3), filled by Compute_NadiAmsaPer and
        /// drawn as the green, red and blue series.
        /// </summary>
        private int[] firstValues;
        private int[] secondValues;
        private int[] thirdValues;
        /// <summary>
        /// For chartType 1 each row is one series, coloured by the palette entry with the same
        /// index; the chartType 2 branch of RenderTitledBars and RenderOffsetBars reads column 0 of
        /// row i for point i instead.
        /// </summary>
        private double[][] seriesMatrix;
        /// <summary>
        /// RenderForceGraph clamps entries in place, so an array handed in through SetForceValues
        /// is itself changed.
        /// </summary>
        private double[] forceValues;
        /// <summary>
        /// Serves as both the x-axis maximum and the number of points read per series in the
        /// seriesMatrix and force plots.
        /// </summary>
        private int pointTotal;
        /// <summary>
        /// Every method that reads this field passes it as the x-axis step.
        /// </summary>
        private byte lineThickness = 1;
        /// <summary>
        /// gridStep, yMax and yMin set the y-axis step and range for the seriesMatrix plots;
        /// RenderTitledBars always starts its y-axis at 0.
        /// </summary>
        private int gridStep = 10;
        private double yMax = 100;
        private double yMin = 100;
        private int xSpacing = 10;
        /// <summary>
        /// Indexed by series row, so seriesMatrix can have no more rows than this array has colours
        /// (four by default).
        /// </summary>
        public Color[] palette = { Colors.Blue, Colors.Pink, Colors.Green, Colors.Red };
        /// <summary>
        /// Value 2 plots ForceZ and value 3 plots ForcePlanetLatitude; with any other value every
        /// force bar stays at 0.
        /// </summary>
        public byte ForceMode;
        private Remedies remedies;
        private int[] gemStrengths;
        /// <summary>
        /// One row per planet; column level - 1 holds that planet's strength for the given remedy
        /// level.
        /// </summary>
        private int[][] gemStrengthMatrix;
        private byte[] gemPlanets;
        private string[] gemNames;

        /// <summary>
        /// Brushes, fonts and resources stay null until SetResourceKey or SetSettingsKey runs
        /// SetLanguage, so one of those calls must come before any Load or Render method.
        /// </summary>
        public LeoBarGraph()
        {
            InitializeComponent();
        }

        public double GetGraphScale()
        {
            return graphScale;
        }

        public void SetGraphScale(double value)
        {
            graphScale = value;
        }

        /// <summary>
        /// Draws the matching chart. chartType 1 draws bars from ashtakootValues, then adds a
        /// second series whose height at position n is n. chartType 2 draws
        /// ashtakootValues through the other renderer. The y-axis runs from 0 to 8.
        /// </summary>
        private void Plot_BarGraph_Ashtakoot()
        {
            // The fixed-size plots draw on an 800 by 600 canvas; only the three-series astrograph
            // and RenderWidthBars take their size from a caller.
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            // plotCanvas is emptied completely, but chartCanvas keeps its first child.
            // RemoveRange(1, Count - 1) therefore needs at least one child to be present already.
            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            // New renderer objects drop every series and axis setting left over from the previous
            // plot.
            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle("");
            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(0);
            chart.SetYMax(8);
            chart.SetXStep(1);
            chart.SetYStep(1);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxesCompact(titleText, headerText, footerText, categoryLabels, 24, fontSet.Font8Family, fontSet.Font25Family);

            // The series list is cleared before any series is added, so only the series built
            // below take part in RenderBars or RenderSteps.
            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                // Bar i sits at x = i + 1, so for eight categories the bars fill x = 1 to 8 on an
                // x-axis that runs from 0 to 8.
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(SeriesBrush);
                    // The opacity set inside the loop replaces the 0.85 chosen above, so this
                    // first series draws at 0.25.
                    series.SetOpacity(0.25);
                    series.GetPolyline().Points.Add(new Point(i + 1, ashtakootValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);

                // A new SeriesStyle keeps the gold points out of the first series' polyline; the
                // second series is then added and rendered on the same chart.
                series = new SeriesStyle();
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(Brushes.Gold);
                    series.SetOpacity(0.2);
                    series.GetPolyline().Points.Add(new Point(i + 1, i + 1));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    // Step points sit at i + 0.5, the middle of each unit slot, for example 0.5 to
                    // 7.5 for eight categories.
                    series.GetPolyline().Points.Add(new Point(i + 0.5, ashtakootValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Draws barValues on a fixed 0 to 100 axis with ticks every 10, titled by Graph_Title.
        /// nDrawFont is the category-label font. RenderAstrograph, RenderPrimaryTable,
        /// RenderSecondaryTable and RenderStambhGraph call it after filling barValues,
        /// categoryLabels and barCount.
        /// </summary>
        private void Plot_BarGraph(FontFamily nDrawFont)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            // Graph_Title reads graphOptionNames, monthNames and minusText, so LoadResourceStrings
            // must already have run.
            titleText.Text = Graph_Title();
            titleText.FontFamily = fontSet.Font9Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(0);
            chart.SetYMax(100);
            chart.SetXStep(1);
            chart.SetYStep(10);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, nDrawFont, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    // barValues needs at least barCount entries. Entries beyond barCount are
                    // ignored, which is how the table renderers limit the chart to 15 bars.
                    series.GetPolyline().Points.Add(new Point(i + 1, barValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, barValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        public double GetMinValue()
        {
            return minValue;
        }

        public void SetMinValue(double value)
        {
            minValue = value;
        }

        public double GetMaxValue()
        {
            return maxValue;
        }

        public void SetMaxValue(double value)
        {
            maxValue = value;
        }

        public double GetTickInterval()
        {
            return tickInterval;
        }

        public void SetTickInterval(double value)
        {
            tickInterval = value;
        }

        /// <summary>
        /// Draws three bar series per planet, in the default fill, yellow and blue, from intValues,
        /// secondIntValues and thirdIntValues, each read through its getter. The step form uses
        /// plotValues instead. The title goes through chart.SetTitle rather than straight onto
        /// titleText.
        /// </summary>
        private void Plot_BarGraph_ShadBala()
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle(Graph_Title());
            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(minValue);
            chart.SetYMax(maxValue);
            chart.SetXStep(1);
            chart.SetYStep(tickInterval);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxesCompact(titleText, headerText, footerText, categoryLabels, 24, fontSet.Font8Family, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            SeriesStyle secondSeries = new SeriesStyle();
            secondSeries.SetStrokeBrush(LineBrush);
            secondSeries.SetFillBrush(Brushes.Yellow);
            secondSeries.SetOpacity(0.85);

            SeriesStyle thirdSeries = new SeriesStyle();
            thirdSeries.SetStrokeBrush(LineBrush);
            thirdSeries.SetFillBrush(Brushes.Blue);
            thirdSeries.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    // Reading at i + 1 skips slot 0: with barCount 7, entries 1 to 7 are drawn at
                    // x = 1 to 7.
                    series.GetPolyline().Points.Add(new Point(i + 1, GetIntValues()[i + 1]));
                }
                for (int i = 0; i < barCount; i++)
                {
                    secondSeries.GetPolyline().Points.Add(new Point(i + 1, GetSecondIntValues()[i + 1]));
                }
                for (int i = 0; i < barCount; i++)
                {
                    thirdSeries.GetPolyline().Points.Add(new Point(i + 1, GetThirdIntValues()[i + 1]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.GetSeries().Add(secondSeries);
                barRenderer.GetSeries().Add(thirdSeries);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, plotValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Draws rows 0 and 1 of matrixPlotValues as two bar series on the caller-set y-range; the
        /// title is written straight onto titleText in the small font.
        /// </summary>
        private void Plot_BarGraph_Matrix()
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.Text = Graph_Title();
            titleText.FontFamily = fontSet.Font8Family;
            titleText.FontSize = fontSet.Font8Size;

            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(minValue);
            chart.SetYMax(maxValue);
            chart.SetXStep(1);
            chart.SetYStep(tickInterval);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, fontSet.Font8Family, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            SeriesStyle secondSeries = new SeriesStyle();
            secondSeries.SetStrokeBrush(LineBrush);
            secondSeries.SetFillBrush(Brushes.Yellow);
            secondSeries.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    // matrixPlotValues must have at least two rows, each with barCount entries.
                    series.GetPolyline().Points.Add(new Point(i + 1, matrixPlotValues[0][i]));
                }
                for (int i = 0; i < barCount; i++)
                {
                    secondSeries.GetPolyline().Points.Add(new Point(i + 1, matrixPlotValues[1][i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.GetSeries().Add(secondSeries);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, plotValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Draws plotValues as a single series on the caller-set y-range. The planet-strength,
        /// Bhavbala, Sarvashtaka and Bhinnashtak loaders all share it.
        /// </summary>
        private void Plot_BarGraph_Sthanabala()
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle(Graph_Title());
            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(minValue);
            chart.SetYMax(maxValue);
            chart.SetXStep(1);
            chart.SetYStep(tickInterval);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxesCompact(titleText, headerText, footerText, categoryLabels, 24, fontSet.Font8Family, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.GetPolyline().Points.Add(new Point(i + 1, plotValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, plotValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        public void LoadAshtakootGraph()
        {
            // ExpandLocalizedSections takes the ResourceManager by reference and returns the
            // section's items as an array; here they become the bar labels.
            categoryLabels = AppState.ExpandLocalizedSections(resources.GetString("lAshtakootMatching"), ref resources);

            ashtakootValues = new double[rawValues.Length];

            for (int i = 0; i < rawValues.Length; i++)
            {
                ashtakootValues[i] = Convert.ToDouble(rawValues[i]);
            }

            // Setting barCount before the plot call matters, because Plot_BarGraph_Ashtakoot uses
            // it for both the x-axis maximum and the loop bounds.
            barCount = 8;
            Plot_BarGraph_Ashtakoot();
        }

        /// <summary>
        /// The title, header and footer text set here are drawn by RenderCategoryAxesCompact inside
        /// the Sthanabala plot.
        /// </summary>
        public void LoadPlanetStrengthGraph()
        {
            titleText.Text = "ShadBal Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            // Entry 0 of the planet-name list is skipped; entries 1 to 7 label the seven bars.
            string[] lPlanetNm = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources);

            categoryLabels = new string[7];

            for (int i = 1; i <= 7; i++)
            {
                categoryLabels[i - 1] = lPlanetNm[i];
            }

            // plotValues is a new array, so later writes to it do not reach the caller's
            // doubleValues.
            plotValues = new double[doubleValues.Length];

            for (int i = 0; i < doubleValues.Length; i++)
            {
                plotValues[i] = doubleValues[i];
            }

            // barCount follows the seven labels, so only the first seven doubleValues are drawn.
            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_Sthanabala();
        }

        /// <summary>
        /// Unlike the other loaders, this one shares matrixValues instead of copying it, and sizes
        /// plotValues to the number of rows.
        /// </summary>
        public void LoadPlanetMatrixGraph()
        {
            titleText.Text = "ShadBal Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            string[] lPlanetNm = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources);

            categoryLabels = new string[7];

            for (int i = 1; i <= 7; i++)
            {
                categoryLabels[i - 1] = lPlanetNm[i];
            }

            plotValues = new double[matrixValues.Length];
            matrixPlotValues = matrixValues;

            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_Matrix();
        }

        /// <summary>
        /// Copies intValues[1..7] into plotValues[0..6] for the step form, while the bar form reads
        /// intValues directly inside the ShadBala plot; intValues needs at least eight entries.
        /// </summary>
        public void LoadShadBalGraph()
        {
            titleText.Text = "ShadBal Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            string[] lPlanetNm = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources);

            categoryLabels = new string[7];

            for (int i = 1; i <= 7; i++)
            {
                categoryLabels[i - 1] = lPlanetNm[i];
            }

            plotValues = new double[intValues.Length];

            for (int i = 1; i < 8; i++)
            {
                plotValues[i - 1] = intValues[i];
            }

            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_ShadBala();
        }

        /// <summary>
        /// Labels are the numbers "1" to "12". bhavaValues is copied whole, but only its first
        /// twelve entries are drawn, because barCount follows the label count.
        /// </summary>
        public void LoadBhavbalaGraph()
        {
            titleText.Text = "Bhavbala Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources);

            categoryLabels = new string[12];

            for (int i = 1; i <= 12; i++)
            {
                categoryLabels[i - 1] = i.ToString();
            }

            plotValues = new double[bhavaValues.Length];

            for (int i = 0; i < bhavaValues.Length; i++)
            {
                plotValues[i] = bhavaValues[i];
            }

            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_Sthanabala();
        }

        /// <summary>
        /// Rasi names fill the twelve label slots, so the name list can hold at most twelve items.
        /// rasiCounts[1..12] become the bar heights.
        /// </summary>
        public void LoadSarvashtakaGraph()
        {
            titleText.Text = "Sarvashtaka Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            string[] lRasiNm = AppState.ExpandLocalizedSections(resources.GetString("AstroRasiNm2"), ref resources);
            categoryLabels = new string[12];

            for (int i = 0; i < lRasiNm.Length; i++)
            {
                categoryLabels[i] = lRasiNm[i];
            }

            plotValues = new double[12];

            for (int i = 1; i <= 12; i++)
            {
                plotValues[i - 1] = rasiCounts[i];
            }

            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_Sthanabala();
        }

        /// <summary>
        /// Follows the same pattern as the Sarvashtaka loader; the short entries of
        /// bhinnashtakValues widen to double without loss.
        /// </summary>
        public void LoadBhinnashtakGraph()
        {
            titleText.Text = "Bhinnashtak Graph";
            headerText.Text = "Koot";
            footerText.Text = "Marks";

            string[] lRasiNm = AppState.ExpandLocalizedSections(resources.GetString("AstroRasiNm2"), ref resources);
            categoryLabels = new string[12];

            for (int i = 0; i < lRasiNm.Length; i++)
            {
                categoryLabels[i] = lRasiNm[i];
            }

            plotValues = new double[12];

            for (int i = 1; i <= 12; i++)
            {
                plotValues[i - 1] = bhinnashtakValues[i];
            }

            barCount = (byte)categoryLabels.Length;
            Plot_BarGraph_Sthanabala();
        }

        public string[] GetRawValues()
        {
            return rawValues;
        }

        public void SetRawValues(string[] value)
        {
            rawValues = value;
        }

        public double[] GetDoubleValues()
        {
            return doubleValues;
        }

        public void SetDoubleValues(double[] value)
        {
            doubleValues = value;
        }

        public double[][] GetMatrixValues()
        {
            return matrixValues;
        }

        public void SetMatrixValues(double[][] value)
        {
            matrixValues = value;
        }

        public int[] GetIntValues()
        {
            return intValues;
        }

        public void SetIntValues(int[] value)
        {
            intValues = value;
        }

        public int[] GetSecondIntValues()
        {
            return secondIntValues;
        }

        public void SetSecondIntValues(int[] value)
        {
            secondIntValues = value;
        }

        public int[] GetThirdIntValues()
        {
            return thirdIntValues;
        }

        public void SetThirdIntValues(int[] value)
        {
            thirdIntValues = value;
        }

        public double[] GetBhavaValues()
        {
            return bhavaValues;
        }

        public void SetBhavaValues(double[] value)
        {
            bhavaValues = value;
        }

        public int[] GetRasiCounts()
        {
            return rasiCounts;
        }

        public void SetRasiCounts(int[] value)
        {
            rasiCounts = value;
        }

        public short[] GetBhinnashtakValues()
        {
            return bhinnashtakValues;
        }

        public void SetBhinnashtakValues(short[] value)
        {
            bhinnashtakValues = value;
        }

        /// <summary>
        /// The order of steps matters: resources must exist before LoadResourceStrings reads from
        /// it, and fontSet must exist before SetLanguageFontFamily, which LoadResourceStrings calls
        /// last.
        /// </summary>
        private void SetLanguage()
        {
            resources = AppState.GetResourceManagerByCode(resourceKey);
            fontSet = AppState.BuildChartFontSet();
            InitialiseBrushes();
            LoadResourceStrings();
        }

        /// <summary>
        /// DefaultBrush and SeriesBrush are built from the same colour, but as separate brush
        /// objects.
        /// </summary>
        private void InitialiseBrushes()
        {
            titleText.Foreground = new SolidColorBrush(AppState.ChartColorSetValue.Color3);
            LineBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color34);
            BarBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color33);
            AxisBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color5);
            GridBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color35);
            SeriesBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color36);
            DefaultBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color36);
            HighlightBrush = new SolidColorBrush(AppState.ChartColorSetValue.Color37);
        }

        public int GetDisplayMode()
        {
            return displayMode;
        }

        public void SetDisplayMode(int value)
        {
            displayMode = value;
        }

        public int GetCategoryIndex()
        {
            return categoryIndex;
        }

        public void SetCategoryIndex(int value)
        {
            categoryIndex = value;
        }

        public void SetChartType(int value)
        {
            chartType = value;
        }

        /// <summary>
        /// Copies day, month and year into astroGraph.cDOB, which both title methods read; they
        /// treat Month as 1-based when indexing monthNames.
        /// </summary>
        public void SetBirthData(DtType value)
        {
            birthData = value;
            astroGraph.cDOB.Day = birthData.Day;
            astroGraph.cDOB.Month = birthData.Month;
            astroGraph.cDOB.Year = birthData.Year;
        }

        public byte GetResourceKey()
        {
            return resourceKey;
        }

        public void SetResourceKey(byte value)
        {
            resourceKey = value;
            SetLanguage();
        }

        /// <summary>
        /// Also writes the static GlobalFunction.gPackageType, so the value reaches code outside
        /// this control.
        /// </summary>
        public void SetPackageType(byte value)
        {
            packageType = value;
            GlobalFunction.gPackageType = packageType;
        }

        public byte GetSettingsKey()
        {
            return settingsKey;
        }

        public void SetSettingsKey(byte value)
        {
            settingsKey = value;
            SetLanguage();
        }

        public int GetSelectedIndex()
        {
            return selectedIndex;
        }

        public void SetSelectedIndex(int value)
        {
            selectedIndex = value;
        }

        public int GetSelectedSubIndex()
        {
            return selectedSubIndex;
        }

        public void SetSelectedSubIndex(int value)
        {
            selectedSubIndex = value;
        }

        public int GetSelectedThirdIndex()
        {
            return selectedThirdIndex;
        }

        public void SetSelectedThirdIndex(int value)
        {
            selectedThirdIndex = value;
        }

        /// <summary>
        /// Loads the month, graph-option and planet lists plus minusText. minusText is the first
        /// item of the "Minus" section and separates the parts of Graph_Title and the two extra
        /// force-axis labels.
        /// </summary>
        public void LoadResourceStrings()
        {
            monthNames = AppState.ExpandLocalizedSections(resources.GetString("AstroMonthNm3"), ref resources);

            graphOptionNames = AppState.ExpandLocalizedSections(resources.GetString("AstrographOptNm"), ref resources);
            minusText = AppState.ExpandLocalizedSections(resources.GetString("Minus"), ref resources)[0];

            planetNames = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources);
            SetLanguageFontFamily();
        }

        /// <summary>
        /// Plot methods that set their own title font overwrite this later.
        /// </summary>
        private void SetLanguageFontFamily()
        {
            titleText.FontFamily = fontSet.Font8Family;
            titleText.FontSize = fontSet.Font16Size;
        }

        /// <summary>
        /// Gets barValues, labels and barCount from AstroGraph, then maps the labels. In display
        /// mode 4 each label is a numeric string used as an index into monthNames, so "0" becomes
        /// monthNames[0], drawn in Font8Family. In the other modes the labels are shown as they
        /// are, in Font25Family.
        /// </summary>
        internal void RenderAstrograph()
        {
            Compute_Astrograph();

            categoryLabels = new string[astrographLabels.Length];

            FontFamily nDrawFont;

            if (displayMode == 4)
            {
                for (int i = 0; i < astrographLabels.Length; i++)
                {
                    categoryLabels[i] = monthNames[Convert.ToInt32(astrographLabels[i])];
                }
                nDrawFont = fontSet.Font8Family;
            }
            else
            {
                for (int i = 0; i < astrographLabels.Length; i++)
                {
                    categoryLabels[i] = astrographLabels[i];
                }
                nDrawFont = fontSet.Font25Family;
            }

            Plot_BarGraph(nDrawFont);
        }

        public int GetMonthlyDays()
        {
            return monthlyDays;
        }

        public void SetMonthlyDays(int value)
        {
            monthlyDays = value;
        }

        public int GetAddedDays()
        {
            return addedDays;
        }

        public void SetAddedDays(int value)
        {
            addedDays = value;
        }

        /// <summary>
        /// The AstroGraph properties are set before ShowAstrograph, so that call sees the current
        /// category, the current date-time and both day counts. It returns heights, labels and the
        /// bar count through its ref arguments.
        /// </summary>
        private void Compute_Astrograph()
        {
            astroGraph.GraphCategory = categoryIndex;
            astroGraph.SetAGraphCurrentDateTime();
            astroGraph.SetMonthlyGraphNoOfDays = monthlyDays;
            astroGraph.SetAddNoOfDaysInMonth = addedDays;
            astroGraph.ShowAstrograph((byte)displayMode, ref barValues, ref astrographLabels, ref barCount);
        }

        /// <summary>
        /// Joins the category option name and date parts with spaced minusText. For example, mode 2
        /// gives option, minusText, month name, minusText, year; mode 5 spans cDOB.Year to Year +
        /// 9. Any other mode returns an empty string, which drops the category prefix too.
        /// </summary>
        private string Graph_Title()
        {
            string strPltNm = string.Empty;
            strPltNm = graphOptionNames[categoryIndex - 1] + " " + minusText + " ";

            switch (displayMode)
            {
                case 1:
                    strPltNm += monthNames[astroGraph.cDOB.Month - 1] + " " + minusText + " " + astroGraph.cDOB.Day.ToString() + " " + minusText + " " + astroGraph.cDOB.Year.ToString();
                    break;
                case 2:
                    strPltNm += monthNames[astroGraph.cDOB.Month - 1] + " " + minusText + " " + astroGraph.cDOB.Year;
                    break;
                case 3:
                    strPltNm += monthNames[astroGraph.cDOB.Month - 1] + " " + minusText + " " + astroGraph.cDOB.Year;
                    break;
                case 4:
                    strPltNm += astroGraph.cDOB.Year;
                    break;
                case 5:
                    strPltNm += astroGraph.cDOB.Year + " " + minusText + " " + Convert.ToString(astroGraph.cDOB.Year + 9);
                    break;
                default:
                    strPltNm = "";
                    break;
            }
            return strPltNm;
        }

        public DataTable GetPrimaryTable()
        {
            return primaryTable;
        }

        public void SetPrimaryTable(DataTable value)
        {
            primaryTable = value;
        }

        public DataTable GetSecondaryTable()
        {
            return secondaryTable;
        }

        public void SetSecondaryTable(DataTable value)
        {
            secondaryTable = value;
        }

        public MuhurtaProcess GetMuhurtaProcess()
        {
            return muhurtaProcess;
        }

        public void SetMuhurtaProcess(MuhurtaProcess value)
        {
            muhurtaProcess = value;
        }

        /// <summary>
        /// Column 0 of primaryTable is a day/month/year text split on '/', and column 1 holds the
        /// points. Every row gets a bar value and a "dd/MM" label, but barCount caps the drawing at
        /// 15 bars, so a table of 20 rows shows its first 15.
        /// </summary>
        public void RenderPrimaryTable()
        {
            if (primaryTable.Rows.Count <= 15)
            {
                barCount = Convert.ToByte(primaryTable.Rows.Count);
            }
            else
            {
                barCount = 15;
            }

            for (int i = 0; i < primaryTable.Rows.Count; i++)
            {
                // Negative points are written back as 0 into primaryTable itself, so the caller's
                // table is changed before the values are copied.
                if (Convert.ToInt32(primaryTable.Rows[i][1]) < 0)
                {
                    primaryTable.Rows[i][1] = 0;
                }
            }

            int rowCount = primaryTable.Rows.Count;
            barValues = new int[rowCount];
            categoryLabels = new string[rowCount];

            for (int i = 0; i < rowCount; i++)
            {
                string points = primaryTable.Rows[i][1].ToString();
                barValues[i] = Convert.ToInt32(points);

                string str4 = primaryTable.Rows[i][0].ToString();
                // The split parts are used as [2] year, [1] month and [0] day; text without two
                // slashes, or with parts that do not form a valid date, throws.
                DateTime dt = new DateTime(Convert.ToInt32(str4.Split('/')[2]), Convert.ToInt32(str4.Split('/')[1]), Convert.ToInt32(str4.Split('/')[0]));

                categoryLabels[i] = dt.ToString("dd/MM");
            }

            Plot_BarGraph(fontSet.Font25Family);
        }

        /// <summary>
        /// Does nothing when secondaryTable has no rows. Otherwise it turns each selected index
        /// into a percentage of that entry's maximum marks, labels it with the time from row i of
        /// the table, and plots at most 15 bars.
        /// </summary>
        public void RenderSecondaryTable()
        {
            if (secondaryTable.Rows.Count > 0)
            {
                barValues = new int[SelectedIndices.Length];
                categoryLabels = new string[SelectedIndices.Length];

                TmType StrTmType;

                StrTmType = new TmType();

                for (int i = 0; i < SelectedIndices.Length; i++)
                {
                    if (SelectedIndices[i] < muhurtaProcess.AlfTotMaxMarks.Length && muhurtaProcess.AlfTotMaxMarks[SelectedIndices[i]] != 0)
                    {
                        // Integer division truncates: 7 points out of a maximum of 9 gives 700 / 9
                        // = 77. The guard sends out-of-range indexes and zero maxima to 0 instead
                        // of dividing by zero.
                        barValues[i] = muhurtaProcess.Alf[SelectedIndices[i]].Points * 100 / muhurtaProcess.AlfTotMaxMarks[SelectedIndices[i]];
                    }
                    else
                    {
                        barValues[i] = 0;
                    }

                    // One TmType instance is reused: each pass parses column 1 of row i and
                    // formats it straight back into the label.
                    StrTmType.StrToTmType(secondaryTable.Rows[i][1].ToString());
                    categoryLabels[i] = StrTmType.TimeToStr();
                }

                if (barValues.Length <= 15)
                {
                    barCount = Convert.ToByte(barValues.Length);
                }
                else
                {
                    barCount = 15;
                }

                Plot_BarGraph(fontSet.Font25Family);
            }
        }

        /// <summary>
        /// Uses the same display-mode switch as Graph_Title, but the prefix is item 10 of the
        /// "AstrologyOptNm" list and the separators are the literal " -- ", ", " and " - ".
        /// </summary>
        private string Graph_Title_NadiAmsa()
        {
            string strPltNm = string.Empty;

            switch (displayMode)
            {
                case 1:
                    strPltNm = AppState.ExpandLocalizedSections(resources.GetString("AstrologyOptNm"), ref resources)[10] + " -- " + monthNames[astroGraph.cDOB.Month - 1] + ", " + astroGraph.cDOB.Day.ToString() + " " + astroGraph.cDOB.Year.ToString();
                    break;
                case 2:
                    strPltNm = AppState.ExpandLocalizedSections(resources.GetString("AstrologyOptNm"), ref resources)[10] + " -- " + monthNames[astroGraph.cDOB.Month - 1] + ", " + astroGraph.cDOB.Year;
                    break;
                case 3:
                    strPltNm = AppState.ExpandLocalizedSections(resources.GetString("AstrologyOptNm"), ref resources)[10] + " -- " + monthNames[astroGraph.cDOB.Month - 1] + ", " + astroGraph.cDOB.Year;
                    break;
                case 4:
                    strPltNm = AppState.ExpandLocalizedSections(resources.GetString("AstrologyOptNm"), ref resources)[10] + " -- " + astroGraph.cDOB.Year;
                    break;
                case 5:
                    strPltNm = AppState.ExpandLocalizedSections(resources.GetString("AstrologyOptNm"), ref resources)[10] + " -- " + astroGraph.cDOB.Year + " - " + Convert.ToString(astroGraph.cDOB.Year + 9);
                    break;
                default:
                    strPltNm = "";
                    break;
            }
            return strPltNm;
        }

        /// <summary>
        /// Draws three bar series (green, red, blue) for AstroGraph categories 1 to 3 on a 0 to 100
        /// axis at graphWidth by graphHeight. It does not branch on chartType, so bars are always
        /// drawn.
        /// </summary>
        private void Plot_BarGraph_NadiAmsaPer()
        {
            chartCanvas.Width = graphWidth;
            chartCanvas.Height = graphHeight;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle(Graph_Title_NadiAmsa());
            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(0);
            chart.SetYMax(100);
            chart.SetXStep(1);
            chart.SetYStep(10);

            // The header and footer texts are set and made visible here, before the compact axis
            // rendering draws them.
            headerText.Text = "Date";
            footerText.Text = "Percentage";

            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);

            footerText.Visibility = Visibility.Visible;
            headerText.Visibility = Visibility.Visible;

            chart.RenderCategoryAxesCompact(titleText, headerText, footerText, categoryLabels, astrographLabelSize, fontSet.Font8Family, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(Brushes.Green);
            series.SetOpacity(0.85);

            for (int i = 0; i < barCount; i++)
            {
                series.GetPolyline().Points.Add(new Point(i + 1, firstValues[i]));
            }
            barRenderer.GetSeries().Add(series);

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(Brushes.Red);
            series.SetOpacity(0.85);

            for (int i = 0; i < barCount; i++)
            {
                // Offsets of 0.1 and 0.2 place the three values of one category side by side: the
                // first category draws at x = 1, 1.1 and 1.2.
                series.GetPolyline().Points.Add(new Point(i + 1 + 0.1, secondValues[i]));
            }
            barRenderer.GetSeries().Add(series);

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(Brushes.Blue);
            series.SetOpacity(0.85);

            for (int i = 0; i < barCount; i++)
            {
                series.GetPolyline().Points.Add(new Point(i + 1 + 0.2, thirdValues[i]));
            }
            barRenderer.GetSeries().Add(series);

            barRenderer.RenderBars(chart);
        }

        /// <summary>
        /// Runs AstroGraph three times, once for each category 1, 2 and 3, into separate arrays.
        /// barCount is overwritten on every call, so the count from the category-3 call is the one
        /// used for all three series.
        /// </summary>
        private void Compute_NadiAmsaPer()
        {
            astroGraph.GraphCategory = 1;
            astroGraph.SetAGraphCurrentDateTime();
            astroGraph.SetMonthlyGraphNoOfDays = monthlyDays;
            astroGraph.SetAddNoOfDaysInMonth = addedDays;
            astroGraph.ShowAstrograph((byte)displayMode, ref firstValues, ref firstLabels, ref barCount);

            astroGraph.GraphCategory = 2;
            astroGraph.SetAGraphCurrentDateTime();
            astroGraph.SetMonthlyGraphNoOfDays = monthlyDays;
            astroGraph.SetAddNoOfDaysInMonth = addedDays;
            astroGraph.ShowAstrograph((byte)displayMode, ref secondValues, ref secondLabels, ref barCount);

            astroGraph.GraphCategory = 3;
            astroGraph.SetAGraphCurrentDateTime();
            astroGraph.SetMonthlyGraphNoOfDays = monthlyDays;
            astroGraph.SetAddNoOfDaysInMonth = addedDays;
            astroGraph.ShowAstrograph((byte)displayMode, ref thirdValues, ref thirdLabels, ref barCount);
        }

        /// <summary>
        /// Stores the canvas size and label size, computes the three categories, and labels the
        /// bars with the category-1 labels only.
        /// </summary>
        internal void RenderAstrographGraph(double widwx, double hthx, int labelSize)
        {
            graphWidth = widwx;
            graphHeight = hthx;
            astrographLabelSize = labelSize;

            Compute_NadiAmsaPer();

            categoryLabels = new string[firstLabels.Length];

            for (int i = 0; i < firstLabels.Length; i++)
            {
                categoryLabels[i] = firstLabels[i];
            }

            Plot_BarGraph_NadiAmsaPer();
        }

        /// <summary>
        /// CalcStambh fills stambhTable by reference. There are always four slots, so barCount
        /// always becomes 4 and the table can hold at most four rows. Values pass through
        /// Math.Round's default round-half-to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public void RenderStambhGraph()
        {
            DataTable stambhTable = null;
            Mundane mundane = new Mundane();
            mundane.CalcStambh(ref stambhTable, resourceKey);

            if (stambhTable.Rows.Count > 0)
            {
                barValues = new int[4];
                categoryLabels = new string[4];

                for (int i = 0; i < stambhTable.Rows.Count; i++)
                {
                    barValues[i] = Convert.ToInt32(Math.Round(Convert.ToDouble(stambhTable.Rows[i]["Value"])));
                    // The "StambhaNm1" section is expanded again for each row, and item i labels
                    // row i.
                    categoryLabels[i] = AppState.ExpandLocalizedSections(resources.GetString("StambhaNm1"), ref resources)[i];
                }

                if (barValues.Length <= 15)
                {
                    barCount = Convert.ToByte(barValues.Length);
                }
                else
                {
                    barCount = 15;
                }

                Plot_BarGraph(fontSet.Font8Family);
            }
        }

        public void SetSeriesMatrix(double[][] value)
        {
            seriesMatrix = value;
        }

        public void SetForceValues(double[] value)
        {
            forceValues = value;
        }

        public void SetCategoryLabels(string[] value)
        {
            categoryLabels = value;
        }

        public string[] GetCategoryLabels()
        {
            return categoryLabels;
        }

        public int GetPointTotal()
        {
            return pointTotal;
        }

        public void SetPointTotal(int value)
        {
            pointTotal = value;
        }

        public void SetLineThickness(byte value)
        {
            lineThickness = value;
        }

        public void SetGridStep(int value)
        {
            gridStep = value;
        }

        public void SetYMax(double value)
        {
            yMax = value;
        }

        public void SetYMin(double value)
        {
            yMin = value;
        }

        public void SetXSpacing(int value)
        {
            xSpacing = value;
        }

        public Color[] GetPalette()
        {
            return palette;
        }

        public void SetPalette(Color[] value)
        {
            palette = value;
        }

        /// <summary>
        /// Plots the rows of seriesMatrix with the x-axis running from 0 to pointTotal in steps of
        /// lineThickness, and the y-axis from 0, not yMin, up to yMax in steps of gridStep.
        /// </summary>
        public void RenderTitledBars(string graphTitle)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.Text = graphTitle;
            titleText.FontFamily = fontSet.Font25Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(pointTotal);
            chart.SetYMin(0);
            chart.SetYMax(yMax);
            chart.SetXStep(lineThickness);
            chart.SetYStep(gridStep);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, fontSet.Font8Family, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                // Fill and opacity are set again for every point, but only the values set last
                // apply to the series; each row needs at least pointTotal entries.
                for (int seriesIndex = 0; seriesIndex < seriesMatrix.Length; seriesIndex++)
                {
                    series = new SeriesStyle();
                    for (int i = 0; i < pointTotal; i++)
                    {
                        series.SetStrokeBrush(LineBrush);
                        series.SetFillBrush(new SolidColorBrush(palette[seriesIndex]));
                        series.SetOpacity(0.85);
                        series.GetPolyline().Points.Add(new Point(i + 1, seriesMatrix[seriesIndex][i]));
                    }
                    barRenderer.GetSeries().Add(series);
                }
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < pointTotal; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, seriesMatrix[i][0]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Works like RenderTitledBars, with a caller-given canvas width, a y-axis starting at yMin
        /// and a label size of 15. Its chartType 2 branch draws every row as its own coloured step
        /// series.
        /// </summary>
        public void RenderWidthBars(string graphTitle, int width)
        {
            chartCanvas.Width = width;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.Text = graphTitle;
            titleText.FontFamily = fontSet.Font25Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(pointTotal);
            chart.SetYMin(yMin);
            chart.SetYMax(yMax);
            chart.SetXStep(lineThickness);
            chart.SetYStep(gridStep);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, fontSet.Font25Family, 15, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int seriesIndex = 0; seriesIndex < seriesMatrix.Length; seriesIndex++)
                {
                    series = new SeriesStyle();
                    for (int i = 0; i < pointTotal; i++)
                    {
                        series.SetStrokeBrush(LineBrush);
                        series.SetFillBrush(new SolidColorBrush(palette[seriesIndex]));
                        series.SetOpacity(0.85);
                        series.GetPolyline().Points.Add(new Point(i + 1, seriesMatrix[seriesIndex][i]));
                    }
                    barRenderer.GetSeries().Add(series);
                }
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int seriesIndex = 0; seriesIndex < seriesMatrix.Length; seriesIndex++)
                {
                    series = new SeriesStyle();
                    for (int i = 0; i < pointTotal; i++)
                    {
                        series.SetStrokeBrush(LineBrush);
                        series.SetFillBrush(new SolidColorBrush(palette[seriesIndex]));
                        series.SetOpacity(0.85);
                        series.GetPolyline().Points.Add(new Point(i + 0.5, seriesMatrix[seriesIndex][i]));
                    }
                    barRenderer.GetSeries().Add(series);
                }
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Uses a fixed y-axis from -100 to 100 in steps of 20. With chartType 1, values are
        /// clamped first, so 130 becomes 100 and -250 becomes -100; the chartType 2 branch draws
        /// the values unclamped.
        /// </summary>
        public void RenderForceGraph(string graphTitle)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.Text = graphTitle;
            titleText.FontFamily = fontSet.Font25Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(pointTotal);
            chart.SetYMin(-100);
            chart.SetYMax(100);
            chart.SetXStep(lineThickness);
            chart.SetYStep(20);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, fontSet.Font8Family, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < pointTotal; i++)
                {
                    if (forceValues[i] > 100)
                    {
                        forceValues[i] = 100;
                    }
                    if (forceValues[i] < -100)
                    {
                        forceValues[i] = -100;
                    }

                    series.GetPolyline().Points.Add(new Point(i + 1, forceValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < pointTotal; i++)
                {
                    series.GetPolyline().Points.Add(new Point(i + 0.5, forceValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Series here draw at opacity 0.05, so overlapping rows stay visible through one another.
        /// The bar x positions start at 5 (i + 5) instead of 1.
        /// </summary>
        public void RenderOffsetBars(string graphTitle)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.Text = graphTitle;
            titleText.FontFamily = fontSet.Font25Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(pointTotal);
            chart.SetYMin(yMin);
            chart.SetYMax(yMax);
            chart.SetXStep(lineThickness);
            chart.SetYStep(gridStep);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, fontSet.Font8Family, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.05);

            if (chartType == 1)
            {
                for (int seriesIndex = 0; seriesIndex < seriesMatrix.Length; seriesIndex++)
                {
                    series = new SeriesStyle();
                    for (int i = 0; i < pointTotal; i++)
                    {
                        series.SetStrokeBrush(LineBrush);
                        series.SetFillBrush(new SolidColorBrush(palette[seriesIndex]));
                        series.SetOpacity(0.05);
                        series.GetPolyline().Points.Add(new Point(i + 5, seriesMatrix[seriesIndex][i]));
                    }
                    barRenderer.GetSeries().Add(series);
                }
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < pointTotal; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, seriesMatrix[i][0]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Finds the largest absolute value and rounds it up to one significant digit. For 37:
        /// scaled 3.7, scale 10, then ceiling 4, giving 40. For 0.23: scaled 2.3, scale 0.1, giving
        /// 0.3, and the final integer ceiling makes it 1. An empty or all-zero array gives 1.
        /// </summary>
        private void FindMinMaxInterval(double[] values, out double interval)
        {
            double scale = 1;
            interval = 1;
            double scaled = 0;
            double largest = 0;

            for (int i = 0; i < values.Length; i++)
            {
                if (largest < Math.Abs(values[i]))
                {
                    largest = Math.Abs(values[i]);
                }
            }

            if (largest == 0)
            {
                return;
            }

            scaled = largest;

            // The loop brings scaled into the range 1 to 10 inclusive, so an exact 10 stays 10 and
            // yields 10.
            while (scaled < 1 || scaled > 10)
            {
                if (scaled > 10)
                {
                    scaled /= 10;
                    scale *= 10;
                }
                if (scaled < 1)
                {
                    scaled *= 10;
                    scale /= 10;
                }
            }

            scaled = Math.Ceiling(scaled);
            scale *= scaled;
            // Rounding to a whole number means results below 1 come out as 1.
            interval = Convert.ToInt32(Math.Ceiling(scale));
        }

        /// <summary>
        /// Runs the force calculation, labels nine bars (seven planets and two "tRashmi" entries),
        /// picks the values by ForceMode, and draws them on a symmetric axis.
        /// </summary>
        public void RenderForceAxis()
        {
            Astrology LeoAstro = new Astrology();
            LeoAstro.CallForceCalc();

            double Min = 0;
            double Max = 0;
            double Interval = 0;

            forceValues = new double[9];
            categoryLabels = new string[9];

            categoryLabels[0] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[1];
            categoryLabels[1] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[2];
            categoryLabels[2] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[3];
            categoryLabels[3] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[4];
            categoryLabels[4] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[5];
            categoryLabels[5] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[6];
            categoryLabels[6] = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm3"), ref resources)[7];
            // Item 4 of the "tRashmi" section is joined to minusText and "1" or "2" to name the
            // last two bars.
            categoryLabels[7] = AppState.ExpandLocalizedSections(resources.GetString("tRashmi"), ref resources)[4] + minusText + "1";
            categoryLabels[8] = AppState.ExpandLocalizedSections(resources.GetString("tRashmi"), ref resources)[4] + minusText + "2";

            // Indexes 1 to 9 of the chosen force array map to bars 0 to 8, so that array needs at
            // least ten entries.
            for (int i = 1; i < 10; i++)
            {
                if (ForceMode == 2)
                {
                    forceValues[i - 1] = GlobalFunction.ActiveSet.ForceZ[i];
                }
                else if (ForceMode == 3)
                {
                    forceValues[i - 1] = GlobalFunction.ActiveSet.ForcePlanetLatitude[i];
                }
            }

            FindMinMaxInterval(forceValues, out Max);

            // The axis is symmetric about zero with ten steps on each side. A largest magnitude of
            // 37 gives an axis from -40 to 40 in steps of 4; all-zero values give -1 to 1 in steps
            // of 0.1.
            Min = -Max;
            Interval = Max / 10;
            barCount = 9;

            Plot_LineGraph_MultiY2(Min, Max, Interval);
        }

        /// <summary>
        /// Draws forceValues the same way as the Sthanabala plot, but on the range passed in and
        /// with RenderFormattedAxes instead of the compact category axes.
        /// </summary>
        private void Plot_LineGraph_MultiY2(double min, double max, double interval)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle("");
            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(min);
            chart.SetYMax(max);
            chart.SetXStep(1);
            chart.SetYStep(interval);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderFormattedAxes(titleText, headerText, footerText, categoryLabels, 24, fontSet.Font8Family, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            if (chartType == 1)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.GetPolyline().Points.Add(new Point(i + 1, forceValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderBars(chart);
            }
            else if (chartType == 2)
            {
                for (int i = 0; i < barCount; i++)
                {
                    series.SetFillBrush(HighlightBrush);
                    series.GetPolyline().Points.Add(new Point(i + 0.5, forceValues[i]));
                }
                barRenderer.GetSeries().Add(series);
                barRenderer.RenderSteps(chart);
            }
        }

        /// <summary>
        /// Runs the force calculation and plots ForceX against ForceY as a scatter chart.
        /// </summary>
        public void RenderForceVectors()
        {
            Astrology LeoAstro = new Astrology();
            LeoAstro.CallForceCalc();

            ChangeScale12(GlobalFunction.ActiveSet.ForceX, GlobalFunction.ActiveSet.ForceY);
        }

        /// <summary>
        /// Runs the force calculation and converts each planet's distance and longitude into x and
        /// y points before plotting them.
        /// </summary>
        public void RenderPolarVectors()
        {
            Astrology LeoAstro = new Astrology();
            LeoAstro.CallForceCalc();

            double[] ForceX = new double[GlobalFunction.ActiveSet.ForcePlanetLongitude.Length];
            double[] ForceY = new double[GlobalFunction.ActiveSet.ForcePlanetLongitude.Length];

            for (int i = 0; i < GlobalFunction.ActiveSet.ForcePlanetLongitude.Length; i++)
            {
                // Multiplying by π/180 turns degrees into the radians Math.Cos and Math.Sin
                // expect: a distance of 2 at 90 degrees gives x ≈ 0, y = 2.
                ForceX[i] = (GlobalFunction.ActiveSet.ForceDistance[i] * Math.Cos(GlobalFunction.ActiveSet.ForcePlanetLongitude[i] * 0.017453292519943295));
                ForceY[i] = (GlobalFunction.ActiveSet.ForceDistance[i] * Math.Sin(GlobalFunction.ActiveSet.ForcePlanetLongitude[i] * 0.017453292519943295));
            }
            ChangeScale12(ForceX, ForceY);
        }

        /// <summary>
        /// Each axis gets its own symmetric bound from FindMinMaxInterval, with ten steps per side:
        /// x values up to 37 give an x-axis from -40 to 40 in steps of 4, whatever the y range.
        /// </summary>
        private void ChangeScale12(double[] TempForceX, double[] TempForceY)
        {
            double ForceXRht;
            double ForceYRht;

            FindMinMaxInterval(TempForceX, out ForceXRht);
            FindMinMaxInterval(TempForceY, out ForceYRht);

            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);
            chart.SetTitle("");
            chart.SetXMin(-ForceXRht);
            chart.SetXMax(ForceXRht);
            chart.SetYMin(-ForceYRht);
            chart.SetYMax(ForceYRht);
            chart.SetXStep(ForceXRht / 10);
            chart.SetYStep(ForceYRht / 10);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderScatterPlot(titleText, TempForceX, TempForceY, fontSet.Palette1, 16, fontSet.Font25Family, fontSet.Font25Family);
        }

        /// <summary>
        /// Loads strengths for the chosen level and labels nine bars with planetNames[1..9].
        /// planetNames needs at least ten entries, and gemPlanets at least nine.
        /// </summary>
        internal void RenderRemedies(byte level)
        {
            LoadRemedyStrengths(level);

            barCount = 9;
            categoryLabels = new string[gemPlanets.Length];

            FontFamily nDrawFont;

            for (int i = 0; i < 9; i++)
            {
                categoryLabels[i] = planetNames[i + 1];
            }
            nDrawFont = fontSet.Font8Family;

            Plot_BarGraph_Remedies(nDrawFont);
        }

        /// <summary>
        /// Level 0 plots the overall gem strengths, so barValues then shares the gemStrengths
        /// array. Level k of 1 or more takes column k - 1 from each planet's row: level 2 reads
        /// gemStrengthMatrix[i][1].
        /// </summary>
        private void LoadRemedyStrengths(byte level)
        {
            remedies = new Remedies();
            remedies.PlanetStrengthForGemSelection(ref gemStrengths, ref gemPlanets, ref gemStrengthMatrix, ref gemNames);

            barValues = new int[9];

            if (level == 0)
            {
                barValues = gemStrengths;
            }
            else
            {
                for (byte i = 0; i < 9; i++)
                {
                    barValues[i] = gemStrengthMatrix[i][level - 1];
                }
            }
        }

        /// <summary>
        /// Draws barValues as one series on a 0 to 100 axis. It sets only the title font and leaves
        /// whatever text titleText already holds.
        /// </summary>
        private void Plot_BarGraph_Remedies(FontFamily nDrawFont)
        {
            chartCanvas.Width = 800;
            chartCanvas.Height = 600;

            plotCanvas.Children.Clear();
            chartCanvas.Children.RemoveRange(1, chartCanvas.Children.Count - 1);

            chart = new ChartRenderer();
            barRenderer = new BarChartRenderer();
            series = new SeriesStyle();
            barRenderer.SetRenderMode(BarChartRenderer.RenderMode.Normal);

            chart.SetOverlayCanvas(plotCanvas);
            chart.SetPlotCanvas(chartCanvas);

            titleText.FontFamily = fontSet.Font9Family;
            titleText.FontSize = fontSet.Font9Size;

            chart.SetXMin(0);
            chart.SetXMax(barCount);
            chart.SetYMin(0);
            chart.SetYMax(100);
            chart.SetXStep(1);
            chart.SetYStep(10);
            chart.SetLineStyle(ChartRenderer.AxisStyle.Standard);
            chart.SetBorderBrush(BarBrush);
            chart.SetAxisBrush(LineBrush);
            chart.SetLabelBrush(AxisBrush);
            chart.SetTickBrush(GridBrush);
            chart.RenderCategoryAxes(titleText, headerText, footerText, categoryLabels, nDrawFont, 24, fontSet.Font25Family);

            barRenderer.GetSeries().Clear();

            series = new SeriesStyle();
            series.SetStrokeBrush(LineBrush);
            series.SetFillBrush(SeriesBrush);
            series.SetOpacity(0.85);

            for (int i = 0; i < barCount; i++)
            {
                series.GetPolyline().Points.Add(new Point(i + 1, barValues[i]));
            }
            barRenderer.GetSeries().Add(series);
            barRenderer.RenderBars(chart);
        }
    }
}
