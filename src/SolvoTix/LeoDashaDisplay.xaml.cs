/*
 * Shows a dasha table built from the number array that LeoCalc.Dashas fills, either as a clickable
 * on-screen grid or as a plainer print grid, and also offers text and inline summaries of its
 * header. Callers set modes, fonts and language through the Set methods. RefreshDashaFull or
 * RefreshDashaLight then runs the calculator only when displayMode is 0 and rebuilds contentGrid.
 * Both builders turn the even slots 20..44 into date and time strings and pick name tables by
 * dashaKind. They then lay out a caption row, a start row and an end row, followed by data rows.
 * LoadLanguage must run before any build, and the summary methods overwrite language, viewMode and
 * dashaKind.
 */
namespace SolvoTix
{
    using System;
    using System.Resources;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// Interaction logic for LeoDashaDisplay.xaml
    /// </summary>
    public sealed partial class LeoDashaDisplay : UserControl, IComponentConnector
    {
        /// <summary>
        /// <see cref="int" />
        /// </summary>
        private int dashaKind;
        /// <summary>
        /// <see cref="LeoCalc.Dashas" />
        /// </summary>
        private LeoCalc.Dashas dashaCalculator;
        /// <summary>
        /// <see cref="short" />
        /// </summary>
        private short calcMode;
        /// <summary>
        /// <see cref="LeoCalc.DtType" />
        /// </summary>
        private LeoCalc.DtType dateType;
        /// <summary>
        /// <see cref="double" />[]
        /// </summary>
        private double[] dashaValues;
        /// <summary>
        /// <see cref="sbyte" />
        /// </summary>
        private sbyte subMode;
        /// <summary>
        /// <see cref="string" />
        /// </summary>
        private string[] headerNames;
        /// <summary>
        /// <see cref="string" />
        /// </summary>
        private string[] rowNames;
        /// <summary>
        /// <see cref="string" />
        /// </summary>
        private string[] dates;
        /// <summary>
        /// <see cref="string" />
        /// </summary>
        private string[] times;
        /// <summary>
        /// <see cref="byte" />
        /// </summary>
        private byte viewMode;
        /// <summary>
        /// <see cref="int" />
        /// </summary>
        private int dashaCount;
        /// <summary>
        /// <see cref="int" />
        /// </summary>
        private int smallFontSize;
        /// <summary>
        /// <see cref="int" />
        /// </summary>
        private int largeFontSize;
        /// <summary>
        /// <see cref="bool" />
        /// </summary>
        private bool showGrid;
        /// <summary>
        /// <see cref="double" />
        /// </summary>
        private double leftMargin;
        /// <summary>
        /// <see cref="double" />
        /// </summary>
        private double rightMargin;
        /// <summary>
        /// <see cref="byte" />
        /// </summary>
        private byte packageType;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] planetNames;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] planetNames3;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] planetNames2;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] rasiNames3;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] rasiNames;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] yoginiNames;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] yoginiNames1;
        /// <summary>
        /// <see cref="string" />[]
        /// </summary>
        private string[] dashaLabels;
        /// <summary>
        /// <see cref="string" />
        /// </summary>
        private string separatorText;
        /// <summary>
        /// <see cref="byte" />
        /// </summary>
        private byte language;
        /// <summary>
        /// <see cref="byte" />
        /// </summary>
        private byte displayMode;
        /// <summary>
        /// <see cref="ThemeStyles" />
        /// </summary>
        private ThemeStyles styles;
        /// <summary>
        /// <see cref="ResourceManager" />
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// Initializes a new instance of the <see cref="LeoDashaDisplay" /> class.
        /// </summary>
        public LeoDashaDisplay()
        {
            // dashaValues is not created here. It is passed by ref to CallDashaCalc, so it holds
            // data only after a calculator call, and every builder reads it at fixed slots up to
            // 44.
            this.InitializeComponent();
            this.dashaCalculator = new LeoCalc.Dashas();
            // Each of the four arrays gets 13 entries. That matches the 13 even slots 20..44 read
            // into dates and times, and the name index range 0..12 used for headers and rows.
            this.headerNames = new string[13];
            this.rowNames = new string[13];
            this.dates = new string[13];
            this.times = new string[13];
            // With the default view mode 2, the builders take the non-1 branch. The caption is
            // then the single name at slot 15, and the start and end rows show dates without
            // times, since 2 is not above 3.
            this.viewMode = 2;
            // Both print sizes start at 12. Only BuildPrintTable reads them; the on-screen table
            // takes its sizes from styles instead.
            this.smallFontSize = 12;
            this.largeFontSize = 12;
        }
        /// <summary>
        /// <see cref="GetDateType" />
        /// </summary>
        /// <returns><see cref="LeoCalc.DtType" /></returns>
        public LeoCalc.DtType GetDateType()
        {
            return this.dateType;
        }
        /// <summary>
        /// <see cref="SetDateType" />
        /// </summary>
        /// <param name="value"><see cref="LeoCalc.DtType" /></param>
        public void SetDateType(LeoCalc.DtType value)
        {
            // Only the calcMode 2 branch of the refresh methods passes dateType to the calculator.
            // Setting it does not trigger a refresh.
            this.dateType = value;
        }
        /// <summary>
        /// <see cref="RefreshDashaFull" />
        /// </summary>
        public void RefreshDashaFull()
        {
            // With any displayMode other than 0 the calculator is skipped. The table is then
            // rebuilt from the dashaValues and dashaCount left by the previous call, or by a
            // summary method that ran since.
            if (this.displayMode == 0)
            {
                // calcMode picks the CallDashaCalc overload: 1 passes calcMode and subMode, 2 also
                // passes dateType, 0 passes only subMode, and any other value passes only viewMode
                // and dashaKind. Each overload takes dashaValues and dashaCount by ref, and the
                // table builder then reads them.
                if (this.calcMode == 1)
                {
                    this.dashaCalculator.CallDashaCalc(this.calcMode, this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else if (this.calcMode == 2)
                {
                    this.dashaCalculator.CallDashaCalc(this.dateType, this.calcMode, this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else if (this.calcMode == 0)
                {
                    this.dashaCalculator.CallDashaCalc(this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else
                {
                    this.dashaCalculator.CallDashaCalc(this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
            }
            // Runs whether or not the calculator ran. The on-screen builder wraps cells in
            // clickable borders and uses the display font set.
            this.BuildDisplayTable();
        }
        /// <summary>
        /// <see cref="RefreshDashaLight" />
        /// </summary>
        public void RefreshDashaLight()
        {
            // As in RefreshDashaFull, calcMode 2 passes dateType, and any value outside 0..2
            // falls to the last overload.
            if (this.displayMode == 0)
            {
                if (this.calcMode == 1)
                {
                    this.dashaCalculator.CallDashaCalc(this.calcMode, this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else if (this.calcMode == 2)
                {
                    this.dashaCalculator.CallDashaCalc(this.dateType, this.calcMode, this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else if (this.calcMode == 0)
                {
                    this.dashaCalculator.CallDashaCalc(this.subMode, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
                else
                {
                    this.dashaCalculator.CallDashaCalc(this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
                }
            }
            // The result goes to the print builder, which places text blocks directly in the grid
            // and uses the print colours and the two print font sizes.
            this.BuildPrintTable();
        }
        /// <summary>
        /// <see cref="FormatDateTime" />
        /// </summary>
        /// <param name="value"><see cref="double" /></param>
        /// <param name="date"><see cref="string" /></param>
        /// <param name="time"><see cref="string" /></param>
        internal void FormatDateTime(double value, out string date, out string time)
        {
            // An exact match on this one value yields the fixed strings "00/00/0000" and "00:00".
            // BuildDisplayTable later compares dates against "00/00/0000" to blank a row name, so
            // the literal here and the literal there must stay in step.
            if (value == -9.999999999E+09)
            {
                date = "00/00/0000";
                time = "00:00";
            }
            else
            {
                // Any other number, including 0, is converted through LeoCalc date and time types.
                this.ConvertToDateTime(value, out date, out time);
            }
        }
        /// <summary>
        /// <see cref="ConvertToDateTime" />
        /// </summary>
        /// <param name="value"><see cref="double" /></param>
        /// <param name="date"><see cref="string" /></param>
        /// <param name="time"><see cref="string" /></param>
        private void ConvertToDateTime(double value, out string date, out string time)
        {
            // The same number feeds both a date value and a time value, so the date and time of
            // one entry always come from one source value. The text formats are whatever DateToStr
            // and TimeToStr produce.
            LeoCalc.DtType dateValue = new LeoCalc.DtType();
            LeoCalc.TmType timeValue = new LeoCalc.TmType();
            dateValue.NumToDateType(value);
            timeValue.NumToTimeType(value);
            date = dateValue.DateToStr();
            time = timeValue.TimeToStr();
        }
        /// <summary>
        /// <see cref="BuildDisplayTable" />
        /// </summary>
        private void BuildDisplayTable()
        {
            // The table is built from scratch on each call. Children and row definitions are
            // cleared while column definitions are left as they are. Rows are then added in order:
            // caption in row 0, start in row 1, end in row 2, and data rows from row 3.
            int fontSize = default(int);
            this.contentGrid.Children.Clear();
            this.contentGrid.RowDefinitions.Clear();
            Border cell = default(Border);
            TextBlock text = new TextBlock();
            // row starts at -1 and is incremented before each new row. So the first row added is
            // 0, and row always holds the index of the last row added; the grid line calls at the
            // end depend on that.
            int row = -1;
            int i = default(int);
            int index = 0;
            // Slots 20, 22, ..., 44 give 13 values mapped to dates[0..12]. For example, slot 20
            // goes to index 0, slot 30 to index 5 and slot 44 to index 12, so dashaValues needs at
            // least 45 entries.
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            // Name tables are chosen by dashaKind: kind 7 fills entries 1..8, kinds 8 and 9 fill
            // 1..12, and every other kind fills 0..12. Entries not filled keep whatever an earlier
            // call left there, or null on first use.
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    // Entry i takes source i - 1, so the one-based indices stored in dashaValues
                    // line up with the zero-based name arrays. For example, i = 1 reads
                    // yoginiNames[0].
                    this.rowNames[i] = this.yoginiNames[checked(i - 1)];
                    // Below viewMode 3, headers take yoginiNames1 while rows take yoginiNames.
                    // From 3 on, both take yoginiNames, and the rasi and planet branches follow
                    // the same pattern.
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.yoginiNames1[checked(i - 1)];
                    }
                    else
                    {
                        this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                    }
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.rowNames[i] = this.rasiNames3[checked(i - 1)];
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.rasiNames[checked(i - 1)];
                    }
                    else
                    {
                        this.headerNames[i] = this.rasiNames3[checked(i - 1)];
                    }
                }
            }
            else
            {
                // Here both arrays are copied index for index with no shift, so planetNames3 and
                // planetNames must each have at least 13 entries.
                for (i = 0; (i <= 12); i++)
                {
                    this.rowNames[i] = this.planetNames3[i];
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.planetNames[i];
                    }
                    else
                    {
                        this.headerNames[i] = this.planetNames3[i];
                    }
                }
            }
            // Languages 0 and 11 keep Font22Size, and any other language uses 3 less; for example,
            // 16 becomes 13. The checked cast truncates, so 15.5 - 3 = 12.5 gives 12, and it
            // throws OverflowException for a value outside int range.
            if ((this.language == 0) || (this.language == 11))
            {
                fontSize = checked((int)this.styles.Font22Size);
            }
            else
            {
                fontSize = checked((int)(this.styles.Font22Size - 3d));
            }
            int lastIndex = default(int);
            Run run = default(Run);
            string caption = "";
            GridSplitter splitter = default(GridSplitter);
            int columns = default(int);
            // This branch builds one line of seven runs: the name at headerNames[slot 14], then
            // slots 6, 7 and 8, each followed by dashaLabels[1], [2] and [3]. For slot 14 = 3 and
            // slots 6..8 = 5, 2, 11, the line reads headerNames[3], 5, label 1, 2, label 2, 11,
            // label 3.
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                // The checked cast truncates slot 14 and throws on overflow. The result must be a
                // valid headerNames index, 0..12, and one that the name setup above filled.
                i = checked((int)this.dashaValues[14]);
                caption = this.headerNames[i];
                caption += " ";
                run = new Run();
                run.FontFamily = this.styles.Font22Family;
                run.Text = caption;
                run.FontSize = this.styles.Font22Size;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                // Numbers use Font25Family at the language-adjusted fontSize, while names and
                // labels keep Font22Family at the full Font22Size. double.ToString follows the
                // current culture, so 2.5 may show as 2,5.
                caption = this.dashaValues[6].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)fontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[1] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font22Family;
                run.Text = caption;
                run.FontSize = this.styles.Font22Size;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                caption = this.dashaValues[7].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)fontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[2] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font22Family;
                run.Text = caption;
                run.FontSize = this.styles.Font22Size;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                caption = this.dashaValues[8].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)fontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[3];
                run = new Run();
                run.FontFamily = this.styles.Font22Family;
                run.Text = caption;
                run.FontSize = this.styles.Font22Size;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
            }
            else
            {
                // Higher view modes join more headerNames: mode 3 joins slots 15 and 16, mode 4
                // adds slot 17, and mode 5 adds slot 18, each joined by separatorText. Any other
                // viewMode, including 1 with dashaKind 11, shows the name at slot 15 alone.
                caption = this.separatorText;
                switch (this.viewMode)
                {
                    case 3:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]];
                        break;
                    case 4:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]] + this.separatorText + this.headerNames[(int)this.dashaValues[17]];
                        break;
                    case 5:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]] + this.separatorText + this.headerNames[(int)this.dashaValues[17]] + this.separatorText + this.headerNames[(int)this.dashaValues[18]];
                        break;
                    default:
                        caption = this.headerNames[(int)this.dashaValues[15]];
                        break;
                }

                // The caption is one run in Font22Family at the full Font22Size. Its size does not
                // follow the language rule that numbers use.
                run = new Run();
                run.FontFamily = this.styles.Font22Family;
                run.Text = caption;
                run.FontSize = this.styles.Font22Size;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.Inlines.Add(run);
            }
            // Row 0 holds the caption cell, spanning both columns.
            this.contentGrid.RowDefinitions.Add(new RowDefinition());
            row++;
            cell = new Border();
            // Every cell in this table gets the same PreviewMouseLeftButtonUp handler and a hand
            // cursor.
            cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
            cell.Cursor = Cursors.Hand;
            // Tag holds the one-based row number, here 1 for the caption row, so the handler can
            // tell rows apart through the sender's Tag.
            cell.Tag = checked(row + 1);
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, 0);
            Grid.SetColumnSpan(cell, 2);
            text.HorizontalAlignment = HorizontalAlignment.Center;
            cell.Child = text;
            this.contentGrid.Children.Add(cell);
            // A 0.5-high GridSplitter, stretched and aligned to the bottom of the row, draws a
            // thin rule under the caption in Color31. The same pattern closes the start and end
            // block below.
            splitter = new GridSplitter();
            splitter.Height = 0.5;
            splitter.Background = new SolidColorBrush(AppState.ChartFontSetDisplay.Color31);
            splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
            splitter.VerticalAlignment = VerticalAlignment.Bottom;
            Grid.SetRow(splitter, row);
            Grid.SetColumn(splitter, 0);
            Grid.SetColumnSpan(splitter, 2);
            this.contentGrid.Children.Add(splitter);
            // lastIndex picks which dates entry is shown as the end date and also caps the data
            // rows. It defaults to dashaCount; dashaKind 8 forces 12, and dashaKind 11 above
            // viewMode 1 forces 3. It must stay within 0..12, because dates has 13 entries.
            lastIndex = this.dashaCount;
            if (this.dashaKind == 8)
            {
                lastIndex = 12;
            }
            else if (((this.dashaKind == 11) & (this.viewMode > 1)))
            {
                lastIndex = 3;
            }
            // Up to viewMode 3 the start and end rows show dates only. Above 3 they append the
            // time with one space, as dates[0] + " " + times[0].
            if (this.viewMode <= 3)
            {
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                cell = new Border();
                cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                cell.Cursor = Cursors.Hand;
                cell.Tag = checked(row + 1);
                text.FontSize = (double)fontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, 0);
                Grid.SetColumnSpan(cell, 2);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                // Row 1 shows dates[0], the value taken from slot 20.
                text.Text = this.dates[0];
                cell.Child = text;
                this.contentGrid.Children.Add(cell);
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                cell = new Border();
                cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                cell.Cursor = Cursors.Hand;
                cell.Tag = checked(row + 1);
                text.FontSize = (double)fontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, 0);
                Grid.SetColumnSpan(cell, 2);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                // Row 2 shows dates[lastIndex]. For example, with dashaCount 9 and kind 0 that is
                // the value from slot 20 + 2 * 9 = 38. The bottom margin of 2 keeps the text off
                // the rule below.
                text.Text = this.dates[lastIndex];
                text.Margin = new Thickness(0, 0, 0, 2);
                cell.Child = text;
                this.contentGrid.Children.Add(cell);
            }
            else
            {
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                cell = new Border();
                cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                cell.Cursor = Cursors.Hand;
                cell.Tag = checked(row + 1);
                text.FontSize = (double)fontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, 0);
                Grid.SetColumnSpan(cell, 2);
                text.Text = this.dates[0] + " " + this.times[0];
                cell.Child = text;
                this.contentGrid.Children.Add(cell);
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color3);
                text.FontSize = (double)fontSize;
                text.FontFamily = this.styles.Font25Family;
                cell = new Border();
                cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                cell.Cursor = Cursors.Hand;
                cell.Tag = checked(row + 1);
                Grid.SetRow(cell, row);
                Grid.SetColumn(cell, 0);
                Grid.SetColumnSpan(cell, 2);
                text.Text = this.dates[lastIndex] + " " + this.times[lastIndex];
                text.Margin = new Thickness(0, 0, 0, 2);
                cell.Child = text;
                this.contentGrid.Children.Add(cell);
            }
            // This second rule closes the caption, start and end block, so data rows begin at row
            // 3. The grid line helpers are called with start row 3 for that reason.
            splitter = new GridSplitter();
            splitter.Height = 0.5;
            splitter.Background = new SolidColorBrush(AppState.ChartFontSetDisplay.Color31);
            splitter.HorizontalAlignment = HorizontalAlignment.Stretch;
            splitter.VerticalAlignment = VerticalAlignment.Bottom;
            Grid.SetRow(splitter, row);
            Grid.SetColumn(splitter, 0);
            Grid.SetColumnSpan(splitter, 2);
            this.contentGrid.Children.Add(splitter);
            // Data rows start at dates index 1. The row for index k pairs the name slot 19 + 2k
            // with dates[k], whose value came from slot 20 + 2k. For k = 1 that is name slot 21
            // and date slot 22.
            index = 1;
            // Data dates use Font23Size with the same language rule as the caption: languages 0
            // and 11 keep the size, and the others lose 3.
            if ((this.language == 0) || (this.language == 11))
            {
                fontSize = checked((int)this.styles.Font23Size);
            }
            else
            {
                fontSize = checked((int)(this.styles.Font23Size - 3d));
            }
            // The loop runs at most 12 times, over slots 21..43. The break below stops it earlier
            // once index passes dashaCount or lastIndex. For example, with dashaCount 5, rows for
            // indices 1..5 are added and the loop ends after five passes.
            for (i = 21; (i <= 43); i += 2)
            {
                // The two branches differ only in the right-hand cell: up to viewMode 3 it shows
                // the date, and above 3 the date and the time.
                if (this.viewMode <= 3)
                {
                    this.contentGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Left;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    // leftMargin and rightMargin come from SetGridEnabled or SetLeftMargin and
                    // SetRightMargin. They are read here during the build, so they must be set
                    // before the refresh to take effect.
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 0);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color5);
                    text.FontSize = this.styles.Font21Size;
                    text.FontFamily = this.styles.Font21Family;
                    cell = new Border();
                    cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                    cell.Cursor = Cursors.Hand;
                    cell.Tag = checked(row + 1);
                    Grid.SetRow(cell, row);
                    Grid.SetColumn(cell, 0);
                    // The name is left blank when the row's date is the zero date from
                    // FormatDateTime, or equals the text of ActiveSet.DOB. The date cell is still
                    // shown. The test compares strings, so it depends on DateToStr producing the
                    // same text for both values.
                    if ((this.dates[index] != "00/00/0000") && (this.dates[index] != LeoCalc.GlobalFunction.ActiveSet.DOB.DateToStr()))
                    {
                        // Slot i is truncated to an int index into rowNames. For dashaKind 7, only
                        // indices 1..8 were filled above, and for kinds 8 and 9 only 1..12.
                        text.Text = this.rowNames[(int)this.dashaValues[i]];
                    }
                    else
                    {
                        text.Text = "";
                    }
                    cell.Child = text;
                    this.contentGrid.Children.Add(cell);
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Right;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 0);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
                    text.FontSize = (double)fontSize;
                    text.FontFamily = this.styles.Font25Family;
                    cell = new Border();
                    cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                    cell.Cursor = Cursors.Hand;
                    cell.Tag = checked(row + 1);
                    Grid.SetRow(cell, row);
                    // Column 1 holds the date, right aligned, in Font25Family at the Font23-based
                    // size and in Color10. Column 0 holds the name in the Font21 family and size,
                    // in Color5.
                    Grid.SetColumn(cell, 1);
                    text.Text = this.dates[index];
                    cell.Child = text;
                    this.contentGrid.Children.Add(cell);
                }
                else
                {
                    this.contentGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Left;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 0);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color5);
                    text.FontSize = this.styles.Font21Size;
                    text.FontFamily = this.styles.Font21Family;
                    cell = new Border();
                    cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                    cell.Cursor = Cursors.Hand;
                    cell.Tag = checked(row + 1);
                    Grid.SetRow(cell, row);
                    Grid.SetColumn(cell, 0);
                    if ((this.dates[index] != "00/00/0000") && (this.dates[index] != LeoCalc.GlobalFunction.ActiveSet.DOB.DateToStr()))
                    {
                        text.Text = this.rowNames[(int)this.dashaValues[i]];
                    }
                    else
                    {
                        text.Text = "";
                    }
                    cell.Child = text;
                    this.contentGrid.Children.Add(cell);
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Right;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 0);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
                    text.FontSize = (double)fontSize;
                    text.FontFamily = this.styles.Font25Family;
                    cell = new Border();
                    cell.PreviewMouseLeftButtonUp += this.OnCellMouseUp;
                    cell.Cursor = Cursors.Hand;
                    cell.Tag = checked(row + 1);
                    Grid.SetRow(cell, row);
                    Grid.SetColumn(cell, 1);
                    text.Text = this.dates[index] + " " + this.times[index];
                    cell.Child = text;
                    this.contentGrid.Children.Add(cell);
                }
                // index advances after the row is added, so the check sees the next index. For
                // example, with dashaCount 5, index becomes 6 after the fifth row and the loop
                // breaks.
                index++;
                // Both limits are checked on every pass with a non-short-circuit or, and the loop
                // stops as soon as either limit is passed.
                if ((index > this.dashaCount) | (index > lastIndex))
                {
                    break;
                }
            }
            // A single column line at the right edge of column 0 separates names from dates.
            columns = 1;
            // Column lines start at row 3, the first data row, with a span of row + 1. Row lines
            // run from row 3 to row - 1 across two columns, so the last data row gets no
            // underline; with row 11, lines sit under rows 3 through 10. Both helpers add nothing
            // unless showGrid is set.
            this.AddDisplayColumnLines(ref this.contentGrid, 3, row + 1, columns);
            this.AddDisplayRowLines(ref this.contentGrid, 3, columns + 1, row);
        }
        /// <summary>
        /// <see cref="OnCellMouseUp" />
        /// </summary>
        /// <param name="sender"><see cref="object" /></param>
        /// <param name="args"><see cref="MouseButtonEventArgs" /></param>
        private void OnCellMouseUp(object sender, MouseButtonEventArgs args)
        {
        }
        /// <summary>
        /// <see cref="BuildPrintTable" />
        /// </summary>
        private void BuildPrintTable()
        {
            // This builds the print form of the same layout, with the same data slots and name
            // tables. Text blocks go straight into the grid, without border wrappers, click
            // handlers or Tag. Colours come from ChartFontSetPrint, and sizes come from
            // smallFontSize and largeFontSize instead of the styles sizes with the language rule.
            this.contentGrid.Children.Clear();
            this.contentGrid.RowDefinitions.Clear();
            TextBlock text = new TextBlock();
            int row = -1;
            int i = default(int);
            int index = 0;
            // Same slot mapping as on screen: slot 20 + 2k becomes dates[k] and times[k], for k
            // from 0 to 12.
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    this.rowNames[i] = this.yoginiNames[checked(i - 1)];
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.yoginiNames1[checked(i - 1)];
                    }
                    else
                    {
                        this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                    }
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.rowNames[i] = this.rasiNames3[checked(i - 1)];
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.rasiNames[checked(i - 1)];
                    }
                    else
                    {
                        this.headerNames[i] = this.rasiNames3[checked(i - 1)];
                    }
                }
            }
            else
            {
                for (i = 0; (i <= 12); i++)
                {
                    this.rowNames[i] = this.planetNames3[i];
                    if (this.viewMode < 3)
                    {
                        this.headerNames[i] = this.planetNames[i];
                    }
                    else
                    {
                        this.headerNames[i] = this.planetNames3[i];
                    }
                }
            }
            int lastIndex = default(int);
            Run run = new Run();
            string caption = "";
            int[] lineRows = default(int[]);
            Border line = default(Border);
            int columns = default(int);
            byte mode = default(byte);
            // The caption parts match the display table. Names and labels use Font8Family at
            // smallFontSize, and numbers use Font25Family at largeFontSize.
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                i = checked((int)this.dashaValues[14]);
                caption = this.headerNames[i];
                caption += " ";
                run = new Run();
                run.FontFamily = this.styles.Font8Family;
                run.Text = caption;
                run.FontSize = (double)this.smallFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaValues[6].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)this.largeFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[1] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font8Family;
                run.Text = caption;
                run.FontSize = (double)this.smallFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaValues[7].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)this.largeFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[2] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font8Family;
                run.Text = caption;
                run.FontSize = (double)this.smallFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaValues[8].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)this.largeFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
                caption = this.dashaLabels[3];
                run = new Run();
                run.FontFamily = this.styles.Font8Family;
                run.Text = caption;
                run.FontSize = (double)this.smallFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
            }
            else
            {
                caption = this.separatorText;
                // viewMode is copied to a local before the switch. The mapping of modes to slots
                // 15..18 matches BuildDisplayTable.
                mode = this.viewMode;
                switch (mode)
                {
                    case 3:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]];
                        break;
                    case 4:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]] + this.separatorText + this.headerNames[(int)this.dashaValues[17]];
                        break;
                    case 5:
                        caption = this.headerNames[(int)this.dashaValues[15]] + this.separatorText + this.headerNames[(int)this.dashaValues[16]] + this.separatorText + this.headerNames[(int)this.dashaValues[17]] + this.separatorText + this.headerNames[(int)this.dashaValues[18]];
                        break;
                    default:
                        caption = this.headerNames[(int)this.dashaValues[15]];
                        break;
                }

                run = new Run();
                run.FontFamily = this.styles.Font8Family;
                run.Text = caption;
                run.FontSize = (double)this.smallFontSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Inlines.Add(run);
            }
            // The caption text block sits directly in row 0 with a bottom margin of 2. The two
            // borders added after the data loop draw the rules instead of splitters.
            this.contentGrid.RowDefinitions.Add(new RowDefinition());
            row++;
            Grid.SetRow(text, row);
            Grid.SetColumn(text, 0);
            Grid.SetColumnSpan(text, 2);
            text.HorizontalAlignment = HorizontalAlignment.Center;
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Margin = new Thickness(0, 0, 0, 2);
            this.contentGrid.Children.Add(text);
            // Same end-date rule as the display table: dashaCount by default, 12 for kind 8, and 3
            // for kind 11 above viewMode 1.
            lastIndex = this.dashaCount;
            if (this.dashaKind == 8)
            {
                lastIndex = 12;
            }
            else if (((this.dashaKind == 11) & (this.viewMode > 1)))
            {
                lastIndex = 3;
            }
            if (this.viewMode <= 3)
            {
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.FontSize = (double)this.largeFontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                Grid.SetColumnSpan(text, 2);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Text = this.dates[0];
                this.contentGrid.Children.Add(text);
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.FontSize = (double)this.largeFontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                Grid.SetColumnSpan(text, 2);
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.Text = this.dates[lastIndex];
                text.Margin = new Thickness(0, 0, 0, 2);
                this.contentGrid.Children.Add(text);
            }
            else
            {
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.FontSize = (double)this.largeFontSize;
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                Grid.SetColumnSpan(text, 2);
                text.Text = this.dates[0] + " " + this.times[0];
                this.contentGrid.Children.Add(text);
                this.contentGrid.RowDefinitions.Add(new RowDefinition());
                row++;
                text = new TextBlock();
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.FontSize = (double)this.largeFontSize;
                text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color3);
                text.FontFamily = this.styles.Font25Family;
                Grid.SetRow(text, row);
                Grid.SetColumn(text, 0);
                Grid.SetColumnSpan(text, 2);
                text.Text = this.dates[lastIndex] + " " + this.times[lastIndex];
                text.Margin = new Thickness(0, 0, 0, 2);
                this.contentGrid.Children.Add(text);
            }
            index = 1;
            // The data loop matches the screen version, but the name is never blanked for the zero
            // date or ActiveSet.DOB, so every row shows the rowNames entry at its slot.
            for (i = 21; (i <= 43); i += 2)
            {
                if (this.viewMode <= 3)
                {
                    this.contentGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Left;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    // Data cells here get a bottom margin of 2, which spaces the printed rows
                    // apart; the display table uses 0.
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 2);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color5);
                    text.FontSize = (double)this.smallFontSize;
                    text.FontFamily = this.styles.Font3Family;
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, 0);
                    text.Text = this.rowNames[(int)this.dashaValues[i]];
                    this.contentGrid.Children.Add(text);
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Right;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 2);
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                    text.FontSize = (double)this.largeFontSize;
                    text.FontFamily = this.styles.Font25Family;
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, 1);
                    text.Text = this.dates[index];
                    this.contentGrid.Children.Add(text);
                }
                else
                {
                    this.contentGrid.RowDefinitions.Add(new RowDefinition());
                    row++;
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Left;
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 2);
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color5);
                    text.FontSize = (double)this.smallFontSize;
                    text.FontFamily = this.styles.Font3Family;
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, 0);
                    text.Text = this.rowNames[(int)this.dashaValues[i]];
                    this.contentGrid.Children.Add(text);
                    text = new TextBlock();
                    text.HorizontalAlignment = HorizontalAlignment.Right;
                    text.Margin = new Thickness(this.leftMargin, 0, this.rightMargin, 2);
                    text.VerticalAlignment = VerticalAlignment.Center;
                    text.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                    text.FontSize = (double)this.largeFontSize;
                    text.FontFamily = this.styles.Font25Family;
                    Grid.SetRow(text, row);
                    Grid.SetColumn(text, 1);
                    text.Text = this.dates[index] + " " + this.times[index];
                    this.contentGrid.Children.Add(text);
                }
                index++;
                if ((index > this.dashaCount) | (index > lastIndex))
                {
                    break;
                }
            }
            // Borders with 0.5 top and bottom edges, aligned to the bottom of rows 0 and 2,
            // underline the caption row and the end-date row in Color31.
            lineRows = new int[] { 0, 2 };
            for (i = 0; (i < 2); i++)
            {
                line = new Border();
                line.BorderThickness = new Thickness(0, 0.5, 0, 0.5);
                line.CornerRadius = new CornerRadius(3);
                line.BorderBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color31);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(line, lineRows[i]);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, 2);
                this.contentGrid.Children.Add(line);
            }
            columns = 1;
            // Same grid line call pattern as the display builder, with Color33 taken from the
            // print font set.
            this.AddPrintColumnLines(ref this.contentGrid, 3, row + 1, columns);
            this.AddPrintRowLines(ref this.contentGrid, 3, columns + 1, row);
        }
        /// <summary>
        /// <see cref="GetSmallFontSize" />
        /// </summary>
        /// <returns><see cref="int" /></returns>
        public int GetSmallFontSize()
        {
            return this.smallFontSize;
        }
        /// <summary>
        /// <see cref="SetSmallFontSize" />
        /// </summary>
        /// <param name="value"><see cref="int" /></param>
        public void SetSmallFontSize(int value)
        {
            // Read only by BuildPrintTable, for names, labels and captions. A change shows on the
            // next light refresh.
            this.smallFontSize = value;
        }
        /// <summary>
        /// <see cref="GetLargeFontSize" />
        /// </summary>
        /// <returns><see cref="int" /></returns>
        public int GetLargeFontSize()
        {
            return this.largeFontSize;
        }
        /// <summary>
        /// <see cref="SetLargeFontSize" />
        /// </summary>
        /// <param name="value"><see cref="int" /></param>
        public void SetLargeFontSize(int value)
        {
            // Read only by BuildPrintTable, for numbers and dates.
            this.largeFontSize = value;
        }
        /// <summary>
        /// <see cref="GetLeftMargin" />
        /// </summary>
        /// <returns><see cref="double" /></returns>
        public double GetLeftMargin()
        {
            return this.leftMargin;
        }
        /// <summary>
        /// <see cref="SetLeftMargin" />
        /// </summary>
        /// <param name="value"><see cref="double" /></param>
        public void SetLeftMargin(double value)
        {
            // Used as the left margin of every data cell in both builders. SetGridEnabled
            // overwrites it.
            this.leftMargin = value;
        }
        /// <summary>
        /// <see cref="GetRightMargin" />
        /// </summary>
        /// <returns><see cref="double" /></returns>
        public double GetRightMargin()
        {
            return this.rightMargin;
        }
        /// <summary>
        /// <see cref="SetRightMargin" />
        /// </summary>
        /// <param name="value"><see cref="double" /></param>
        public void SetRightMargin(double value)
        {
            this.rightMargin = value;
        }
        /// <summary>
        /// <see cref="GetGridEnabled" />
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool GetGridEnabled()
        {
            return this.showGrid;
        }
        /// <summary>
        /// <see cref="SetGridEnabled" />
        /// </summary>
        /// <param name="value"><see cref="bool" /></param>
        public void SetGridEnabled(bool value)
        {
            // Sets the flag and also resets both margins: 3 with grid lines and 2 without. A later
            // SetLeftMargin or SetRightMargin overrides these values, and a later call here
            // overrides those again.
            this.showGrid = value;
            if (this.showGrid)
            {
                this.leftMargin = 3;
                this.rightMargin = 3;
            }
            else
            {
                this.leftMargin = 2;
                this.rightMargin = 2;
            }
        }
        /// <summary>
        /// <see cref="GetGridFlag" />
        /// </summary>
        /// <returns><see cref="bool" /></returns>
        public bool GetGridFlag()
        {
            return this.showGrid;
        }
        /// <summary>
        /// <see cref="SetGridFlag" />
        /// </summary>
        /// <param name="value"><see cref="bool" /></param>
        public void SetGridFlag(bool value)
        {
            // Changes only the flag and leaves the margins as they are, unlike SetGridEnabled.
            this.showGrid = value;
        }
        /// <summary>
        /// <see cref="AddPrintColumnLines" />
        /// </summary>
        /// <param name="grid"><see cref="Grid" />, [ref]</param>
        /// <param name="startRow"><see cref="int" /></param>
        /// <param name="rowSpan"><see cref="int" /></param>
        /// <param name="columnCount"><see cref="int" /></param>
        private void AddPrintColumnLines(ref Grid grid, int startRow, int rowSpan, int columnCount)
        {
            // Returns without adding anything when grid lines are off, so the builders can call it
            // unconditionally.
            if (!this.showGrid)
            {
                return;
            }
            Border line = default(Border);
            int column = 0;
            // Adds one line per column, from 0 to columnCount - 1. A border with only a left edge
            // of 1 and right alignment collapses to a 1-wide vertical line along the right side of
            // its column.
            for (column = 0; (column < columnCount); column++)
            {
                line = new Border();
                line.BorderThickness = new Thickness(1, 0, 0, 0);
                line.BorderBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color33);
                line.HorizontalAlignment = HorizontalAlignment.Right;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, startRow);
                Grid.SetColumn(line, column);
                Grid.SetRowSpan(line, rowSpan);
                grid.Children.Add(line);
            }
        }
        /// <summary>
        /// <see cref="AddPrintRowLines" />
        /// </summary>
        /// <param name="grid"><see cref="Grid" />, [ref]</param>
        /// <param name="startRow"><see cref="int" /></param>
        /// <param name="columnSpan"><see cref="int" /></param>
        /// <param name="endRow"><see cref="int" /></param>
        private void AddPrintRowLines(ref Grid grid, int startRow, int columnSpan, int endRow)
        {
            if (!this.showGrid)
            {
                return;
            }
            Border line = default(Border);
            // Loops from startRow to endRow - 1 inclusive, so no line is added when endRow is not
            // above startRow. For example, startRow 3 and endRow 3, a table with one data row,
            // adds nothing.
            for (int row = startRow, loopTo = checked(endRow - 1); (row <= loopTo); row++)
            {
                line = new Border();
                // Only the bottom edge is drawn, aligned to the bottom, so each row gets a 1-wide
                // underline across columnSpan columns.
                line.BorderThickness = new Thickness(0, 0, 0, 1);
                line.BorderBrush = new SolidColorBrush(AppState.ChartFontSetPrint.Color33);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(line, row);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, columnSpan);
                grid.Children.Add(line);
            }
        }
        /// <summary>
        /// <see cref="AddDisplayColumnLines" />
        /// </summary>
        /// <param name="grid"><see cref="Grid" />, [ref]</param>
        /// <param name="startRow"><see cref="int" /></param>
        /// <param name="rowSpan"><see cref="int" /></param>
        /// <param name="columnCount"><see cref="int" /></param>
        private void AddDisplayColumnLines(ref Grid grid, int startRow, int rowSpan, int columnCount)
        {
            // Same as AddPrintColumnLines, except that the colour is ChartFontSetDisplay.Color33.
            if (!this.showGrid)
            {
                return;
            }
            Border line = default(Border);
            int column = 0;
            for (column = 0; (column < columnCount); column++)
            {
                line = new Border();
                line.BorderThickness = new Thickness(1, 0, 0, 0);
                line.BorderBrush = new SolidColorBrush(AppState.ChartFontSetDisplay.Color33);
                line.HorizontalAlignment = HorizontalAlignment.Right;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, startRow);
                Grid.SetColumn(line, column);
                Grid.SetRowSpan(line, rowSpan);
                grid.Children.Add(line);
            }
        }
        /// <summary>
        /// <see cref="AddDisplayRowLines" />
        /// </summary>
        /// <param name="grid"><see cref="Grid" />, [ref]</param>
        /// <param name="startRow"><see cref="int" /></param>
        /// <param name="columnSpan"><see cref="int" /></param>
        /// <param name="endRow"><see cref="int" /></param>
        private void AddDisplayRowLines(ref Grid grid, int startRow, int columnSpan, int endRow)
        {
            // Same as AddPrintRowLines, with the display colour.
            if (!this.showGrid)
            {
                return;
            }
            Border line = default(Border);
            for (int row = startRow, loopTo = checked(endRow - 1); (row <= loopTo); row++)
            {
                line = new Border();
                line.BorderThickness = new Thickness(0, 0, 0, 1);
                line.BorderBrush = new SolidColorBrush(AppState.ChartFontSetDisplay.Color33);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Bottom;
                Grid.SetRow(line, row);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, columnSpan);
                grid.Children.Add(line);
            }
        }
        /// <summary>
        /// <see cref="BuildDashaSummary" />
        /// </summary>
        /// <param name="languageCode"><see cref="byte" /></param>
        /// <param name="mode"><see cref="byte" /></param>
        /// <param name="kind"><see cref="int" /></param>
        /// <returns><see cref="string" /></returns>
        public string BuildDashaSummary(byte languageCode, byte mode, int kind)
        {
            // This is the plain-text form of the viewMode 1 caption. It loads the given language,
            // stores mode and kind in the fields, runs the calculator with fixed first arguments 1
            // and 0, and joins the same seven parts as the display caption. For any mode other
            // than 1, or for kind 11, it returns an empty string.
            string result = "";
            string[] labels = null;
            // language, viewMode and dashaKind are fields, so they keep these values after the
            // call, and a later refresh uses them.
            this.language = languageCode;
            // LoadLanguage must run before dashaLabels and the name arrays are read, since it
            // refills them for the new language.
            this.LoadLanguage();
            this.viewMode = mode;
            this.dashaKind = kind;
            this.dashaCalculator.CallDashaCalc(1, 0, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
            labels = this.dashaLabels;
            int i = default(int);
            int index = 0;
            // Fills dates and times from slots 20..44 as the table builders do, so those shared
            // arrays change here too.
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            // Only headerNames is filled here, from yoginiNames, rasiNames3 or planetNames3,
            // whatever the viewMode. rowNames is left as it was.
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.headerNames[i] = this.rasiNames3[checked(i - 1)];
                }
            }
            else
            {
                for (i = 0; (i <= 12); i++)
                {
                    this.headerNames[i] = this.planetNames3[i];
                }
            }
            Run run = new Run();
            string summary = "";
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                // Example: slot 14 = 2 and slots 6..8 = 7, 3, 15 give headerNames[2], then 7,
                // dashaLabels[1], 3, dashaLabels[2], 15 and dashaLabels[3], each separated by one
                // space.
                i = checked((int)this.dashaValues[14]);
                summary = this.headerNames[i];
                summary += " ";
                summary += this.dashaValues[6].ToString() + " ";
                summary += labels[1] + " ";
                summary += this.dashaValues[7].ToString() + " ";
                summary += labels[2] + " ";
                summary += this.dashaValues[8].ToString() + " ";
                summary += labels[3];
            }
            result = summary;
            return result;
        }
        /// <summary>
        /// <see cref="BuildDashaRuns" />
        /// </summary>
        /// <param name="languageCode"><see cref="byte" /></param>
        /// <param name="mode"><see cref="byte" /></param>
        /// <param name="kind"><see cref="int" /></param>
        /// <param name="target"><see cref="TextBlock" />, [ref]</param>
        /// <param name="textSize"><see cref="int" /></param>
        /// <param name="numberSize"><see cref="int" /></param>
        /// <returns><see cref="TextBlock" /></returns>
        public TextBlock BuildDashaRuns(byte languageCode, byte mode, int kind, ref TextBlock target, int textSize, int numberSize)
        {
            // Same calculation and name setup as BuildDashaSummary, but it appends seven styled
            // runs to the caller's text block and returns that same object. Existing inlines are
            // kept, so calling it twice on one target adds the text twice.
            string[] labels = null;
            this.language = languageCode;
            this.LoadLanguage();
            this.viewMode = mode;
            this.dashaKind = kind;
            this.dashaCalculator.CallDashaCalc(1, 0, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
            labels = this.dashaLabels;
            int i = default(int);
            int index = 0;
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.headerNames[i] = this.rasiNames3[checked(i - 1)];
                }
            }
            else
            {
                for (i = 0; (i <= 12); i++)
                {
                    this.headerNames[i] = this.planetNames3[i];
                }
            }
            Run run = new Run();
            string caption = "";
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                i = checked((int)this.dashaValues[14]);
                caption = this.headerNames[i];
                caption += " ";
                run = new Run();
                // Names and labels use Font23Family at textSize, and numbers use Font25Family at
                // numberSize. Every run takes ChartFontSetPrint.Color10.
                run.FontFamily = this.styles.Font23Family;
                run.Text = caption;
                run.FontSize = (double)textSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = this.dashaValues[6].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)numberSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = labels[1] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font23Family;
                run.Text = caption;
                run.FontSize = (double)textSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = this.dashaValues[7].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)numberSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = labels[2] + " ";
                run = new Run();
                run.FontFamily = this.styles.Font23Family;
                run.Text = caption;
                run.FontSize = (double)textSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = this.dashaValues[8].ToString() + " ";
                run = new Run();
                run.FontFamily = this.styles.Font25Family;
                run.Text = caption;
                run.FontSize = (double)numberSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
                caption = labels[3];
                run = new Run();
                run.FontFamily = this.styles.Font23Family;
                run.Text = caption;
                run.FontSize = (double)textSize;
                run.Foreground = new SolidColorBrush(AppState.ChartFontSetPrint.Color10);
                target.Inlines.Add(run);
            }
            // Returns the target it was given. When the viewMode 1 condition fails, nothing is
            // added to it.
            return target;
        }
        /// <summary>
        /// <see cref="GetDashaDates" />
        /// </summary>
        /// <param name="days"><see cref="int" /></param>
        /// <param name="months"><see cref="int" /></param>
        /// <param name="years"><see cref="int" /></param>
        /// <param name="lord"><see cref="int" /></param>
        public void GetDashaDates(out int days, out int months, out int years, out int lord)
        {
            // All four outputs start at 0, so they have a value on every path.
            days = months = years = lord = 0;
            // Forces viewMode 1 and dashaKind 0 into the fields, which changes the state that
            // later refreshes use. With these values the condition below always holds.
            this.viewMode = 1;
            this.dashaKind = 0;
            this.dashaCalculator.CallDashaCalc(1, 0, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. The
                // checked cast throws OverflowException if a rounded value is outside int range.
                // lord reads slot 14, years slot 6, months slot 7 and days slot 8.
                lord = checked((int)Math.Round(this.dashaValues[14]));
                years = checked((int)Math.Round(this.dashaValues[6]));
                months = checked((int)Math.Round(this.dashaValues[7]));
                days = checked((int)Math.Round(this.dashaValues[8]));
            }
        }
        /// <summary>
        /// <see cref="BuildBhayatBhabhogSummary" />
        /// </summary>
        /// <param name="languageCode"><see cref="byte" /></param>
        /// <param name="mode"><see cref="byte" /></param>
        /// <param name="kind"><see cref="int" /></param>
        /// <returns><see cref="string" /></returns>
        public string BuildBhayatBhabhogSummary(byte languageCode, byte mode, int kind)
        {
            // Same flow as BuildDashaSummary, but the three numbers come from
            // GetBhayatBhabhogBalanceDasha, given ActiveSet.DOB and slot 6, instead of from slots
            // 6..8.
            string result = "";
            string[] labels = null;
            this.language = languageCode;
            this.LoadLanguage();
            this.viewMode = mode;
            this.dashaKind = kind;
            this.dashaCalculator.CallDashaCalc(1, 0, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
            labels = this.dashaLabels;
            int i = default(int);
            int index = 0;
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.headerNames[i] = this.rasiNames3[checked(i - 1)];
                }
            }
            else
            {
                for (i = 0; (i <= 12); i++)
                {
                    this.headerNames[i] = this.planetNames3[i];
                }
            }
            Run run = new Run();
            // Called for every mode, before the viewMode check. The returned array must hold at
            // least three entries, read at positions 0, 1 and 2 in place of slots 6, 7 and 8.
            double[] balance = this.dashaCalculator.GetBhayatBhabhogBalanceDasha(LeoCalc.GlobalFunction.ActiveSet.DOB, this.dashaValues[6]);
            string summary = "";
            if ((this.viewMode == 1) & (this.dashaKind != 11))
            {
                // The name still comes from slot 14 of dashaValues, not from the balance array.
                i = checked((int)this.dashaValues[14]);
                summary = this.headerNames[i];
                summary += " ";
                summary += balance[0].ToString() + " ";
                summary += labels[1] + " ";
                summary += balance[1].ToString() + " ";
                summary += labels[2] + " ";
                summary += balance[2].ToString() + " ";
                summary += labels[3];
            }
            result = summary;
            return result;
        }
        /// <summary>
        /// <see cref="GetDashaPlanetName" />
        /// </summary>
        /// <param name="languageCode"><see cref="byte" /></param>
        /// <param name="kind"><see cref="int" /></param>
        /// <returns><see cref="string" /></returns>
        public string GetDashaPlanetName(byte languageCode, int kind)
        {
            // Returns one name. With viewMode forced to 2, it runs the calculator, fills
            // headerNames and reads the entry at slot 15. For kinds other than 7 it takes
            // rasiNames and planetNames, whereas the other summary methods take rasiNames3 and
            // planetNames3.
            string result = "";
            this.language = languageCode;
            this.LoadLanguage();
            // viewMode 2 stays in the field after the call.
            this.viewMode = 2;
            this.dashaKind = kind;
            this.dashaCalculator.CallDashaCalc(1, 0, this.viewMode, this.dashaKind, ref this.dashaValues, ref this.dashaCount);
            int i = default(int);
            int index = 0;
            for (i = 20; (i <= 44); i += 2)
            {
                this.FormatDateTime(this.dashaValues[i], out this.dates[index], out this.times[index]);
                checked { index++; }
            }
            if (this.dashaKind == 7)
            {
                for (i = 1; (i <= 8); i++)
                {
                    this.headerNames[i] = this.yoginiNames[checked(i - 1)];
                }
            }
            else if ((this.dashaKind > 7) && (this.dashaKind < 10))
            {
                for (i = 1; (i <= 12); i++)
                {
                    this.headerNames[i] = this.rasiNames[checked(i - 1)];
                }
            }
            else
            {
                for (i = 0; (i <= 12); i++)
                {
                    this.headerNames[i] = this.planetNames[i];
                }
            }
            string name = "";
            // Slot 15 is truncated to an index. For kind 7 only entries 1..8 were refreshed here,
            // and for kinds 8 and 9 only 1..12.
            name = this.headerNames[(int)this.dashaValues[15]];
            result = name;
            return result;
        }
        /// <summary>
        /// <see cref="GetDashaKind" />
        /// </summary>
        /// <returns><see cref="int" /></returns>
        public int GetDashaKind()
        {
            return this.dashaKind;
        }
        /// <summary>
        /// <see cref="SetDashaKind" />
        /// </summary>
        /// <param name="value"><see cref="int" /></param>
        public void SetDashaKind(int value)
        {
            // Setting the kind refreshes at once through RefreshDashaFull, so the modes and the
            // language have to be set before this call.
            this.dashaKind = value;
            this.RefreshDashaFull();
        }
        /// <summary>
        /// <see cref="GetDashaKindLight" />
        /// </summary>
        /// <returns><see cref="int" /></returns>
        public int GetDashaKindLight()
        {
            return this.dashaKind;
        }
        /// <summary>
        /// <see cref="SetDashaKindLight" />
        /// </summary>
        /// <param name="value"><see cref="int" /></param>
        public void SetDashaKindLight(int value)
        {
            // Same as SetDashaKind, but rebuilds with the print layout through RefreshDashaLight.
            this.dashaKind = value;
            this.RefreshDashaLight();
        }
        /// <summary>
        /// <see cref="GetLanguage" />
        /// </summary>
        /// <returns><see cref="byte" /></returns>
        public byte GetLanguage()
        {
            return this.language;
        }
        /// <summary>
        /// <see cref="SetLanguage" />
        /// </summary>
        /// <param name="value"><see cref="byte" /></param>
        public void SetLanguage(byte value)
        {
            // Reloads resources, styles and every name array for the new language. It does not
            // rebuild the table; a refresh is needed for that.
            this.language = value;
            this.LoadLanguage();
        }
        /// <summary>
        /// <see cref="GetSubMode" />
        /// </summary>
        /// <returns><see cref="sbyte" /></returns>
        public sbyte GetSubMode()
        {
            return this.subMode;
        }
        /// <summary>
        /// <see cref="SetSubMode" />
        /// </summary>
        /// <param name="value"><see cref="sbyte" /></param>
        public void SetSubMode(sbyte value)
        {
            // Passed to the calculator for calcMode 0, 1 and 2; the fallback overload does not
            // take it. Setting it does not refresh.
            this.subMode = value;
        }
        /// <summary>
        /// <see cref="GetViewMode" />
        /// </summary>
        /// <returns><see cref="byte" /></returns>
        public byte GetViewMode()
        {
            return this.viewMode;
        }
        /// <summary>
        /// <see cref="SetViewMode" />
        /// </summary>
        /// <param name="value"><see cref="byte" /></param>
        public void SetViewMode(byte value)
        {
            // Does not refresh. Besides being a calculator input, it decides the caption form, the
            // header name tables and whether times are shown.
            this.viewMode = value;
        }
        /// <summary>
        /// <see cref="SetCalcMode" />
        /// </summary>
        /// <param name="value"><see cref="short" /></param>
        public void SetCalcMode(short value)
        {
            // Selects the CallDashaCalc overload in the refresh methods. Any value other than 0, 1
            // or 2 uses the fallback overload.
            this.calcMode = value;
        }
        /// <summary>
        /// <see cref="GetDisplayMode" />
        /// </summary>
        /// <returns><see cref="byte" /></returns>
        public byte GetDisplayMode()
        {
            return this.displayMode;
        }
        /// <summary>
        /// <see cref="SetDisplayMode" />
        /// </summary>
        /// <param name="value"><see cref="byte" /></param>
        public void SetDisplayMode(byte value)
        {
            // 0 lets the refresh methods recompute. Any other value makes them reuse the last
            // dashaValues and dashaCount.
            this.displayMode = value;
        }
        /// <summary>
        /// <see cref="SetPackageType" />
        /// </summary>
        /// <param name="value"><see cref="byte" /></param>
        public void SetPackageType(byte value)
        {
            // Also copies the value into the shared LeoCalc.GlobalFunction.gPackageType, so it
            // reaches every reader of that field, not only this control.
            this.packageType = value;
            LeoCalc.GlobalFunction.gPackageType = this.packageType;
        }
        /// <summary>
        /// <see cref="LoadResourceArrays" />
        /// </summary>
        public void LoadResourceArrays()
        {
            // Each call replaces all name arrays from the current resources, which must already be
            // set; LoadLanguage does that first. Each resource string is split into an array by
            // AppState.ExpandLocalizedSections.
            this.planetNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm"), ref this.resources);
            this.planetNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm3"), ref this.resources);
            this.planetNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm2"), ref this.resources);
            this.rasiNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRasiNm3"), ref this.resources);
            this.rasiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRasiNm"), ref this.resources);
            this.yoginiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYoginiNm"), ref this.resources);
            this.yoginiNames1 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYoginiNm1"), ref this.resources);
            this.dashaLabels = AppState.ExpandLocalizedSections(this.resources.GetString("tDasha"), ref this.resources);
            // Only the first element of the expanded "Minus" entry is kept. It is the separator
            // placed between names in multi-level captions.
            this.separatorText = AppState.ExpandLocalizedSections(this.resources.GetString("Minus"), ref this.resources)[0];
        }
        /// <summary>
        /// <see cref="LoadLanguage" />
        /// </summary>
        private void LoadLanguage()
        {
            // The order matters: the resource manager must be chosen before LoadResourceArrays
            // reads from it. styles is also rebuilt on every language change.
            this.resources = AppState.GetResourceManagerByCode(this.language);
            this.styles = AppState.BuildChartFontSet();
            this.LoadResourceArrays();
        }
        /// <summary>
        /// DateTimePair Class
        /// </summary>
        public sealed class DateTimePair
        {
            /// <summary>
            /// <see cref="string" />
            /// </summary>
            private string date;
            /// <summary>
            /// <see cref="string" />
            /// </summary>
            private string time;
            /// <summary>
            /// Initializes a new instance of the <see cref="DateTimePair" /> class.
            /// </summary>
            public DateTimePair()
            {
            }
            /// <summary>
            /// <see cref="GetDate" />
            /// </summary>
            /// <returns><see cref="string" /></returns>
            public string GetDate()
            {
                // Returns null until SetDate is called, since the field has no initializer.
                return this.date;
            }
            /// <summary>
            /// <see cref="SetDate" />
            /// </summary>
            /// <param name="value"><see cref="string" /></param>
            public void SetDate(string value)
            {
                this.date = value;
            }
            /// <summary>
            /// <see cref="GetTime" />
            /// </summary>
            /// <returns><see cref="string" /></returns>
            public string GetTime()
            {
                // Returns null until SetTime is called. The pair keeps no link between date and
                // time beyond the caller setting both.
                return this.time;
            }
            /// <summary>
            /// <see cref="SetTime" />
            /// </summary>
            /// <param name="value"><see cref="string" /></param>
            public void SetTime(string value)
            {
                this.time = value;
            }
        }
        /// <summary>
        /// CaptionHolder Class
        /// </summary>
        public sealed class CaptionHolder
        {
            /// <summary>
            /// <see cref="string" />
            /// </summary>
            private string caption;
            /// <summary>
            /// Initializes a new instance of the <see cref="CaptionHolder" /> class.
            /// </summary>
            public CaptionHolder()
            {
            }
            /// <summary>
            /// <see cref="GetCaption" />
            /// </summary>
            /// <returns><see cref="string" /></returns>
            public string GetCaption()
            {
                // Returns null until SetCaption is called, since the field has no initializer.
                return this.caption;
            }
            /// <summary>
            /// <see cref="SetCaption" />
            /// </summary>
            /// <param name="value"><see cref="string" /></param>
            public void SetCaption(string value)
            {
                this.caption = value;
            }
        }
    }
}
