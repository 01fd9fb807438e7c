using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Drawing;
using System.Drawing.Printing;
using System.Printing;
using System.Data;
using System.Windows.Threading;
using System.Data.SqlClient;
using CityDB;
using System.Management;


using System.Windows.Media.Effects;
using System.Windows.Ink;
using LeoCalc;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using App = System.Windows.Application; // Work-Around with conflict named Microsoft.VisualBasic

namespace SolvoTix
{
    public sealed partial class LeoChart : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Adds TextBlocks and panels to ChartCanvas, one per legend line, cusp label, number
        /// label, planet or centre label, and no statement in this method removes children from it.
        /// Which of its drawing branches run is decided by field state, chiefly ChartMode,
        /// ChartType, IsMirrored, KpRequested, KpMode, ShowLabels and ShowDegrees, while IsRotated
        /// decides where the house and sign counters start. Every branch reads the same layout
        /// tables, each with its own HouseNo and Population rules.
        /// </summary>
        private void RenderChart(double sizeFactor, string caption)
        {
            // ChartMode is saved here because RenderByMode reads the shared field, which is forced
            // to 0 for that call. The saved value must be put back before anything below reads
            // ChartMode.
            byte savedMode = ChartMode;
            // Because | binds tighter than &&, this reads as ChartMode == 62 && (ChartKind == 2 |
            // ChartKind == 3): the mode-0 pass runs only for mode 62 South Indian and Bengali
            // charts, as in the nested renderer.
            if (ChartMode == 62 && ChartKind == 2 | ChartKind == 3)
            {
                // Only this shared field is changed for the nested pass; ChartKind, ChartType and
                // the other fields keep their current values while RenderByMode runs.
                ChartMode = 0;
                RenderByMode();
            }
            // Restores the caller's mode after the mode-0 pass, whether or not that pass ran.
            // Every later branch on ChartMode depends on this value, so it must come before the
            // layout code.
            ChartMode = savedMode;
            // Indexed by entry number 0..9 and compared with HouseCodes at the same index inside
            // each planet loop. The table holds ten values, which is why every lookup into it is
            // guarded by EntryIndex < 10.
            ushort[] exaltedSigns = { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
            // Paired with exaltedSigns entry for entry. Both tables hold values in the same 0..12
            // range and are compared as plain numbers with HouseCodes, so they only work while
            // HouseCodes uses that same numbering.
            ushort[] debilitatedSigns = { 0, 7, 8, 4, 12, 10, 6, 1, 9, 3 };
            // Called after ChartMode has been restored, so it runs under the caller's mode rather
            // than mode 0, and before EntryCount, Labels and the scales are set up.
            LoadData();
            string labelText;
            int posX = 0;
            int posY = 0;
            // ComputeTextPosition returns an array whose items 0 and 1 are the left and top
            // positions; each placement rounds them with Convert.ToInt32 into posX and posY, which
            // go straight to Canvas.SetLeft and Canvas.SetTop.
            double[] position = null;
            // measureText is scratch text: its Length is what ComputeTextPosition receives as the
            // text length, and the degree formatter also writes into it. Each placement sets it
            // before a position is computed, so this starting value is replaced before any read.
            string measureText = "Su";
            // Both position arrays are created anew on every call, so positions from an earlier
            // render do not carry over, and a slot for an entry or cell that draws nothing this
            // time stays 0. FirstLabelPositions has 13 rows for entries 0..12, and
            // HouseLabelPositions has 12 rows for cells 0..11.
            FirstLabelPositions = new int[13, 2];
            HouseLabelPositions = new int[12, 2];
            // EntryCount is the highest entry index the planet loops read from HouseCodes, Labels,
            // colorScheme.Palette1 and FirstLabelPositions. The largest value set here is 12,
            // which stays inside the 13 rows of FirstLabelPositions. HouseCodes and Labels need at
            // least EntryCount + 1 items.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
                EntryCount = 10;
            else
            {
                // Modes 81 and 82, and OptUNP, place more entries per chart: 12 or 10. The default
                // is 9. Package type 3 always uses 10.
                if (ChartMode == 81 | LeoCalc.GlobalFunction.OptUNP)
                    EntryCount = 12;
                else
                {
                    if (ChartMode == 82)
                        EntryCount = 10;
                    else
                        EntryCount = 9;
                }
            }
            // Starts each render from the base labels, because modes 81 and 82 overwrite entries
            // of Labels during drawing.
            HouseIndex = 0;
            // Copies slots 0..12, so BaseLabels and Labels each need at least 13 items; slot 10 is
            // then set again just below.
            while (HouseIndex < 13)
            {
                Labels[HouseIndex] = BaseLabels[HouseIndex];
                HouseIndex++;
            }
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                // Package type 3 replaces entry 10 with a localized name. The first section of the
                // expanded resource string is used.
                AstroMonthName = AppState.ExpandLocalizedSections(resources.GetString("AstroMunthaNm"), ref resources)[0];
                // Slot 10 lies outside the legend's range of 0..9, so this name appears only where
                // entry 10 is placed in a cell, which the EntryCount of 10 for package type 3
                // allows.
                Labels[10] = AstroMonthName;
            }
            else
                Labels[10] = BaseLabels[10];

            // The layout branches below test ChartType, the font reductions test ChartKind2, and
            // the mode-0 pass tested ChartKind. Only ChartType is set from ChartKind here, so
            // ChartKind2 keeps whatever value it already held.
            ChartType = ChartKind;
            DataRow[] rows;
            double scaleX = 1d;
            double scaleY = 1d;
            // These scales map layout-table units to the printable area. All positions and font
            // sizes below are multiplied by them.
            scaleX = innerWidth / BaseWidth;
            // Positions are scaled separately on each axis through scaleX and scaleY, while font
            // sizes use the single scaleFactor computed below.
            scaleY = innerHeight / BaseHeight;
            sizeFactor = sizeFactor / BaseHeight;
            // The chart origin is scaled into page units and shifted by the margins. From here on,
            // OriginX and OriginY are in page coordinates.
            OriginX = offsetX + OriginX * scaleX;
            // Because OriginX and OriginY are replaced by their page values, they must hold layout
            // units when this method starts. For example, offsetY 20, OriginY 100 and scaleY 1.5
            // give an OriginY of 170.
            OriginY = offsetY + OriginY * scaleY;
            // scaleFactor is set to the mean of the two axis scales on the line after this. For
            // example, scaleX 0.8 and scaleY 1.2 give 1.0.
            double scaleFactor = scaleX; // Factor Width
            if (scaleY > scaleX)
                scaleFactor = scaleY; // Factor Height
            scaleFactor = (scaleX + scaleY) / 2d;
            // Base size for symbol text before scaling: the font-10 size minus the chart size
            // setting plus sizeOffset. For example, 14 - 2 + 1 gives 13, and with scaleFactor 1.2
            // the scaling line below gives 15.6, which the int cast truncates to 15.
            double symbolFontSize = ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset;
            ScaledFontSize = (int)ChartSetInfo.Font10Size;
            // Chart kinds other than 0 and 11 use a base font 5 points smaller before scaling.
            if (ChartKind2 != 0 & ChartKind2 != 11)
                ScaledFontSize = (int)(ChartSetInfo.Font10Size - 5d);
            // sizeOffset is added after the kind reduction and before scaling. For example, a
            // Font10Size of 14 for kind 5 gives 9, adding an offset of 1 gives 10, and scaleFactor
            // 1.2 then gives 12.
            ScaledFontSize = ScaledFontSize + sizeOffset;
            // The legend size starts from the font-7 size plus sizeOffset and is scaled later
            // inside the legend block by the border ratio, not by scaleFactor.
            double legendFontSize = ChartSetInfo.Font7Size + sizeOffset;
            ScaledFontSize = (int)(ScaledFontSize * scaleFactor);
            symbolFontSize = (int)(symbolFontSize * scaleFactor);
            // cellGrid is replaced by a new Grid for each planet or cusp drawn as a grid, so no
            // grid is shared between two labels.
            Grid cellGrid = new Grid();
            TextBlock label;
            TextBlock sideLabel;
            // The legend is drawn only when there is no background, the package type is not 13 and
            // the chart type is 2. It is also limited to the modes listed below.
            if (HasBackground == false & LeoCalc.GlobalFunction.gPackageType != 13 & ChartType == 2)
            {
                if (ChartMode == 0 | ChartMode == 61 | ChartMode == 62 | ChartMode == 65 | ChartMode == 99)
                {
                    double borderWidth = 1d;
                    double borderHeight = 1d;
                    // These values are read from the first row of BorderDesignTable. If the table
                    // has no rows, these reads throw.
                    borderWidth = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderW"]);
                    borderHeight = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderH"]);
                    // ratioX and ratioY map border-design units to the chart's size. Because
                    // borderWidth and borderHeight are doubles, a BorderW or BorderH of 0 gives an
                    // infinite or NaN ratio, and the Convert.ToInt32 calls below then throw
                    // OverflowException.
                    double ratioX = ChartWidth / borderWidth;
                    double ratioY = ChartHeight / borderHeight;
                    // The legend is laid out in two columns of five. The left column starts at
                    // InnerW/4 + 10, and after entry 4 the next column starts at InnerW/2 + 8. For
                    // example, InnerW 400 gives x = 110 and x = 208, each multiplied by ratioX.
                    EntryIndex = Convert.ToInt32((Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerW"]) / 4d + 10d) * ratioX);
                    // EntryIndex and RetryCount serve here as the legend's left and top in canvas
                    // units. For example, InnerH 400 with ratioY 1.5 gives (100 + 15) x 1.5 =
                    // 172.5, which Convert.ToInt32 rounds to the even value 172.
                    RetryCount = Convert.ToInt32((Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) / 4d + 15d) * ratioY);
                    double ratioMin = ratioX;
                    if (ratioX > ratioY)
                        ratioMin = ratioY;
                    // The smaller of the two ratios is used, so the legend text fits in both width
                    // and height when the chart is stretched unevenly.
                    legendFontSize = (int)(legendFontSize * ratioMin);
                    // HouseIndex counts legend entries here; the cusp loop and the cell loop each
                    // reset it before their own use.
                    HouseIndex = 0;
                    // Entries 0..9 are listed, which is ten lines. Labels and colorScheme.Palette1 must
                    // have at least ten items.
                    while (HouseIndex < 10)
                    {
                        // chartTitle takes each name in turn, so after the loop it holds
                        // houseLabelList[9]. houseLabelList needs at least ten items as well.
                        chartTitle = houseLabelList[HouseIndex];
                        label = new TextBlock();
                        // Each legend line is one TextBlock with two runs in the same Palette1
                        // colour: the entry's label in the font-10 family, then its houseLabelList
                        // name after a space in the font-25 family.
                        System.Windows.Documents.Run legendRun = new System.Windows.Documents.Run();
                        legendRun.FontFamily = ChartSetInfo.Font10Family;
                        legendRun.Text = Labels[HouseIndex];
                        legendRun.FontSize = legendFontSize;
                        legendRun.Foreground = new SolidColorBrush(colorScheme.Palette1[HouseIndex]);
                        label.Inlines.Add(legendRun);
                        legendRun = new System.Windows.Documents.Run();
                        legendRun.FontFamily = ChartSetInfo.Font25Family;
                        legendRun.Text = " " + houseLabelList[HouseIndex];
                        // For example, legendFontSize 15 with ratioMin 1.5 gives a name run of 15
                        // - 6 = 9 for kinds other than 0 and 11, while kinds 0 and 11 keep 15.
                        if (ChartKind2 != 0 & ChartKind2 != 11)
                            legendRun.FontSize = legendFontSize - 4d * ratioMin;
                        else
                            legendRun.FontSize = legendFontSize;
                        legendRun.Foreground = new SolidColorBrush(colorScheme.Palette1[HouseIndex]);
                        label.Inlines.Add(legendRun);
                        // The Uid is the bare index, the same form planet labels use for their
                        // cell, so a legend line and a planet label in cells 0..9 can carry the
                        // same Uid string. Number and cusp labels use a tx prefix instead.
                        label.Uid = HouseIndex.ToString();
                        label.TextAlignment = TextAlignment.Center;
                        // EntryIndex holds the current column's left edge and RetryCount the
                        // current line's top; both stay legend coordinates until this loop ends.
                        Canvas.SetLeft(label, EntryIndex);
                        Canvas.SetTop(label, RetryCount);
                        ChartCanvas.Children.Add(label);
                        // Each legend line moves down 20 base units, scaled to the border's height
                        // ratio, so the spacing follows the printed border.
                        RetryCount += Convert.ToInt32(20d * ratioY);
                        // Entries 0..4 fill the first column and entries 5..9 the second, both
                        // starting from the same top. With InnerH 400 and ratioY 1, the tops run
                        // 115, 135, 155, 175 and 195, then return to 115 for entry 5.
                        if (HouseIndex == 4)
                        {
                            EntryIndex = Convert.ToInt32((Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerW"]) / 2d + 8d) * ratioX);
                            RetryCount = Convert.ToInt32((Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) / 4d + 15d) * ratioY);
                        }
                        HouseIndex++;
                    }
                }
            }
            // An unrotated chart starts from the ascendant code, or from HoraryHouses[1] in mode
            // 62. A rotated chart starts its house counter at RotatedHouse, while the sign still
            // comes from HoraryHouses[1].
            if (IsRotated == false)
            {
                if (ChartMode == 62)
                    currentSign = HoraryHouses[1];
                else
                    currentSign = HouseCodes[0];
                // CurrentHouse is the box counter that moves with each cell, while currentSign is
                // the sign whose number label is shown. In an unrotated chart both begin from the
                // same code.
                CurrentHouse = currentSign;
            }
            else
            {
                currentSign = HoraryHouses[1];
                CurrentHouse = RotatedHouse;
            }
            // RetryCount is cleared before the cusp or cell loops use it as a row index, because
            // it may still hold a legend coordinate.
            RetryCount = 0;
            houseCounter = 0;
            // HouseNumber starts at HoraryHouses[1] and advances by one per cell, wrapping past
            // 12. The mode-62 cell branches compare it with HoraryHouses and use it as the HouseNo
            // of their layout lookups. houseCounter is cleared here and counts the horary matches
            // found.
            HouseNumber = HoraryHouses[1];
            string degreeText = "";
            // degreeMap is replaced per cell in the mixed cusp-and-planet path, and the sort
            // arrays below are re-created there at its count, so the sizes given here are only
            // starting values.
            Hashtable degreeMap = new Hashtable();
            int slotCount = 0;
            double swapDegree = 0d;
            int swapKey = 0;
            int keyIndex = 0;
            // planetDegrees holds each entry's degree within its sign for entries 0..12. Only the
            // mixed cell path reads it; the other degree labels reduce PlanetDegree again at the
            // point of use.
            double[] planetDegrees = new double[13];
            int[] sortedKeys = new int[13];
            double[] sortedDegrees = null;
            int[] slotIndexes = null;
            HouseIndex = 0; // For calculating Planet Degree
            while (HouseIndex < 13)
            {
                // FloorModulo with 30 keeps only the position inside the sign. For example, a
                // longitude of 75.5 gives 15.5, and -10 gives 20 if the modulo is floored. Indexes
                // 0..12 must exist in PlanetDegree.
                planetDegrees[HouseIndex] = AngleTimeUtils.FloorModulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[HouseIndex], 30.0d);
                HouseIndex++;
            }
            // The cell layout lookups filter by this LanguageCode, so only rows tagged 0 are
            // found. The cusp-label lookups in the mirrored path filter by HouseNo and Population
            // alone.
            byte languageCode = 0;
            if (IsMirrored == true)
            {
                // The cusp table is drawn when either the request flag is set or KpMode is 1. Both
                // need IsMirrored to be true first.
                if (KpRequested == true || KpMode == 1)
                {
                    // A new calculator is created on each mirrored render. The mixed cell path
                    // further down reuses this instance, or creates one when this path has not
                    // run.
                    HouseCalculator = new LeoCalc.House_KP();
                    // The four arrays are passed by ref, so the calculator can replace the fields
                    // themselves. The non-62 cusp branches then read Longitudes and HouseSignMap
                    // at house indexes 1..12, so each needs at least 13 slots after this call.
                    HouseCalculator.CallChalitDegreesCalc(ref Longitudes, ref Cusps, ref CuspSigns, ref HouseSignMap);
                    // Twelve numerals, read at HouseIndex - 1 for houses 1..12; nothing else in
                    // the method uses them.
                    string[] romanNumerals =
                    {
                        "I",
                        "II",
                        "III",
                        "IV",
                        "V",
                        "VI",
                        "VII",
                        "VIII",
                        "IX",
                        "X",
                        "XI",
                        "XII"
                    };
                    // Houses are numbered 1..12 here. romanNumerals is read at HouseIndex - 1, so
                    // house 1 shows "I".
                    HouseIndex = 1;
                    while (HouseIndex <= 12)
                    {
                        // Types 1, 4, 5 and 6 tie each numeral to a fixed box by house index.
                        // Types 2 and 3 choose the box by CurrentHouse, which moves with the
                        // chart's starting house.
                        if (ChartType == 1 | ChartType == 4 | ChartType == 5 | ChartType == 6)
                        {
                            // RetryCount holds the 1-based house index into the cusp arrays for
                            // this pass, equal to HouseIndex.
                            RetryCount = HouseIndex;

                            // Mode 62 reads cusp signs and degrees from CuspSignIndexes and
                            // CuspDegrees, while the else branch reads HouseSignMap and
                            // Longitudes. The row lookup, the font sizing and the placement are
                            // the same in both.
                            if (ChartMode == 62)
                            {
                                // In mode 62 the cusp signs and degrees come from CuspCalc.
                                // Otherwise they come from the chalit arrays filled above.
                                // CuspCalc is called again for every house.
                                HouseCalculator.CallCuspCalc(ref CuspSignIndexes, ref CuspDegrees, ref CuspDegreeFlags, ref CuspMinutes, ref CuspSeconds, ref CuspRetrograde);
                                RetryCount = HouseIndex;
                                // Cusp labels use HouseNo values 25..36, which is the house plus
                                // 24. This keeps them apart from the planet cells, which use
                                // 1..12, and from the centre, which uses 13.
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 24) + " and Population=1", "PopulationNo ASC");
                                // currentSign does not change inside this loop, so
                                // ComputeTextPosition receives the same text length for all twelve
                                // cusp labels.
                                measureText = NumberLabels[currentSign - 1];
                                posX = 0;
                                posY = 0;
                                // With no matching row, posX and posY stay 0, which puts the label
                                // at the top-left corner of ChartCanvas with centred text.
                                if (rows.Length > 0)
                                {
                                    // The row's FontSize is added to the chart size offset, and
                                    // only then is the sum scaled. A table size of 10 with an
                                    // offset of 2 at scale 1.5 gives 18.
                                    symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                    // Cusp labels shrink to 75 % for kinds other than 0 and 11,
                                    // where cell labels use 80 %. For example, 18 x 0.75 = 13.5,
                                    // which the int cast truncates to 13.
                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                        ScaledFontSize = (int)(ScaledFontSize * 0.75);
                                    // Each placement passes the row's X, Y, Align and Width
                                    // together with the page-space origin, scaleFactor, both axis
                                    // scales and the measured text length. The two returned values
                                    // are used directly as canvas left and top.
                                    position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                label = new TextBlock();
                                // Cusp labels carry Uids tx1..tx12 because HouseIndex starts at 1
                                // in this loop.
                                label.Uid = "tx" + HouseIndex.ToString();
                                // Colour and sign text use the same index, so a cusp's numeral and
                                // its sign name are drawn in matching colours.
                                label.Foreground = new SolidColorBrush(colorScheme.Palette2[CuspSignIndexes[RetryCount]]);
                                System.Windows.Documents.Run houseRun = new System.Windows.Documents.Run();
                                // A space separates the numeral from the sign run that follows it.
                                houseRun.Text = romanNumerals[HouseIndex - 1] + " ";
                                // Numeral and degree runs use the font-25 family at the integer
                                // ScaledFontSize, while the sign run between them uses the font-10
                                // family at the unrounded symbolFontSize, so one label mixes two
                                // sizes.
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                houseRun = new System.Windows.Documents.Run();
                                // CuspSignIndexes at houses 1..12 must be valid indexes into both
                                // RasiNamesShort and colorScheme.Palette2, since the same value
                                // selects the text and the colour.
                                houseRun.Text = RasiNamesShort[CuspSignIndexes[RetryCount]];
                                houseRun.FontSize = symbolFontSize;
                                houseRun.FontFamily = ChartSetInfo.Font10Family;
                                label.Inlines.Add(houseRun);
                                if (Formatter == null)
                                    Formatter = new AngleTimeUtils();
                                // Formatter is created on first use and kept, so later degree
                                // calls reuse the same instance.
                                Formatter.FormatDegreesMinutes(CuspDegrees[RetryCount], out degreeText);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = " " + degreeText;
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                // ApplyTextLayout receives the label by ref together with the
                                // row's Align, Width, Height and Angle and both axis scales.
                                // Without a row it is not called, and the label only gets centred
                                // text.
                                if (rows.Length > 0)
                                    ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                                else
                                    label.TextAlignment = TextAlignment.Center;
                                Canvas.SetLeft(label, posX);
                                Canvas.SetTop(label, posY);
                                ChartCanvas.Children.Add(label);
                            }
                            else
                            {
                                // Outside mode 62 the cusp labels come from the arrays
                                // CallChalitDegreesCalc filled, with HouseSignMap for the sign and
                                // Longitudes for the degree; CallCuspCalc is not called on this
                                // path.
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 24) + " and Population=1", "PopulationNo ASC");
                                measureText = NumberLabels[currentSign - 1];
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                        ScaledFontSize = (int)(ScaledFontSize * 0.75);
                                    position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                label = new TextBlock();
                                label.Uid = "tx" + HouseIndex.ToString();
                                // Here the colour and the sign text both come from HouseSignMap at
                                // the same house index, so they match, as CuspSignIndexes does in
                                // the mode 62 branch.
                                label.Foreground = new SolidColorBrush(colorScheme.Palette2[HouseSignMap[RetryCount]]);
                                System.Windows.Documents.Run houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = romanNumerals[HouseIndex - 1] + " ";
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = RasiNamesShort[HouseSignMap[RetryCount]];
                                houseRun.FontSize = symbolFontSize;
                                houseRun.FontFamily = ChartSetInfo.Font10Family;
                                label.Inlines.Add(houseRun);
                                if (Formatter == null)
                                    Formatter = new AngleTimeUtils();
                                // Longitudes is formatted by FormatDegreesMinutes as it is held,
                                // without the reduction into 0..30 that the planet degrees get in
                                // the cell loop.
                                Formatter.FormatDegreesMinutes(Longitudes[RetryCount], out degreeText);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = " " + degreeText;
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                if (rows.Length > 0)
                                    ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                                else
                                    label.TextAlignment = TextAlignment.Center;
                                Canvas.SetLeft(label, posX);
                                Canvas.SetTop(label, posY);
                                ChartCanvas.Children.Add(label);
                            }
                        }
                        else if (ChartType == 2 | ChartType == 3)
                        {
                            RetryCount = HouseIndex;
                            if (ChartMode == 62)
                            {
                                HouseCalculator.CallCuspCalc(ref CuspSignIndexes, ref CuspDegrees, ref CuspDegreeFlags, ref CuspMinutes, ref CuspSeconds, ref CuspRetrograde);
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + (CurrentHouse + 24) + " and Population=1", "PopulationNo ASC");
                                measureText = NumberLabels[currentSign - 1];
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                        ScaledFontSize = (int)(ScaledFontSize * 0.75);
                                    position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                label = new TextBlock();
                                label.Uid = "tx" + HouseIndex.ToString();
                                // For types 2 and 3, the colour follows the box, CurrentHouse - 1,
                                // while the sign text follows the cusp.
                                label.Foreground = new SolidColorBrush(colorScheme.Palette2[CurrentHouse - 1]);
                                System.Windows.Documents.Run houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = romanNumerals[HouseIndex - 1] + " ";
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                houseRun = new System.Windows.Documents.Run();
                                // The sign text still comes from the cusp at HouseIndex, while the
                                // colour above came from the box.
                                houseRun.Text = RasiNamesShort[CuspSignIndexes[RetryCount]];
                                houseRun.FontSize = symbolFontSize;
                                houseRun.FontFamily = ChartSetInfo.Font10Family;
                                label.Inlines.Add(houseRun);
                                if (Formatter == null)
                                    Formatter = new AngleTimeUtils();
                                Formatter.FormatDegreesMinutes(CuspDegrees[RetryCount], out degreeText);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = " " + degreeText;
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                if (rows.Length > 0)
                                    ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                                else
                                    label.TextAlignment = TextAlignment.Center;
                                Canvas.SetLeft(label, posX);
                                Canvas.SetTop(label, posY);
                                ChartCanvas.Children.Add(label);
                            }
                            else
                            {
                                // Non-62 version for types 2 and 3: layout rows by CurrentHouse +
                                // 24 as above, with sign and degree from HouseSignMap and
                                // Longitudes at HouseIndex.
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + (CurrentHouse + 24) + " and Population=1", "PopulationNo ASC");
                                measureText = NumberLabels[currentSign - 1];
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                        ScaledFontSize = (int)(ScaledFontSize * 0.75);
                                    position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                label = new TextBlock();
                                label.Uid = "tx" + HouseIndex.ToString();
                                // CurrentHouse stays in 1..12, so this reads Palette2 at 0..11.
                                label.Foreground = new SolidColorBrush(colorScheme.Palette2[CurrentHouse - 1]);
                                System.Windows.Documents.Run houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = romanNumerals[HouseIndex - 1] + " ";
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = RasiNamesShort[HouseSignMap[RetryCount]];
                                houseRun.FontSize = symbolFontSize;
                                houseRun.FontFamily = ChartSetInfo.Font10Family;
                                label.Inlines.Add(houseRun);
                                if (Formatter == null)
                                    Formatter = new AngleTimeUtils();
                                Formatter.FormatDegreesMinutes(Longitudes[RetryCount], out degreeText);
                                houseRun = new System.Windows.Documents.Run();
                                houseRun.Text = " " + degreeText;
                                houseRun.FontFamily = ChartSetInfo.Font25Family;
                                houseRun.FontSize = ScaledFontSize;
                                label.Inlines.Add(houseRun);
                                if (rows.Length > 0)
                                    ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                                else
                                    label.TextAlignment = TextAlignment.Center;
                                Canvas.SetLeft(label, posX);
                                Canvas.SetTop(label, posY);
                                ChartCanvas.Children.Add(label);
                            }
                        }
                        CurrentHouse++;
                        // Wraps 13 back to 1, keeping CurrentHouse in 1..12 throughout the cusp
                        // loop.
                        if (CurrentHouse > 12)
                            CurrentHouse -= 12;
                        // HouseIndex runs 1..12 here, and the wrap above keeps CurrentHouse in
                        // step with it for all twelve labels.
                        HouseIndex++;
                    }
                    // After the twelve cusp labels are drawn, the method returns. The per-cell
                    // planet and number drawing below does not run in this mode.
                    return;
                }
            }
            // Each pass handles one of the twelve cells. HouseIndex selects the cell's layout rows
            // for types 1, 4, 5 and 6 and indexes HouseLabelPositions, while CurrentHouse,
            // HouseNumber and currentSign all advance together at the end of the pass.
            HouseIndex = 0;
            while (HouseIndex < 12) // HouseIndex = Rashi No based, EntryIndex = Line No based
            {
                // BaseCount is the number of items in the cell. It becomes the first Population
                // value searched for, and some branches below first add rows to it for the number
                // label or for cusps.
                BaseCount = 0;
                // Modes 70 and above, apart from 81 and 82, draw no planet list. A fixed count of
                // 2 picks a two-row layout for the cell.
                if (ChartMode < 70 | ChartMode == 81 | ChartMode == 82)
                {
                    // Mode 62 counts entries 1..EntryCount placed in CurrentHouse. The mixed cusp
                    // path later adds exactly these planets to degreeMap.
                    if (ChartMode == 62)
                    {
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                                BaseCount++;
                            EntryIndex++;
                        }
                    }
                    else if (ChartType == 2 | ChartType == 3)
                    {
                        EntryIndex = 0;
                        // Chart types 2 and 3 start counting at entry 0, so whatever is stored in
                        // HouseCodes[0] is included in the cell's count. The other branches start
                        // at 1.
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                                BaseCount++;
                            EntryIndex++;
                        }
                    }
                    else
                    {
                        // The remaining types count by currentSign. Outside mode 62, in an
                        // unrotated chart it equals CurrentHouse, and in a rotated chart it
                        // differs only in the first cell, because each pass ends by setting
                        // currentSign from CurrentHouse.
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == currentSign)
                                BaseCount++;
                            EntryIndex++;
                        }
                    }
                }
                else
                    BaseCount = 2;

                // EntryIndex is the offset added to BaseCount in the population search that
                // follows; once the search is done it is reused as the entry counter.
                EntryIndex = 0;
                if (ChartType == 1 | ChartType == 4 | ChartType == 5)
                {
                    // The house-number label takes a row of its own, so the set searched for must
                    // hold one more row than the planets counted for this cell.
                    BaseCount++;
                    do
                    {
                        // Looks for the first layout set whose Population equals the number of
                        // items in the cell plus an offset. The offset can go up to 14. If no set
                        // matches, rows stays empty, positions stay at 0 and the label is centred.
                        rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 1) + " and Population=" + (BaseCount + EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                        // For example, a cell with two planets has BaseCount 3, so Population 3 is
                        // tried first, then 4, and so on up to 17 if nothing matches.
                        if (rows.Length != 0)
                            break;
                        EntryIndex++;
                    } while (EntryIndex < 15);
                    // Rows come back sorted by PopulationNo, and row 0 of the set is used for the
                    // number label; the planets then take rows 1 onward through RetryCount.
                    measureText = NumberLabels[currentSign - 1];
                    posX = 0;
                    posY = 0;
                    if (rows.Length > 0)
                    {
                        // The number label gets the same 90 % step as the planets below whenever
                        // side marks are shown.
                        if (ShowLabels | ShowDegrees)
                        {
                            symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                            // When retro, combust or degree marks sit beside the planet, every
                            // font is reduced to 90 % so the wider group fits its box.
                            symbolFontSize = symbolFontSize * 0.9d;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                            ScaledFontSize = (int)(ScaledFontSize * 0.9d);
                            // After the 90 % step, kinds other than 0 and 11 shrink a further 80
                            // %. For example, 20 becomes 18 and then 14.
                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                        }
                        else
                        {
                            // Without side marks the sizes come straight from the row, and only
                            // kinds other than 0 and 11 are reduced, to 80 %.
                            symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                        }
                        position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                        posX = Convert.ToInt32(position[0]);
                        posY = Convert.ToInt32(position[1]);
                    }
                    // The number label's position is stored per cell so that other code can place
                    // items relative to it.
                    HouseLabelPositions[HouseIndex, 0] = posX;
                    HouseLabelPositions[HouseIndex, 1] = posY;
                    label = new TextBlock();
                    label.Uid = "tx" + HouseIndex.ToString();
                    // The number label shows NumberLabels at currentSign - 1, so currentSign must
                    // be 1..12 here. Its colour uses the same index into Palette2, while planet
                    // labels use Palette1 by entry.
                    label.Text = NumberLabels[currentSign - 1].ToString();
                    label.Foreground = new SolidColorBrush(colorScheme.Palette2[currentSign - 1]);
                    label.FontFamily = ChartSetInfo.Font25Family;
                    label.FontSize = ScaledFontSize;
                    if (rows.Length > 0)
                        ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                    else
                        label.TextAlignment = TextAlignment.Center;
                    Canvas.SetLeft(label, posX);
                    Canvas.SetTop(label, posY);
                    ChartCanvas.Children.Add(label);
                    // The number label above is drawn in every mode. Planets follow only in modes
                    // below 70 and in modes 81 and 82; other modes draw a single code instead.
                    if (ChartMode < 70 | ChartMode == 81 | ChartMode == 82)
                    {
                        RetryCount = 0;
                        EntryIndex = 1;
                        // Planets are placed in entry order, so they take rows 1, 2, 3 and so on
                        // in that order, not by degree. The set found must hold a row for the
                        // number label plus one row for each planet in this cell.
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                            {
                                cellGrid = new Grid();
                                // Each planet cell is a 2x3 grid. Column 0 holds the planet name
                                // across both rows, column 1 is a fixed gap of 2 base units, and
                                // column 2 holds the retro or combust mark on top and the degrees
                                // below.
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.RowDefinitions[0].Height = new GridLength(1d, GridUnitType.Auto);
                                cellGrid.RowDefinitions[1].Height = new GridLength(1d, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[0].Width = new GridLength(1d, GridUnitType.Auto);
                                // The gap column grows with the horizontal scale only: scaleX 1.5
                                // gives 3 units.
                                cellGrid.ColumnDefinitions[1].Width = new GridLength(2d * scaleX);
                                cellGrid.ColumnDefinitions[2].Width = new GridLength(1d, GridUnitType.Auto);
                                // RetryCount is raised before use. Row 0 belongs to the house
                                // number, so the first planet takes row 1.
                                RetryCount++;
                                // These writes change Labels for the rest of this render, and the
                                // copy from BaseLabels at the top undoes them on the next call.
                                // ArudhaNames is read one slot lower than altNames, so its item 0
                                // belongs to entry 1.
                                if (ChartMode == 81)
                                    Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                else if (ChartMode == 82)
                                    Labels[EntryIndex] = altNames[EntryIndex];
                                labelText = "";
                                if (ChartMode == 65)
                                {
                                    // In mode 65, a relation of 0 puts "-" before the planet and 2
                                    // puts "+". Any other value puts nothing.
                                    DirectionCode = GetRelation(EntryIndex);
                                    if (DirectionCode == 0)
                                        labelText = labelText + "-";
                                    else if (DirectionCode == 2)
                                        labelText = labelText + "+";
                                }
                                // ComputeTextPosition receives the length of the planet label, not
                                // the length including the prefix.
                                measureText = Labels[EntryIndex];
                                if (rows.Length > 0)
                                {
                                    if (ShowLabels | ShowDegrees)
                                    {
                                        // Each planet takes its size from its own row, so two
                                        // planets in one cell print at different sizes when their
                                        // rows differ.
                                        symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                        symbolFontSize = symbolFontSize * 0.9d;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                        ScaledFontSize = (int)(ScaledFontSize * 0.9d);
                                        if (ChartKind2 != 0 & ChartKind2 != 11)
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                    }
                                    else
                                    {
                                        symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                        if (ChartKind2 != 0 & ChartKind2 != 11)
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                    }
                                    position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // Positions are kept per entry. FirstLabelPositions has 13 rows,
                                // which matches entries 0..12.
                                FirstLabelPositions[EntryIndex, 0] = posX;
                                FirstLabelPositions[EntryIndex, 1] = posY;
                                label = new TextBlock();
                                label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                                System.Windows.Documents.Run planetRun = new System.Windows.Documents.Run(labelText);
                                // An empty prefix run is left out here, so it takes no space. The
                                // type 6 branch adds it even when it is empty.
                                if (labelText != "")
                                {
                                    // The prefix is three quarters of the planet size and centred
                                    // on the baseline, so it prints smaller and at mid-height
                                    // before the name.
                                    planetRun.FontSize = symbolFontSize * 0.75;
                                    planetRun.BaselineAlignment = BaselineAlignment.Center;
                                    planetRun.FontFamily = ChartSetInfo.Font25Family;
                                    label.Inlines.Add(planetRun);
                                }
                                planetRun = new System.Windows.Documents.Run(Labels[EntryIndex]);
                                planetRun.FontSize = symbolFontSize;
                                planetRun.FontFamily = ChartSetInfo.Font10Family;
                                label.Inlines.Add(planetRun);
                                // With side marks the planet becomes a small grid inside two
                                // panels. Without them it stays a single TextBlock placed by
                                // ApplyTextLayout.
                                if (ShowLabels | ShowDegrees)
                                {
                                    // The name is left-aligned and spans both grid rows in column
                                    // 0, so the status text and the degree in column 2 sit beside
                                    // it, one above the other.
                                    label.TextAlignment = TextAlignment.Left;
                                    label.HorizontalAlignment = HorizontalAlignment.Left;
                                    label.VerticalAlignment = VerticalAlignment.Center;
                                    label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Grid.SetRow(label, 0);
                                    Grid.SetRowSpan(label, 2);
                                    Grid.SetColumn(label, 0);
                                    cellGrid.Children.Add(label);
                                    if (ShowLabels)
                                    {
                                        sideLabel = new TextBlock();
                                        // The retro and combust flags index the label arrays
                                        // directly. These flags must lie within the array bounds.
                                        System.Windows.Documents.Run statusRun = new System.Windows.Documents.Run(RetroLabels[LeoCalc.GlobalFunction.ActiveSet.Retro[EntryIndex]] + CombustLabels[LeoCalc.GlobalFunction.ActiveSet.Combust[EntryIndex]]);
                                        // For example, symbolFontSize 20 gives a status size of 14
                                        // for kinds other than 0 and 11, and 12 for the rest.
                                        if (ChartKind2 != 0 & ChartKind2 != 11)
                                            statusRun.FontSize = symbolFontSize * 0.7;
                                        else
                                            statusRun.FontSize = symbolFontSize * 0.6;
                                        statusRun.FontFamily = ChartSetInfo.Font10Family;
                                        sideLabel.Inlines.Add(statusRun);
                                        // Only entries 1..9 have exaltation and debilitation
                                        // signs. Index 0 of both tables holds 0, so no sign code
                                        // ever matches it. Exaltation is checked first, so an
                                        // entry matching both shows only that mark.
                                        if (EntryIndex < 10)
                                        {
                                            if (HouseCodes[EntryIndex] == exaltedSigns[EntryIndex])
                                            {
                                                measureText = @"\";
                                                statusRun = new System.Windows.Documents.Run(measureText);
                                                // The mark is half the planet size, so
                                                // symbolFontSize 20 prints it at 10.
                                                statusRun.FontSize = symbolFontSize * 0.5;
                                                // The marks are single characters in a named symbol
                                                // font. Changing the font or the character changes
                                                // the glyph that prints.
                                                statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                sideLabel.Inlines.Add(statusRun);
                                            }
                                            else if (HouseCodes[EntryIndex] == debilitatedSigns[EntryIndex])
                                            {
                                                measureText = "]";
                                                statusRun = new System.Windows.Documents.Run(measureText);
                                                statusRun.FontSize = symbolFontSize * 0.5;
                                                statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                sideLabel.Inlines.Add(statusRun);
                                            }
                                        }
                                        // Row 0, column 2 holds the status text and any mark,
                                        // aligned to the top-left of that cell.
                                        sideLabel.VerticalAlignment = VerticalAlignment.Top;
                                        sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                        sideLabel.TextAlignment = TextAlignment.Center;
                                        sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(sideLabel, 0);
                                        Grid.SetColumn(sideLabel, 2);
                                        cellGrid.Children.Add(sideLabel);
                                    }
                                    if (ShowDegrees)
                                    {
                                        sideLabel = new TextBlock();
                                        // The degree is read fresh from PlanetDegree and reduced
                                        // into the sign, as planetDegrees was. For example, a
                                        // longitude of 75.5 is formatted from 15.5.
                                        Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0d), out measureText);
                                        planetRun = new System.Windows.Documents.Run(measureText);
                                        // The degree text is sized from ScaledFontSize, the
                                        // number-label size, while the status text above is sized
                                        // from symbolFontSize.
                                        planetRun.FontSize = ScaledFontSize * 0.6d;
                                        planetRun.FontFamily = ChartSetInfo.Font25Family;
                                        sideLabel.Inlines.Add(planetRun);
                                        sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                        sideLabel.VerticalAlignment = VerticalAlignment.Bottom;
                                        sideLabel.TextAlignment = TextAlignment.Center;
                                        sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(sideLabel, 1);
                                        Grid.SetColumn(sideLabel, 2);
                                        cellGrid.Children.Add(sideLabel);
                                    }

                                    StackPanel outerPanel = new StackPanel();
                                    outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                    // For example, a row width of 40 at scaleX 1.5 gives the outer
                                    // panel a width of 60.
                                    if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0d)
                                    {
                                        // double.NaN.CompareTo(NaN) returns 0, so a NaN width is
                                        // skipped, as is a width of 0. In both cases the panel
                                        // sizes to its content instead of the table width.
                                        if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                            outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                    }
                                    StackPanel innerPanel = new StackPanel();
                                    // The inner panel takes its alignment from the row, while the
                                    // outer panel supplies the box width. Together they align the
                                    // grid within the table cell.
                                    if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                                    innerPanel.Children.Add(cellGrid);
                                    outerPanel.Children.Add(innerPanel);
                                    Canvas.SetLeft(outerPanel, posX);
                                    Canvas.SetTop(outerPanel, posY);
                                    ChartCanvas.Children.Add(outerPanel);
                                }
                                else
                                {
                                    // ApplyTextLayout receives the row at RetryCount, the same row
                                    // that supplied the size and position above.
                                    if (rows.Length > 0)
                                        ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                                    else
                                        label.TextAlignment = TextAlignment.Center;
                                    label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Canvas.SetLeft(label, posX);
                                    Canvas.SetTop(label, posY);
                                    ChartCanvas.Children.Add(label);
                                }
                            }
                            EntryIndex++;
                        }
                    }
                    else
                    {
                        // RetryCount 1 selects the second row of the set found below; row 0 of
                        // that set is not used in this branch.
                        RetryCount = 1;
                        // Turns the cell index into a 1-based code counted from the sign in
                        // HouseCodes[0], wrapping past 12. For example, HouseCodes[0] = 10 with
                        // HouseIndex 5 gives 15, which wraps to 3.
                        DirectionCode = HouseCodes[0] + HouseIndex;
                        if (DirectionCode > 12)
                            DirectionCode -= 12;
                        // HouseCodes is read at the wrapped code 1..12 and printed as a number, so
                        // HouseCodes needs at least 13 items.
                        labelText = HouseCodes[DirectionCode].ToString();
                        measureText = labelText;
                        // This search starts at Population 2 and stops after 14, so it does not
                        // follow BaseCount, which the number-label search above had raised to 3.
                        int population = 2;
                        do
                        {
                            rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 1) + " and Population=" + population + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                            if (rows.Length != 0)
                                break;
                            population++;
                        } while (population < 15);
                        posX = 0;
                        posY = 0;
                        // This branch reads rows[1] because RetryCount is 1. It therefore needs at
                        // least two rows. With only one row, posX and posY stay at 0 and the
                        // label is centred.
                        if (rows.Length > 1)
                        {
                            symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        label = new TextBlock();
                        label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                        label.Text = labelText;
                        label.Uid = HouseIndex.ToString();
                        label.FontFamily = ChartSetInfo.Font25Family;
                        label.FontSize = ScaledFontSize;
                        // The code is drawn bold at ScaledFontSize in the font-25 family, the same
                        // family and size as the number label.
                        label.FontWeight = FontWeights.Bold;
                        if (rows.Length > 1)
                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                        else
                            label.TextAlignment = TextAlignment.Center;
                        // The number in these modes always uses colour slot 3, while type 6
                        // colours it by DirectionCode.
                        label.Foreground = new SolidColorBrush(colorScheme.Palette1[3]);
                        Canvas.SetLeft(label, posX);
                        Canvas.SetTop(label, posY);
                        ChartCanvas.Children.Add(label);
                    }
                }
                else
                {
                    // Type 6 draws no number label of its own. Its search starts at BaseCount
                    // without the extra row that types 1, 4 and 5 add, and its planets take rows
                    // from 0 upward.
                    if (ChartType == 6)
                    {
                        do
                        {
                            rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 1) + " and Population=" + (BaseCount + EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                            if (rows.Length != 0)
                                break;
                            EntryIndex++;
                        } while (EntryIndex < 15);
                        if (ChartMode < 70 | ChartMode == 81 | ChartMode == 82)
                        {
                            // RetryCount starts at 0 and is raised after each planet is drawn,
                            // whereas types 1, 4 and 5 raise it before use.
                            RetryCount = 0;
                            EntryIndex = 1;
                            while (EntryIndex <= EntryCount)
                            {
                                if (HouseCodes[EntryIndex] == CurrentHouse)
                                {
                                    cellGrid = new Grid();
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.RowDefinitions[0].Height = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.RowDefinitions[1].Height = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[0].Width = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[1].Width = new GridLength(2d * scaleX);
                                    cellGrid.ColumnDefinitions[2].Width = new GridLength(1d, GridUnitType.Auto);
                                    if (ChartMode == 81)
                                        Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                    else if (ChartMode == 82)
                                        Labels[EntryIndex] = altNames[EntryIndex];
                                    labelText = "";
                                    if (ChartMode == 65)
                                    {
                                        DirectionCode = GetRelation(EntryIndex);
                                        if (DirectionCode == 0)
                                            labelText = labelText + "-";
                                        else if (DirectionCode == 2)
                                            labelText = labelText + "+";
                                    }
                                    measureText = Labels[EntryIndex];
                                    // posX and posY are reset for each planet here, so a planet
                                    // with no row lands at 0,0.
                                    posX = 0;
                                    posY = 0;
                                    if (rows.Length > 0)
                                    {
                                        if (ShowLabels | ShowDegrees)
                                        {
                                            symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                            symbolFontSize = symbolFontSize * 0.9d;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                            ScaledFontSize = (int)(ScaledFontSize * 0.9d);
                                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                        }
                                        else
                                        {
                                            symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                        }
                                        position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                        posX = Convert.ToInt32(position[0]);
                                        posY = Convert.ToInt32(position[1]);
                                    }
                                    FirstLabelPositions[EntryIndex, 0] = posX;
                                    FirstLabelPositions[EntryIndex, 1] = posY;
                                    label = new TextBlock();
                                    label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                                    System.Windows.Documents.Run planetRun = new System.Windows.Documents.Run(labelText);
                                    planetRun.FontSize = symbolFontSize * 0.75;
                                    planetRun.BaselineAlignment = BaselineAlignment.Center;
                                    planetRun.FontFamily = ChartSetInfo.Font25Family;
                                    label.Inlines.Add(planetRun);
                                    planetRun = new System.Windows.Documents.Run(Labels[EntryIndex]);
                                    planetRun.FontSize = symbolFontSize;
                                    planetRun.FontFamily = ChartSetInfo.Font10Family;
                                    label.Inlines.Add(planetRun);
                                    if (ShowLabels | ShowDegrees)
                                    {
                                        if (ShowLabels)
                                        {
                                            sideLabel = new TextBlock();
                                            System.Windows.Documents.Run statusRun = new System.Windows.Documents.Run(RetroLabels[LeoCalc.GlobalFunction.ActiveSet.Retro[EntryIndex]] + CombustLabels[LeoCalc.GlobalFunction.ActiveSet.Combust[EntryIndex]]);
                                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                                statusRun.FontSize = symbolFontSize * 0.7;
                                            else
                                                statusRun.FontSize = symbolFontSize * 0.6;
                                            statusRun.FontFamily = ChartSetInfo.Font10Family;
                                            sideLabel.Inlines.Add(statusRun);
                                            if (EntryIndex < 10)
                                            {
                                                if (HouseCodes[EntryIndex] == exaltedSigns[EntryIndex])
                                                {
                                                    measureText = @"\";
                                                    statusRun = new System.Windows.Documents.Run(measureText);
                                                    statusRun.FontSize = symbolFontSize * 0.5;
                                                    statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                    sideLabel.Inlines.Add(statusRun);
                                                }
                                                else if (HouseCodes[EntryIndex] == debilitatedSigns[EntryIndex])
                                                {
                                                    measureText = "]";
                                                    statusRun = new System.Windows.Documents.Run(measureText);
                                                    statusRun.FontSize = symbolFontSize * 0.5;
                                                    statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                    sideLabel.Inlines.Add(statusRun);
                                                }
                                            }

                                            sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                            sideLabel.VerticalAlignment = VerticalAlignment.Top;
                                            sideLabel.TextAlignment = TextAlignment.Center;
                                            sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Grid.SetRow(sideLabel, 0);
                                            Grid.SetColumn(sideLabel, 2);
                                            cellGrid.Children.Add(sideLabel);
                                        }
                                        if (ShowDegrees)
                                        {
                                            sideLabel = new TextBlock();
                                            Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0d), out measureText);
                                            planetRun = new System.Windows.Documents.Run(measureText);
                                            // Only this branch sets the degree run to the bottom
                                            // baseline; the other branches rely on the side
                                            // label's bottom alignment alone.
                                            planetRun.BaselineAlignment = BaselineAlignment.Bottom;
                                            planetRun.FontSize = ScaledFontSize * 0.6d;
                                            planetRun.FontFamily = ChartSetInfo.Font25Family;
                                            sideLabel.Inlines.Add(planetRun);
                                            sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                            sideLabel.VerticalAlignment = VerticalAlignment.Bottom;
                                            sideLabel.TextAlignment = TextAlignment.Center;
                                            sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Grid.SetRow(sideLabel, 1);
                                            Grid.SetColumn(sideLabel, 2);
                                            cellGrid.Children.Add(sideLabel);
                                        }

                                        // The planet label is added to the grid after the side
                                        // labels here, so where they overlap it renders on top. In
                                        // types 1, 4 and 5 it is added first.
                                        label.TextAlignment = TextAlignment.Left;
                                        label.HorizontalAlignment = HorizontalAlignment.Left;
                                        label.VerticalAlignment = VerticalAlignment.Center;
                                        label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(label, 0);
                                        Grid.SetRowSpan(label, 2);
                                        Grid.SetColumn(label, 0);
                                        cellGrid.Children.Add(label);

                                        StackPanel outerPanel = new StackPanel();
                                        outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                        if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0d)
                                        {
                                            if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                                outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                        StackPanel innerPanel = new StackPanel();
                                        if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                                        innerPanel.Children.Add(cellGrid);
                                        outerPanel.Children.Add(innerPanel);
                                        Canvas.SetLeft(outerPanel, posX);
                                        Canvas.SetTop(outerPanel, posY);
                                        ChartCanvas.Children.Add(outerPanel);
                                    }
                                    else
                                    {
                                        if (rows.Length > 0)
                                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                                        else
                                            label.TextAlignment = TextAlignment.Center;
                                        label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Canvas.SetLeft(label, posX);
                                        Canvas.SetTop(label, posY);
                                        ChartCanvas.Children.Add(label);
                                    }
                                    RetryCount++;
                                }
                                EntryIndex++;
                            }
                        }
                        else
                        {
                            // The same code-only layout as in types 1, 4 and 5, but the code is
                            // coloured by DirectionCode.
                            RetryCount = 1;
                            DirectionCode = HouseCodes[0] + HouseIndex;
                            if (DirectionCode > 12)
                                DirectionCode -= 12;
                            labelText = HouseCodes[DirectionCode].ToString();
                            measureText = labelText;
                            int population = 2;
                            do
                            {
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + (HouseIndex + 1) + " and Population=" + population + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                if (rows.Length != 0)
                                    break;
                                population++;
                            } while (population < 15);
                            posX = 0;
                            posY = 0;
                            if (rows.Length > 1)
                            {
                                symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                if (ChartKind2 != 0 & ChartKind2 != 11)
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                posX = Convert.ToInt32(position[0]);
                                posY = Convert.ToInt32(position[1]);
                            }
                            label = new TextBlock();
                            label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                            label.Text = labelText;
                            label.Uid = HouseIndex.ToString();
                            label.FontFamily = ChartSetInfo.Font25Family;
                            label.FontSize = ScaledFontSize;
                            label.FontWeight = FontWeights.Bold;
                            if (rows.Length > 1)
                                ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                            else
                                label.TextAlignment = TextAlignment.Center;
                            // DirectionCode is 1..12 here, so Palette1 needs at least 13 colours
                            // for this index.
                            label.Foreground = new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
                            Canvas.SetLeft(label, posX);
                            Canvas.SetTop(label, posY);
                            ChartCanvas.Children.Add(label);
                        }
                        // The centre label is drawn once only, after the last cell (index 11). It
                        // uses HouseNo 13 layout rows and lists the sign name.
                        if (HouseIndex + 1 == 12)
                        {
                            // BaseCount 1 starts the centre search at Population 1. The planet
                            // count of cell 11 is no longer needed once its planets are drawn.
                            BaseCount = 1;
                            EntryIndex = 0;
                            do
                            {
                                // HouseNo 13 holds the layout for the centre label. The search
                                // starts at population 1 and can go up to offset 14.
                                rows = AppState.ChartPopulationTable.Select("HouseNo=13 and Population=" + (BaseCount + EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                if (rows.Length != 0)
                                    break;
                                EntryIndex++;
                            } while (EntryIndex < 15);
                            if (ChartMode == 62)
                                DirectionCode = HouseCodes[0];
                            else
                                DirectionCode = HouseCodes[0] - 1;
                            // Mode 62 uses HouseCodes[0] as the index as it stands. Other modes
                            // subtract one, so a sign code 1..12 selects names 0..11.
                            measureText = RasiNames[DirectionCode];
                            posX = 0;
                            posY = 0;
                            if (rows.Length > 0)
                            {
                                // Only symbolFontSize comes from the row. Without a row, the
                                // centre label keeps the symbolFontSize left by the last item
                                // drawn in cell 11.
                                symbolFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                                posX = Convert.ToInt32(position[0]);
                                posY = Convert.ToInt32(position[1]);
                            }
                            // The centre label's position goes into slot 11, the last cell's slot,
                            // since type 6 writes HouseLabelPositions nowhere else.
                            HouseLabelPositions[HouseIndex, 0] = posX;
                            HouseLabelPositions[HouseIndex, 1] = posY;
                            label = new TextBlock();
                            // The centre label's Uid is tx11, the last cell's index.
                            label.Uid = "tx" + HouseIndex.ToString();
                            label.Text = measureText;
                            if (rows.Length > 0)
                                ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
                            else
                                label.TextAlignment = TextAlignment.Center;
                            // RasiNames and Palette2 share the index, so the sign name and its
                            // colour match.
                            label.Foreground = new SolidColorBrush(colorScheme.Palette2[DirectionCode]);
                            label.FontFamily = ChartSetInfo.Font10Family;
                            // The centre label is sized by symbolFontSize, which none of the kind
                            // reductions touch, unlike ScaledFontSize.
                            label.FontSize = symbolFontSize;
                            Canvas.SetLeft(label, posX);
                            Canvas.SetTop(label, posY);
                            ChartCanvas.Children.Add(label);
                        }
                    }
                    else
                    {
                        // This branch covers every chart type other than 1, 4, 5 and 6. EntryIndex
                        // is cleared first because the mixed path uses it as a fill position and
                        // the searches use it as an offset.
                        EntryIndex = 0;
                        if (ChartMode < 70 | ChartMode == 81 | ChartMode == 82)
                        {
                            RetryCount = 0;
                            // Mode 62 on type 2 mixes cusps and planets in a single cell, ordered
                            // by degree. The other mode-62 path draws the cusp signs and the
                            // planets separately.
                            if (ChartMode == 62 & ChartType == 2)
                            {
                                // HouseCalculator is created here only if it is missing, because
                                // the cusp path above makes it only when IsMirrored is set.
                                if (HouseCalculator == null)
                                    HouseCalculator = new LeoCalc.House_KP();
                                // CuspCalc runs once per cell in this path, so twelve times per
                                // render, refilling the same cusp arrays each time.
                                HouseCalculator.CallCuspCalc(ref CuspSignIndexes, ref CuspDegrees, ref CuspDegreeFlags, ref CuspMinutes, ref CuspSeconds, ref CuspRetrograde);
                                // A fresh Hashtable per cell keeps keys from an earlier cell from
                                // clashing with this cell's Add calls.
                                degreeMap = new Hashtable();
                                // ItemIndex walks houses 1..12, so HoraryHouses and CuspDegrees,
                                // both read at this index, need at least 13 items.
                                ItemIndex = 1;
                                while (ItemIndex <= 12)
                                {
                                    // This counts how many horary cusps fall in this cell's house.
                                    // Each one adds a row to the layout searched for below.
                                    if (HouseNumber == HoraryHouses[ItemIndex])
                                    {
                                        BaseCount++;
                                        // houseCounter wraps back into 1..12 after each match.
                                        houseCounter++;
                                        if (houseCounter > 12)
                                            houseCounter -= 12;
                                        // Cusp degrees are stored under key ItemIndex + 12, giving
                                        // keys 13..24. Planets use their entry index, 1..12. The
                                        // two kinds share one Hashtable without clashing, and the
                                        // later test sortedKeys <= 12 tells them apart. A
                                        // duplicate key would throw from Hashtable.Add.
                                        degreeMap.Add(ItemIndex + 12, CuspDegrees[ItemIndex]);
                                    }
                                    ItemIndex++;
                                }

                                ItemIndex = 1;
                                // The planets added here are the same entries 1..EntryCount in
                                // CurrentHouse that BaseCount counted at the top of the cell, so
                                // after this loop BaseCount equals degreeMap.Count.
                                while (ItemIndex <= EntryCount)
                                {
                                    if (HouseCodes[ItemIndex] == CurrentHouse)
                                        degreeMap.Add(ItemIndex, planetDegrees[ItemIndex]);
                                    ItemIndex++;
                                }
                                // All three arrays are sized to the number of cusps and planets in
                                // this cell, so they may hold zero items. In that case the loops
                                // below place nothing.
                                sortedKeys = new int[degreeMap.Count];
                                sortedDegrees = new double[degreeMap.Count];
                                slotIndexes = new int[degreeMap.Count];
                                // EntryIndex was cleared at the top of this branch and now serves
                                // as the next free position in the arrays.
                                keyIndex = 1;
                                // Walking the keys from 1 to 24 fills sortedDegrees and sortedKeys
                                // in key order: planets first, then cusps. This is the starting
                                // order before sorting by degree.
                                while (keyIndex <= 24)
                                {
                                    if (degreeMap.ContainsKey(keyIndex))
                                    {
                                        sortedDegrees[EntryIndex] = Convert.ToDouble(degreeMap[keyIndex]);
                                        sortedKeys[EntryIndex] = keyIndex;
                                        EntryIndex++;
                                    }
                                    keyIndex++;
                                }
                                EntryIndex = 0;
                                // This is an exchange sort, ascending by degree within the sign.
                                // sortedKeys is swapped in step so that every degree keeps its
                                // owner. Since the test is a strict >, equal degrees are not
                                // swapped for each other directly.
                                for (keyIndex = 0; keyIndex < degreeMap.Count; keyIndex++)
                                {
                                    EntryIndex = keyIndex + 1;
                                    while (EntryIndex < degreeMap.Count)
                                    {
                                        // For example, degrees 20, 5, 12 with keys 2, 13, 5 sort
                                        // to 5, 12, 20 with keys 13, 5, 2: the first pass swaps 20
                                        // and 5, and the second swaps 20 and 12.
                                        if (sortedDegrees[keyIndex] > sortedDegrees[EntryIndex])
                                        {
                                            swapDegree = sortedDegrees[keyIndex];
                                            sortedDegrees[keyIndex] = sortedDegrees[EntryIndex];
                                            sortedDegrees[EntryIndex] = swapDegree;
                                            swapKey = sortedKeys[keyIndex];
                                            sortedKeys[keyIndex] = sortedKeys[EntryIndex];
                                            sortedKeys[EntryIndex] = swapKey;
                                        }
                                        EntryIndex++;
                                    }
                                }
                                EntryIndex = 0;
                                do
                                {
                                    // Mixed cells use CuspPopulationTable, keyed by HouseNumber,
                                    // not by the cell index.
                                    rows = AppState.CuspPopulationTable.Select("HouseNo=" + HouseNumber + " and Population=" + (BaseCount + EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                    if (rows.Length != 0)
                                        break;
                                    EntryIndex++;
                                } while (EntryIndex < 15);
                                RetryCount = 0;
                                // slotCount is the number of rows in the set found. The division
                                // by slotCount below is reached only when slotCount exceeds the
                                // number of items, so it never runs with 0 rows, and with no rows
                                // the items are simply placed at 0,0.
                                slotCount = rows.Length;
                                ItemIndex = 0;
                                // Worked example: 4 rows and sorted degrees 3 and 25. The first
                                // item has 3 <= 7 and takes row 0. The second is tested against
                                // the bounds 14 and 21, fails both, and takes row 3 at bound 28,
                                // so the items land in rows 0 and 3.
                                while (ItemIndex < sortedDegrees.Length)
                                {
                                    // Items are spread over the layout rows only when there are
                                    // more rows than items. An item skips rows until its rounded
                                    // degree falls inside the current row's band, or until
                                    // skipping further would leave too few rows for the items
                                    // still to place. When counts are equal or fewer, each item
                                    // takes the next row in turn.
                                    if (sortedDegrees.Length - ItemIndex != slotCount - RetryCount && slotCount > sortedDegrees.Length)
                                    {
                                        do
                                        {
                                            // 30 / slotCount is integer division, so each slot
                                            // covers a whole number of degrees. For example, 4
                                            // slots give bounds of 7, 14, 21 and 28 degrees. With
                                            // more than 30 slots the bound becomes 0. The loop
                                            // always ends, because it stops once the items left
                                            // equal the slots left.
                                            if (Math.Round(sortedDegrees[ItemIndex]) <= 30 / slotCount * (RetryCount + 1) || sortedDegrees.Length - ItemIndex == slotCount - RetryCount)
                                                break;
                                            RetryCount++;
                                        } while (true);
                                    }
                                    // slotIndexes[i] is the row of rows that sorted item i will
                                    // use. RetryCount grows by one after each item, so rows are
                                    // never shared and stay in degree order. For this to work,
                                    // rows.Length must be at least sortedDegrees.Length.
                                    slotIndexes[ItemIndex] = RetryCount;
                                    RetryCount++;
                                    ItemIndex++;
                                }

                                ItemIndex = 0;
                                while (ItemIndex < sortedDegrees.Length)
                                {
                                    cellGrid = new Grid();
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.RowDefinitions[0].Height = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.RowDefinitions[1].Height = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[0].Width = new GridLength(1d, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[1].Width = new GridLength(2d * scaleX);
                                    cellGrid.ColumnDefinitions[2].Width = new GridLength(1d, GridUnitType.Auto);
                                    // A key of 12 or less is a planet, drawn with its planet label
                                    // and degree. A higher key is a cusp, drawn from SignLabels
                                    // with the offset removed.
                                    if (sortedKeys[ItemIndex] <= 12)
                                    {
                                        // The row comes from the slot chosen for this item, not
                                        // from its drawing order.
                                        RetryCount = slotIndexes[ItemIndex];
                                        measureText = Labels[sortedKeys[ItemIndex]];
                                        posX = 0;
                                        posY = 0;
                                        if (rows.Length > 0)
                                        {
                                            symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                            posX = Convert.ToInt32(position[0]);
                                            posY = Convert.ToInt32(position[1]);
                                        }
                                        // Planet positions are recorded under the planet's key,
                                        // which is its entry index, as in the other planet paths.
                                        FirstLabelPositions[sortedKeys[ItemIndex], 0] = posX;
                                        FirstLabelPositions[sortedKeys[ItemIndex], 1] = posY;
                                        label = new TextBlock();
                                        label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                                        System.Windows.Documents.Run degreeRun = new System.Windows.Documents.Run(measureText);
                                        degreeRun.FontSize = symbolFontSize;
                                        degreeRun.FontFamily = ChartSetInfo.Font10Family;
                                        label.Inlines.Add(degreeRun);
                                        // Mixed cells always show the degree and never the retro,
                                        // combust or symbol marks, whatever ShowLabels and
                                        // ShowDegrees hold.
                                        sideLabel = new TextBlock();
                                        // The degree shown is the value sorted above. For planets
                                        // this is already reduced to 0..30 within the sign. For
                                        // cusps it is taken as CuspCalc returned it.
                                        Formatter.FormatDegrees(sortedDegrees[ItemIndex], out measureText);
                                        degreeRun = new System.Windows.Documents.Run(measureText);
                                        degreeRun.FontSize = ScaledFontSize * 0.6d;
                                        degreeRun.FontFamily = ChartSetInfo.Font25Family;
                                        sideLabel.Inlines.Add(degreeRun);
                                        sideLabel.VerticalAlignment = VerticalAlignment.Bottom;
                                        sideLabel.TextAlignment = TextAlignment.Center;
                                        sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex]]);
                                        Grid.SetRow(sideLabel, 1);
                                        Grid.SetColumn(sideLabel, 2);
                                        cellGrid.Children.Add(sideLabel);
                                        label.TextAlignment = TextAlignment.Left;
                                        label.HorizontalAlignment = HorizontalAlignment.Left;
                                        label.VerticalAlignment = VerticalAlignment.Center;
                                        label.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex]]);
                                        Grid.SetRow(label, 0);
                                        Grid.SetRowSpan(label, 2);
                                        Grid.SetColumn(label, 0);
                                        cellGrid.Children.Add(label);
                                        StackPanel outerPanel = new StackPanel();
                                        outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                        if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0d)
                                        {
                                            if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                                outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                        StackPanel innerPanel = new StackPanel();
                                        if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                                        innerPanel.Children.Add(cellGrid);
                                        outerPanel.Children.Add(innerPanel);
                                        Canvas.SetLeft(outerPanel, posX);
                                        Canvas.SetTop(outerPanel, posY);
                                        ChartCanvas.Children.Add(outerPanel);
                                    }
                                    else
                                    {
                                        // Cusps read their row from the same slot table as
                                        // planets, so the two kinds interleave in the row set by
                                        // degree.
                                        RetryCount = slotIndexes[ItemIndex];
                                        // Converts a cusp key in 13..24 to a zero-based index. For
                                        // example, key 13 gives 0 and key 24 gives 11.
                                        labelText = SignLabels[sortedKeys[ItemIndex] - 12 - 1];
                                        measureText = labelText;
                                        posX = 0;
                                        posY = 0;
                                        if (rows.Length > 0)
                                        {
                                            symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                            if (ChartKind2 != 0 & ChartKind2 != 11)
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                            posX = Convert.ToInt32(position[0]);
                                            posY = Convert.ToInt32(position[1]);
                                        }
                                        // Every cusp in the cell writes this same slot, and cusps
                                        // are drawn in ascending degree order, so the slot ends up
                                        // holding the cusp with the highest degree.
                                        HouseLabelPositions[HouseIndex, 0] = posX;
                                        HouseLabelPositions[HouseIndex, 1] = posY;
                                        label = new TextBlock();
                                        label.Uid = "tx" + HouseIndex.ToString();
                                        System.Windows.Documents.Run degreeRun = new System.Windows.Documents.Run(labelText);
                                        // The cusp name is drawn at ScaledFontSize in the font-25
                                        // family, while planet names in this path use
                                        // symbolFontSize in the font-10 family.
                                        degreeRun.FontSize = ScaledFontSize;
                                        degreeRun.FontFamily = ChartSetInfo.Font25Family;
                                        label.Inlines.Add(degreeRun);
                                        label.TextAlignment = TextAlignment.Center;
                                        // Cusp labels are coloured by the same zero-based cusp
                                        // index, not by the planet colour slot.
                                        label.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex] - 12 - 1]);
                                        Grid.SetRow(label, 0);
                                        Grid.SetRowSpan(label, 2);
                                        Grid.SetColumn(label, 0);
                                        cellGrid.Children.Add(label);
                                        sideLabel = new TextBlock();
                                        Formatter.FormatDegrees(sortedDegrees[ItemIndex], out measureText);
                                        degreeRun = new System.Windows.Documents.Run(measureText);
                                        degreeRun.FontSize = ScaledFontSize * 0.6d;
                                        degreeRun.FontFamily = ChartSetInfo.Font25Family;
                                        sideLabel.Inlines.Add(degreeRun);
                                        sideLabel.VerticalAlignment = VerticalAlignment.Bottom;
                                        sideLabel.TextAlignment = TextAlignment.Center;
                                        sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex] - 12 - 1]);
                                        Grid.SetRow(sideLabel, 1);
                                        Grid.SetColumn(sideLabel, 2);
                                        cellGrid.Children.Add(sideLabel);
                                        StackPanel outerPanel = new StackPanel();
                                        outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                        if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0d)
                                        {
                                            if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                                outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                        StackPanel innerPanel = new StackPanel();
                                        if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                                        innerPanel.Children.Add(cellGrid);
                                        outerPanel.Children.Add(innerPanel);
                                        Canvas.SetLeft(outerPanel, posX);
                                        Canvas.SetTop(outerPanel, posY);
                                        ChartCanvas.Children.Add(outerPanel);
                                    }
                                    ItemIndex++;
                                }
                            }
                            else
                            {
                                // Mode 62 for types other than 2 draws the cusps of this cell
                                // first, as plain labels, and then the planets after them with the
                                // row counter carried on.
                                if (ChartMode == 62)
                                {
                                    // BaseCount already holds the planet count from the top of the
                                    // cell; each matching horary cusp adds one more row to it.
                                    ItemIndex = 1;
                                    while (ItemIndex <= 12)
                                    {
                                        if (HouseNumber == HoraryHouses[ItemIndex])
                                            BaseCount++;
                                        ItemIndex++;
                                    }
                                    do
                                    {
                                        // The search uses BaseCount, which already includes the
                                        // cusps counted above, so the set found has rows for both
                                        // the cusps and the planets.
                                        rows = AppState.ChartPopulationTable.Select("HouseNo=" + HouseNumber + " and Population=" + (BaseCount + EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                        if (rows.Length != 0)
                                            break;
                                        EntryIndex++;
                                    } while (EntryIndex < 15);
                                    ItemIndex = 1;
                                    while (ItemIndex <= 12)
                                    {
                                        if (HouseNumber == HoraryHouses[ItemIndex])
                                        {
                                            houseCounter++;
                                            // Both branches read the label from SignLabels with a
                                            // zero-based house index.
                                            if (LineWeight == 0 | LineWeight == 5 | LineWeight == 6)
                                                labelText = SignLabels[ItemIndex - 1];
                                            else
                                                labelText = SignLabels[ItemIndex - 1];
                                            measureText = labelText;
                                            posX = 0;
                                            posY = 0;
                                            if (rows.Length > 0)
                                            {
                                                if (ShowLabels | ShowDegrees)
                                                {
                                                    symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                                    symbolFontSize = symbolFontSize * 0.9d;
                                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                                    ScaledFontSize = (int)(ScaledFontSize * 0.9d);
                                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                                        ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                                }
                                                else
                                                {
                                                    symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                                        ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                                }
                                                position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                                posX = Convert.ToInt32(position[0]);
                                                posY = Convert.ToInt32(position[1]);
                                            }
                                            // As in the mixed path, every cusp of the cell writes
                                            // this slot, so the last cusp drawn is the one
                                            // recorded.
                                            HouseLabelPositions[HouseIndex, 0] = posX;
                                            HouseLabelPositions[HouseIndex, 1] = posY;
                                            label = new TextBlock();
                                            label.Uid = "tx" + HouseIndex.ToString();
                                            label.Text = labelText;
                                            if (rows.Length > 0)
                                                ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                                            else
                                                label.TextAlignment = TextAlignment.Center;
                                            // The colour comes from currentSign - 1, so
                                            // currentSign must not be 0 when this is drawn.
                                            label.Foreground = new SolidColorBrush(colorScheme.Palette1[currentSign - 1]);
                                            label.FontFamily = ChartSetInfo.Font25Family;
                                            label.FontSize = ScaledFontSize;
                                            Canvas.SetLeft(label, posX);
                                            Canvas.SetTop(label, posY);
                                            ChartCanvas.Children.Add(label);
                                            // RetryCount now points past the rows the cusps used,
                                            // and the planet loop below starts from there.
                                            RetryCount++;
                                        }
                                        ItemIndex++;
                                    }
                                }
                                // Outside mode 62, BaseCount is still the planet count from the
                                // top of the cell, counted from entry 0 for types 2 and 3, and
                                // RetryCount is still 0.
                                int populationOffset = 0;
                                do
                                {
                                    // Planets are looked up again by CurrentHouse. BaseCount keeps
                                    // the cusp count, and RetryCount continues from the rows the
                                    // cusps used.
                                    rows = AppState.ChartPopulationTable.Select("HouseNo=" + CurrentHouse + " and Population=" + (BaseCount + populationOffset) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                    if (rows.Length != 0)
                                        break;
                                    populationOffset++;
                                } while (populationOffset < 15);
                                EntryIndex = 0;
                                while (EntryIndex <= EntryCount)
                                {
                                    // In mode 62, entry 0 is always skipped, so only entries
                                    // 1..EntryCount are placed. In other modes, entry 0 is drawn
                                    // like a planet when its code matches the cell.
                                    if (ChartMode == 62 & EntryIndex == 0)
                                        EntryIndex++;
                                    // Outside mode 62, entry 0 reaches this test and is drawn when
                                    // its code matches the box, in line with BaseCount including
                                    // it for types 2 and 3.
                                    if (HouseCodes[EntryIndex] == CurrentHouse)
                                    {
                                        cellGrid = new Grid();
                                        cellGrid.RowDefinitions.Add(new RowDefinition());
                                        cellGrid.RowDefinitions.Add(new RowDefinition());
                                        cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                        cellGrid.RowDefinitions[0].Height = new GridLength(1d, GridUnitType.Auto);
                                        cellGrid.RowDefinitions[1].Height = new GridLength(1d, GridUnitType.Auto);
                                        cellGrid.ColumnDefinitions[0].Width = new GridLength(1d, GridUnitType.Auto);
                                        cellGrid.ColumnDefinitions[1].Width = new GridLength(2d * scaleX);
                                        cellGrid.ColumnDefinitions[2].Width = new GridLength(1d, GridUnitType.Auto);
                                        // Entry 0 keeps its base label in modes 81 and 82, because
                                        // ArudhaNames is read at EntryIndex - 1, which would be -1
                                        // for that entry.
                                        if (ChartMode == 81 & EntryIndex != 0)
                                            Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                        else if (ChartMode == 82 & EntryIndex != 0)
                                            Labels[EntryIndex] = altNames[EntryIndex];
                                        labelText = "";
                                        if (ChartMode == 65)
                                        {
                                            DirectionCode = GetRelation(EntryIndex);
                                            if (DirectionCode == 0)
                                                labelText = labelText + "-";
                                            else if (DirectionCode == 2)
                                                labelText = labelText + "+";
                                        }
                                        measureText = Labels[EntryIndex];
                                        posX = 0;
                                        posY = 0;
                                        if (rows.Length > 0)
                                        {
                                            if (ShowLabels | ShowDegrees)
                                            {
                                                symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                                symbolFontSize = symbolFontSize * 0.9d;
                                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                                ScaledFontSize = (int)(ScaledFontSize * 0.9d);
                                                if (ChartKind2 != 0 & ChartKind2 != 11)
                                                    ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                            }
                                            else
                                            {
                                                symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                                if (ChartKind2 != 0 & ChartKind2 != 11)
                                                    ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                            }
                                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                            posX = Convert.ToInt32(position[0]);
                                            posY = Convert.ToInt32(position[1]);
                                        }
                                        FirstLabelPositions[EntryIndex, 0] = posX;
                                        FirstLabelPositions[EntryIndex, 1] = posY;
                                        label = new TextBlock();
                                        label.Uid = HouseIndex.ToString();
                                        // The prefix run is added here even when it is empty, as
                                        // in type 6.
                                        System.Windows.Documents.Run planetRun = new System.Windows.Documents.Run(labelText);
                                        planetRun.FontSize = symbolFontSize * 0.75;
                                        planetRun.BaselineAlignment = BaselineAlignment.Center;
                                        planetRun.FontFamily = ChartSetInfo.Font25Family;
                                        label.Inlines.Add(planetRun);
                                        planetRun = new System.Windows.Documents.Run(Labels[EntryIndex]);
                                        planetRun.FontSize = symbolFontSize;
                                        planetRun.FontFamily = ChartSetInfo.Font10Family;
                                        label.Inlines.Add(planetRun);
                                        if (ShowLabels | ShowDegrees)
                                        {
                                            if (ShowLabels)
                                            {
                                                sideLabel = new TextBlock();
                                                System.Windows.Documents.Run statusRun = new System.Windows.Documents.Run(RetroLabels[LeoCalc.GlobalFunction.ActiveSet.Retro[EntryIndex]] + CombustLabels[LeoCalc.GlobalFunction.ActiveSet.Combust[EntryIndex]]);
                                                if (ChartKind2 != 0 & ChartKind2 != 11)
                                                    statusRun.FontSize = symbolFontSize * 0.7;
                                                else
                                                    statusRun.FontSize = symbolFontSize * 0.6;
                                                statusRun.FontFamily = ChartSetInfo.Font10Family;
                                                sideLabel.Inlines.Add(statusRun);
                                                if (EntryIndex < 10)
                                                {
                                                    if (HouseCodes[EntryIndex] == exaltedSigns[EntryIndex])
                                                    {
                                                        measureText = @"\";
                                                        statusRun = new System.Windows.Documents.Run(measureText);
                                                        statusRun.FontSize = symbolFontSize * 0.5d;
                                                        statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                        sideLabel.Inlines.Add(statusRun);
                                                    }
                                                    else if (HouseCodes[EntryIndex] == debilitatedSigns[EntryIndex])
                                                    {
                                                        measureText = "]";
                                                        statusRun = new System.Windows.Documents.Run(measureText);
                                                        statusRun.FontSize = symbolFontSize * 0.5;
                                                        statusRun.FontFamily = new System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                        sideLabel.Inlines.Add(statusRun);
                                                    }
                                                }

                                                sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                                sideLabel.VerticalAlignment = VerticalAlignment.Top;
                                                sideLabel.TextAlignment = TextAlignment.Center;
                                                sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                                Grid.SetRow(sideLabel, 0);
                                                Grid.SetColumn(sideLabel, 2);
                                                cellGrid.Children.Add(sideLabel);
                                            }
                                            if (ShowDegrees)
                                            {
                                                sideLabel = new TextBlock();
                                                Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0d), out measureText);
                                                planetRun = new System.Windows.Documents.Run(measureText);
                                                planetRun.FontSize = ScaledFontSize * 0.6d;
                                                planetRun.FontFamily = ChartSetInfo.Font25Family;
                                                sideLabel.Inlines.Add(planetRun);
                                                sideLabel.HorizontalAlignment = HorizontalAlignment.Left;
                                                sideLabel.VerticalAlignment = VerticalAlignment.Bottom;
                                                sideLabel.TextAlignment = TextAlignment.Center;
                                                sideLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                                Grid.SetRow(sideLabel, 1);
                                                Grid.SetColumn(sideLabel, 2);
                                                cellGrid.Children.Add(sideLabel);
                                            }
                                            // As in type 6, the planet label is added to the grid
                                            // after its side labels.
                                            label.TextAlignment = TextAlignment.Left;
                                            label.HorizontalAlignment = HorizontalAlignment.Left;
                                            label.VerticalAlignment = VerticalAlignment.Center;
                                            label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Grid.SetRow(label, 0);
                                            Grid.SetRowSpan(label, 2);
                                            Grid.SetColumn(label, 0);
                                            cellGrid.Children.Add(label);
                                            StackPanel outerPanel = new StackPanel();
                                            outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                            if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0d)
                                            {
                                                if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                                    outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                            }
                                            StackPanel innerPanel = new StackPanel();
                                            if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                                            innerPanel.Children.Add(cellGrid);
                                            outerPanel.Children.Add(innerPanel);
                                            Canvas.SetLeft(outerPanel, posX);
                                            Canvas.SetTop(outerPanel, posY);
                                            ChartCanvas.Children.Add(outerPanel);
                                        }
                                        else
                                        {
                                            if (rows.Length > 0)
                                                ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                                            else
                                                label.TextAlignment = TextAlignment.Center;
                                            label.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Canvas.SetLeft(label, posX);
                                            Canvas.SetTop(label, posY);
                                            ChartCanvas.Children.Add(label);
                                        }

                                        RetryCount++;
                                    }
                                    EntryIndex++;
                                }
                            }
                        }
                        else
                        {
                            // Code-only modes for these types: the cell shows the code stored for
                            // its wrapped sign, plus the BaseLabels[0] text in the cell whose code
                            // equals HouseCodes[0].
                            int population = 2;
                            RetryCount = 0;
                            // Without a planet list, each cell shows only the code for its wrapped
                            // sign, looked up from the first population set at or above 2.
                            DirectionCode = HouseCodes[0] + HouseIndex;
                            if (DirectionCode > 12)
                                DirectionCode -= 12;
                            do
                            {
                                // Rows are chosen by the wrapped sign code, not by HouseIndex + 1.
                                // For example, HouseCodes[0] = 10 at HouseIndex 5 looks up HouseNo
                                // 3.
                                rows = AppState.ChartPopulationTable.Select("HouseNo=" + DirectionCode + " and Population=" + population + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                if (rows.Length != 0)
                                    break;
                                population++;
                            } while (population < 15);
                            // Only the cell holding the ascendant's sign gets the extra
                            // BaseLabels[0] label. It uses the first row, and RetryCount then
                            // moves on so that the number below takes the next row.
                            if (DirectionCode == HouseCodes[0])
                            {
                                labelText = BaseLabels[0];
                                measureText = labelText;
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                    if (ChartKind2 != 0 & ChartKind2 != 11)
                                        ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                    position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // FirstLabelPositions is indexed by EntryIndex, which this branch
                                // set to 0. Both labels therefore record into slot 0, and the
                                // later write replaces the earlier one.
                                FirstLabelPositions[EntryIndex, 0] = posX;
                                FirstLabelPositions[EntryIndex, 1] = posY;
                                TextBlock lagnaLabel = new TextBlock();
                                lagnaLabel.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                                lagnaLabel.Text = labelText;
                                lagnaLabel.FontFamily = ChartSetInfo.Font10Family;
                                lagnaLabel.FontSize = symbolFontSize;
                                if (rows.Length > 0)
                                    ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref lagnaLabel);
                                else
                                    lagnaLabel.TextAlignment = TextAlignment.Center;
                                // The BaseLabels[0] text uses the first Palette1 colour at
                                // symbolFontSize in the font-10 family.
                                lagnaLabel.Foreground = new SolidColorBrush(colorScheme.Palette1[0]);
                                Canvas.SetLeft(lagnaLabel, posX);
                                Canvas.SetTop(lagnaLabel, posY);
                                ChartCanvas.Children.Add(lagnaLabel);
                                RetryCount++;
                            }
                            labelText = HouseCodes[DirectionCode].ToString();
                            measureText = labelText;
                            posX = 0;
                            posY = 0;
                            // The same rule applies here. Position and size come from
                            // rows[RetryCount] only when more than one row exists, and RetryCount
                            // is 0 or 1 depending on whether the lagna label was drawn.
                            if (rows.Length > 1)
                            {
                                symbolFontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor;
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scaleFactor);
                                if (ChartKind2 != 0 & ChartKind2 != 11)
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8d);
                                position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), scaleFactor, measureText.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                posX = Convert.ToInt32(position[0]);
                                posY = Convert.ToInt32(position[1]);
                            }
                            FirstLabelPositions[EntryIndex, 0] = posX;
                            FirstLabelPositions[EntryIndex, 1] = posY;
                            label = new TextBlock();
                            label.Uid = HouseIndex.ToString(); // Rashi No (0 is Aries 11 is Pisces)
                            label.Text = labelText;
                            label.FontWeight = FontWeights.Bold;
                            label.FontFamily = ChartSetInfo.Font10Family;
                            label.FontSize = symbolFontSize;
                            // This test compares with RetryCount rather than 1. In a cell with a
                            // single row and no BaseLabels[0] label, the position stays 0,0 from
                            // the test above, but ApplyTextLayout still uses row 0.
                            if (rows.Length > RetryCount)
                                ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref label);
                            else
                                label.TextAlignment = TextAlignment.Center;
                            // Palette1 is read at DirectionCode, 1..12, so it needs at least 13
                            // colours.
                            label.Foreground = new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
                            Canvas.SetLeft(label, posX);
                            Canvas.SetTop(label, posY);
                            ChartCanvas.Children.Add(label);
                            // The counter is raised here too, but the next cell's branch sets it
                            // again before using it.
                            RetryCount++;
                        }
                    }
                }
                // CurrentHouse, HouseNumber and currentSign all move here, after the cell's
                // drawing, so each branch above sees the values for the current cell.
                CurrentHouse++;
                // Same wrap as in the cusp loop: after house 12 comes house 1, so a chart starting
                // at house 10 visits 10, 11, 12, 1 and onward.
                if (CurrentHouse > 12)
                    CurrentHouse -= 12;
                // HouseNumber moves one step per cell even when no cusp falls there.
                HouseNumber++;
                // HouseNumber wraps the same way. It starts from HoraryHouses[1] and selects the
                // cusp layout rows for mode 62.
                if (HouseNumber > 12)
                    HouseNumber -= 12;
                // For example, after cell 0 the next sign is HoraryHouses[2], and after cell 10 it
                // is HoraryHouses[12] when the array has 13 items. After cell 11 the sign becomes
                // 0 just as the loop ends.
                if (ChartMode == 62)
                {
                    // In mode 62 the next cell's sign comes from HoraryHouses, one ahead of the
                    // cell index plus the 1-based offset. Past the end of that array the sign
                    // becomes 0.
                    if (HouseIndex + 2 < HoraryHouses.Length)
                        currentSign = HoraryHouses[HouseIndex + 2];
                    else
                        currentSign = 0;
                }
                else
                    currentSign = CurrentHouse;

                // The loop ends after cell 11, and the centre label is drawn at that last step.
                HouseIndex++;
            }
        }
    }
}
