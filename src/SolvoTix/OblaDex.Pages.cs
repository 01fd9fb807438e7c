using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Xps.Packaging;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// The report's pages, made with the program's chart and graph controls, and its output.
    /// The matching points and the planet and house strengths come from LeoCalc.ReportValues.
    /// </summary>
    public partial class OblaDex
    {
        public void SetLanguage(byte languageCode)
        {
            language = languageCode;
            rm = AppState.GetResourceManagerByCode(languageCode);
        }

        /// <summary>
        /// The order's colour scheme becomes the print set that every control reads in print mode.
        /// </summary>
        public void SetColorScheme(string colorScheme)
        {
            this.colorScheme = colorScheme;
            AppState.ChartFontSetPrint = AppState.BuildChartColorSet(colorScheme);
        }

        /// <summary>
        /// BuildChartFontSet fills the fonts of ChartFontSetDisplay and returns it. It is pointed at
        /// the print set for this one call, so the print colours from SetColorScheme keep the
        /// order's fonts, and the display set is put back afterwards.
        /// </summary>
        public void SetFontScheme(string fontScheme)
        {
            this.fontScheme = fontScheme;
            ThemeStyles display = AppState.ChartFontSetDisplay;
            AppState.ChartFontSetDisplay = AppState.ChartFontSetPrint;
            AppState.FontSchemeName = fontScheme;
            AppState.LoadFontSettings();
            AppState.ChartFontSetPrint = AppState.BuildChartFontSet();
            AppState.ChartFontSetDisplay = display;
        }

        /// <summary>
        /// Builds the report's pages into Pages: the first page with the people and the question
        /// beside a chart, then the pages of the product. AppState stores known product names
        /// lower-cased and its fallback as "Web-FreeKundliWeb", so the name is compared
        /// lower-cased; any other name gives the kundli pages.
        /// </summary>
        public void BuildPages(string productName)
        {
            Pages.Clear();
            string product = (productName ?? "").ToLowerInvariant();
            double width = pageSize.Width - 2 * PageMargin;
            bool matching = product == "web-freematching";

            StackPanel people = new StackPanel { Width = width * 0.5 };
            for (int i = 0; i < (matching ? 2 : 1) && i < AppState.PersonEntries.Count; i++)
            {
                people.Children.Add(Text(AppState.PersonEntries[i].GetValueText().Replace(",", ", "), true));
            }
            string comma = AppState.ExpandLocalizedSections(rm.GetString("Comma"), ref rm)[0] + " ";
            string[] planetNames = AppState.ExpandLocalizedSections(rm.GetString("AstroPlanetNm"), ref rm);
            string[] houseNames = AppState.ExpandLocalizedSections(rm.GetString("PrnChartHouseNoStr1"), ref rm);
            List<string> named = new List<string>();
            foreach (byte p in planets) named.Add(planetNames[p]);
            people.Children.Add(Text(category + "." + question + "  " + questionText, true));
            people.Children.Add(Text(string.Join(comma, named.ToArray()), false));
            named.Clear();
            // Slots that MainWindow could not parse stay 0 and name no house.
            foreach (byte h in houses) if (h > 0) named.Add(houseNames[h - 1]);
            people.Children.Add(Text(string.Join(comma, named.ToArray()), false));
            StackPanel top = new StackPanel { Orientation = Orientation.Horizontal };
            top.Children.Add(people);
            top.Children.Add(Chart(1, AppState.PackageCode, 0, width * 0.5, 0));
            AddPage(top);

            switch (product)
            {
                case "web-freematching":
                    StackPanel pair = new StackPanel { Orientation = Orientation.Horizontal };
                    pair.Children.Add(Chart(1, AppState.PackageCode, 0, width * 0.5, 0));
                    double boyMoon = LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[2];
                    pair.Children.Add(Chart(2, AppState.PackageCode, 0, width * 0.5, 0));
                    double[] koots = LeoCalc.ReportValues.Ashtakoot(boyMoon, LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[2]);
                    LeoBarPrintGraph match = PrintGraph(1);
                    match.SetMatchingInputs(Array.ConvertAll(koots, k => k.ToString()));
                    match.SetTotalMatchScore(koots[0] + koots[1] + koots[2] + koots[3] + koots[4] + koots[5] + koots[6] + koots[7]);
                    match.RenderAshtakootMatching();
                    AddPage(pair, Fit(match, width * 0.6));
                    break;
                case "web-freenumerology":
                    LeoBarPrintGraph life = PrintGraph(1);
                    life.RenderNumerologyLife(width, width * 0.6, (int)AppState.ChartFontSetPrint.Font8Size, 1, 1);
                    AddPage(Chart(1, 7, 86, width * 0.6, 0), life);
                    break;
                case "web-freelalkitab":
                    AddPage(Chart(1, 13, 65, width * 0.8, year));
                    break;
                default:
                    LeoChart birth = Chart(1, AppState.PackageCode, 0, width * 0.6, 0);
                    LeoDashaDisplay dasha = new LeoDashaDisplay();
                    dasha.SetLanguage(language);
                    dasha.SetPackageType(AppState.PackageCode);
                    dasha.SetSmallFontSize((int)AppState.ChartFontSetPrint.Font8Size);
                    dasha.SetLargeFontSize((int)AppState.ChartFontSetPrint.Font8Size);
                    dasha.SetDashaKindLight(0);
                    AddPage(birth, dasha);

                    LeoBarPrintGraph astrograph = PrintGraph(1);
                    LeoCalc.DtType start = new LeoCalc.DtType();
                    start.Day = 1;
                    start.Month = 1;
                    start.Year = year;
                    astrograph.SetBirthDate(start);
                    astrograph.LoadLabelsAndRender();
                    // Gem 0 is the first gem the calculation offers.
                    LeoBarPrintGraph gems = PrintGraph(1);
                    gems.RenderGemSelection(0, width, width * 0.6, (int)AppState.ChartFontSetPrint.Font8Size, 1, 1);
                    AddPage(Fit(astrograph, width * 0.75), gems);

                    int[][] bala = LeoCalc.ReportValues.Strengths(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree);
                    LeoBarGraph shad = BarGraph(start);
                    shad.SetIntValues(bala[0]);
                    shad.SetSecondIntValues(bala[1]);
                    shad.SetThirdIntValues(bala[2]);
                    shad.LoadShadBalGraph();
                    LeoBarGraph bhava = BarGraph(start);
                    bhava.SetBhavaValues(LeoCalc.ReportValues.Bhava(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[0], bala[2]));
                    bhava.LoadBhavbalaGraph();
                    AddPage(Fit(shad, width * 0.7), Fit(bhava, width * 0.7));
                    break;
            }

            for (int i = 0; i < Pages.Count; i++)
            {
                Finish(Pages[i], i + 1);
            }
        }

        /// <summary>
        /// Writes Document to Reports\&lt;order number&gt;.xps under the install directory. It runs
        /// synchronously, because the process exits as soon as BuildPrintView returns.
        /// </summary>
        public void WriteXps()
        {
            string folder = System.IO.Path.Combine(AppState.InstallDirectory, "Reports");
            Directory.CreateDirectory(folder);
            string file = System.IO.Path.Combine(folder, AppState.OrderNumber + ".xps");
            File.Delete(file);
            using (XpsDocument xps = new XpsDocument(file, FileAccess.ReadWrite))
            {
                XpsDocument.CreateXpsDocumentWriter(xps).Write(Document);
            }
        }

        /// <summary>
        /// Makes the order's person 1 or 2 the active set and calculates its positions.
        /// </summary>
        private static void Use(int person)
        {
            AppState.SelectClientSet(person);
            LeoCalc.GlobalFunction.ActiveSet = AppState.CurrentSet;
            new LeoCalc.Astronomy().SetAstroData();
        }

        /// <summary>
        /// A chart of person 1 or 2 drawn in print colours. varshYear is the Lal Kitab year
        /// (GlobalFunction.LKVarshYear), 0 for every other chart.
        /// </summary>
        private LeoChart Chart(int person, byte package, byte mode, double size, short varshYear)
        {
            Use(person);
            LeoChart chart = new LeoChart();
            chart.HasBackground = true;
            chart.SetChartName(colorScheme);
            chart.SetChartTag(fontScheme);
            chart.SetPackageType(package);
            chart.SetLanguageCode(language);
            chart.SetVariant(0);
            chart.SetVarshYear(varshYear);
            chart.SetChartWidth(size);
            chart.SetChartHeight(size);
            chart.SetChartStyle(LeoCalc.GlobalFunction.OptChartStyle);
            chart.SetChartMode(mode);
            return chart;
        }

        private LeoBarPrintGraph PrintGraph(int chartMode)
        {
            LeoBarPrintGraph graph = new LeoBarPrintGraph();
            graph.SetCustomSchemaName(fontScheme);
            graph.SetPackageType(AppState.PackageCode);
            graph.SetChartMode(chartMode);
            graph.SetCultureCode(language);
            return graph;
        }

        /// <summary>
        /// A strength graph; its title names the report year, which it reads from the date.
        /// </summary>
        private LeoBarGraph BarGraph(DtType start)
        {
            LeoBarGraph graph = new LeoBarGraph();
            graph.SetBirthData(start);
            graph.SetPackageType(AppState.PackageCode);
            graph.SetChartType(1);
            graph.SetResourceKey(language);
            return graph;
        }

        private static Viewbox Fit(UIElement element, double height)
        {
            return new Viewbox { Child = element, Height = height, Stretch = Stretch.Uniform };
        }

        private static TextBlock Text(string text, bool heading)
        {
            return new TextBlock
            {
                Text = text,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 0, 8, 8),
                FontFamily = heading ? AppState.ChartFontSetPrint.Font9Family : AppState.ChartFontSetPrint.Font8Family,
                FontSize = heading ? AppState.ChartFontSetPrint.Font9Size : AppState.ChartFontSetPrint.Font8Size,
                Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3)
            };
        }

        private void AddPage(params UIElement[] items)
        {
            FixedPage page = new FixedPage { Width = pageSize.Width, Height = pageSize.Height };
            StackPanel body = new StackPanel { Width = pageSize.Width - 2 * PageMargin };
            foreach (UIElement item in items)
            {
                body.Children.Add(item);
            }
            Put(page, body, PageMargin, PageMargin);
            Pages.Add(page);
        }

        private static void Put(FixedPage page, UIElement element, double left, double top)
        {
            FixedPage.SetLeft(element, left);
            FixedPage.SetTop(element, top);
            page.Children.Add(element);
        }

        /// <summary>
        /// Adds the border, the astrologer's name and the page number, then lays the page out so
        /// it can be written. A border image of that name in the chart border folder is stretched
        /// round the page; otherwise a frame is drawn. "None" or no name gives no border.
        /// </summary>
        private void Finish(FixedPage page, int number)
        {
            if (border != "" && border != "None")
            {
                string image = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + border + ".png";
                FrameworkElement frame = File.Exists(image)
                    ? (FrameworkElement)new Image { Source = new BitmapImage(new Uri(image)), Stretch = Stretch.Fill }
                    : new Rectangle { StrokeThickness = 1.5, Stroke = new SolidColorBrush(AppState.ChartFontSetPrint.Color31) };
                frame.Width = pageSize.Width - PageMargin;
                frame.Height = pageSize.Height - PageMargin;
                FixedPage.SetLeft(frame, PageMargin / 2);
                FixedPage.SetTop(frame, PageMargin / 2);
                page.Children.Insert(0, frame);  // behind the page's content
            }
            double bottom = pageSize.Height - PageMargin / 2 - 2 * AppState.ChartFontSetPrint.Font8Size;
            Put(page, Text(astrologer, false), PageMargin, bottom);
            TextBlock pageNumber = Text(number.ToString(), false);
            pageNumber.Width = pageSize.Width - 2 * PageMargin;
            pageNumber.TextAlignment = CenterPageNumbers ? TextAlignment.Center : TextAlignment.Right;
            Put(page, pageNumber, PageMargin, bottom);
            page.Measure(pageSize);
            page.Arrange(new Rect(pageSize));
            page.UpdateLayout();
        }
    }
}
