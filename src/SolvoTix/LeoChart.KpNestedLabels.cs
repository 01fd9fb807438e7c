/*
 * Lays out the text of a twelve-house chart as one WPF Canvas of TextBlocks and attaches it to
 * ChartCanvas. The caption accessors at the end store a string and trigger DrawFrameDesign.
 * DrawChart walks the houses in turn and, in most branches, counts how many HouseCodes entries
 * fall in each house, using that count to pick positioned rows from
 * AppState.PopulationTableLegacy. Each chosen row feeds ComputeTextPosition for coordinates and
 * ApplyTextLayout for alignment, size and angle, and the resulting points are kept in
 * HouseLabelPositions and FirstLabelPositions. Loop counters such as HouseIndex, EntryIndex and
 * RetryCount are instance fields, so they keep their last values on the control after the call and
 * each branch resets the ones it relies on.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Data;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        #region Method
        /// <summary>
        /// Builds one layer canvas of text labels for the twelve houses and adds it to ChartCanvas.
        /// ChartMode is set first because UpdateHoraryData and LoadData run after it and the whole
        /// body branches on it. ChartKind is changed for the duration and put back at the end.
        /// </summary>
        private void DrawChart(byte mode, double scaleX, double scaleY, string title, double left, double top, double width, double height, double availableHeight)
        {
            this.ChartMode = mode;
            this.UpdateHoraryData();
            this.LoadData();
            // A new Canvas is made on every call and every TextBlock below goes into it, not into
            // ChartCanvas. There is no try/finally, so if anything throws inside the house loop
            // the partial layer is never attached and ChartKind keeps its temporary value.
            Canvas layer = new Canvas();
            // Math.Abs lets a caller pass a mirrored size: a width of -300 gives a 300-wide layer.
            // left and top are used exactly as given.
            layer.Width = Math.Abs(width);
            layer.Height = Math.Abs(height);
            Canvas.SetLeft(layer, left);
            Canvas.SetTop(layer, top);
            // rows has no initial value, but each branch fills it in a do-while before it is read,
            // which satisfies C# definite assignment.
            DataRow[] rows;
            double fontScale = 1d;
            double fontFactor = 1d;
            // availableHeight becomes a ratio against BaseHeight so it can be compared with
            // scaleX. For example, 600 over a BaseHeight of 400 gives 1.5.
            availableHeight /= this.BaseHeight;
            // If BaseHeight is zero, the double division gives infinity for a positive
            // availableHeight or NaN for zero. Both make the comparison below false, so fontScale
            // stays equal to scaleX.
            fontScale = scaleX;
            // fontScale is the smaller of scaleX and the height ratio, so labels never grow faster
            // than the available height. With scaleX 2.0 and a ratio of 1.5, fontScale is 1.5.
            if (scaleX > availableHeight)
            {
                fontScale = availableHeight;
            }
            // OriginX and OriginY are overwritten in place, so each further call scales the
            // already scaled origin again.
            this.OriginX = this.offsetX + this.OriginX * scaleX;
            // Worked example: with OriginX 100, offsetX 10 and scaleX 2, the first call gives 210
            // and a second call with the same values gives 430.
            this.OriginY = this.offsetY + this.OriginY * scaleY;
            string text;
            // Positions are held as whole pixels. Each ComputeTextPosition result goes through
            // Convert.ToInt32, which rounds halves to even, so 12.5 becomes 12 and 13.5 becomes
            // 14.
            int posX = 0;
            int posY = 0;
            double[] position = null;
            string label = "";
            // Row 0 of FirstLabelPositions is indexed by EntryIndex, which goes up to EntryCount.
            // EntryCount can be 12, so the array needs 13 rows.
            this.FirstLabelPositions = new int[13, 2];
            // Both position arrays are replaced on every call, so positions from an earlier call
            // are lost and any slot the loop does not write stays at (0,0). HouseLabelPositions
            // has one row per HouseIndex, 0 to 11.
            this.HouseLabelPositions = new int[12, 2];
            // sizeScale starts as the larger of the two axis scales and is then pulled halfway
            // toward 0.7. For example, scales of 1.3 and 1.1 give (1.3 + 0.7) / 2 = 1.0.
            double sizeScale = scaleX;
            if (scaleY > scaleX)
            {
                sizeScale = scaleY;
            }
            sizeScale = (sizeScale + 0.7) / 2;
            // This is only a starting value. Wherever a layout row is found, textFontSize is
            // recomputed from that row's FontSize.
            double textFontSize = this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset;
            // The cast truncates, so a Font10Size of 14.6 gives 14.
            this.ScaledFontSize = (int)this.ChartSetInfo.Font10Size;
            // ChartKind2 values other than 0 and 11 get a smaller font. The same rule is applied
            // again later as a 0.8 factor.
            if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
            {
                this.ScaledFontSize = (int)(this.ChartSetInfo.Font10Size - 5);
            }
            // sizeOffset is added after the reduction by 5, so the offset itself is not reduced.
            this.ScaledFontSize += this.sizeOffset;
            // Truncation happens again after scaling. For example, 14 plus an offset of 2 is 16,
            // and with a sizeScale of 0.85 that gives 13.6, which is stored as 13.
            this.ScaledFontSize = (int)(this.ScaledFontSize * sizeScale);
            // The cast drops the fraction even though textFontSize is a double, so 17.9 becomes
            // 17. The values computed later from layout rows are not cast and keep their
            // fractions.
            textFontSize = (int)(textFontSize * sizeScale);
            // EntryCount is the highest index in HouseCodes that is scanned for placed entries.
            // The loops run from 0 or 1 up to EntryCount inclusive, so HouseCodes, Labels and
            // PlanetColors must all be at least EntryCount + 1 long.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
                this.EntryCount = 10;
            else if (this.ChartMode == 81 || LeoCalc.GlobalFunction.OptUNP)
                this.EntryCount = 12;
            else if (this.ChartMode == 82)
                this.EntryCount = 10;
            else
                this.EntryCount = 9;
            // Labels is reset from BaseLabels on every call, because modes 81 and 82 overwrite
            // entries of Labels further down.
            this.HouseIndex = 0;
            // The copy reads indexes 0 to 12, so BaseLabels and Labels both need at least 13
            // entries. HouseIndex is left at 13 and is reset before the house loop.
            while (this.HouseIndex < 13)
            {
                this.Labels[this.HouseIndex] = this.BaseLabels[this.HouseIndex];
                this.HouseIndex++;
            }
            // Labels[10] is settled after the copy loop. In package type 3 the localized month
            // text replaces it; otherwise it is set to the BaseLabels value once more.
            if (LeoCalc.GlobalFunction.gPackageType == 3)
            {
                // Only the first section returned by ExpandLocalizedSections is used.
                this.AstroMonthName = AppState.ExpandLocalizedSections(this.resources.GetString("AstroMunthaNm"), ref this.resources)[0];
                // The localized text is kept in the AstroMonthName field as well as in Labels[10].
                this.Labels[10] = this.AstroMonthName;
            }
            else
            {
                this.Labels[10] = this.BaseLabels[10];
            }
            byte savedKind = this.ChartKind;
            // ChartKind 2 is drawn the same way as kind 1. The original value is restored from
            // savedKind after the loop.
            if (this.ChartKind == 2)
            {
                this.ChartKind = 1;
            }
            // ChartType copies ChartKind after the 2-to-1 mapping, and from here on it selects
            // which of the three layout paths runs: types 1, 4 and 5, type 6, or all the rest.
            this.ChartType = this.ChartKind;
            // In mode 62 the starting sign comes from HoraryHouses[1]. In every other mode it
            // comes from HouseCodes[0]. currentSign is used as a 1-based index, so it must be
            // between 1 and 12 wherever NumberLabels or SignColors are read with it.
            if (this.ChartMode == 62)
                this.currentSign = this.HoraryHouses[1];
            else
                this.currentSign = this.HouseCodes[0];
            // CurrentHouse and currentSign start equal. The end of every pass advances
            // CurrentHouse and, outside mode 62, copies it back into currentSign.
            this.CurrentHouse = this.currentSign;
            // These counters are reset once per call, not per house. houseCounter is incremented
            // only on the mode 62 sign-label path, so it adds up over all twelve houses.
            this.RetryCount = 0;
            this.houseCounter = 0;
            // HouseNumber starts at HoraryHouses[1] in every mode and advances with CurrentHouse.
            // Only the mode 62 path reads it, as the house key for its lookup.
            this.HouseNumber = this.HoraryHouses[1];
            TextBlock textBlock;
            // languageCode is always 0 here, so only language-0 rows of the layout table are ever
            // matched.
            byte languageCode = 0;
            // HouseIndex is reused as the loop counter after the Labels copy above; it also feeds
            // the Uid of every TextBlock and the HouseNo of the type 1, 4, 5 and 6 lookups.
            this.HouseIndex = 0;
            // Each pass handles one house. CurrentHouse and HouseNumber wrap from 12 back to 1 at
            // the end of the pass.
            while (this.HouseIndex < 12)
            {
                // BaseCount is how many entries sit in this house. It selects the crowding level
                // (Population) used for the layout lookup.
                this.BaseCount = 0;
                // The same mode test appears again before each placement loop. Modes below 70,
                // plus 81 and 82, put entries into houses; the rest draw per-house values instead.
                if (this.ChartMode < 70 || this.ChartMode == 81 || this.ChartMode == 82)
                {
                    // Mode 62 counts from index 1, so HouseCodes[0] is not counted as an occupant.
                    if (this.ChartMode == 62)
                    {
                        this.EntryIndex = 1;
                        // With EntryCount 9 this checks HouseCodes[1] to HouseCodes[9]; with 12 it
                        // checks up to HouseCodes[12].
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            if (this.HouseCodes[this.EntryIndex] == this.CurrentHouse)
                            {
                                this.BaseCount++;
                            }
                            this.EntryIndex++;
                        }
                    }
                    else if (this.ChartType == 2 || this.ChartType == 3)
                    {
                        // Starting at 0 means HouseCodes[0] is counted as an occupant whenever it
                        // equals CurrentHouse.
                        this.EntryIndex = 0;
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            if (this.HouseCodes[this.EntryIndex] == this.CurrentHouse)
                            {
                                this.BaseCount++;
                            }
                            this.EntryIndex++;
                        }
                    }
                    else
                    {
                        // This branch compares against currentSign, whereas the branches above
                        // compare against CurrentHouse.
                        this.EntryIndex = 1;
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            // Outside mode 62, currentSign was set equal to CurrentHouse, so here
                            // the two hold the same value.
                            if (this.HouseCodes[this.EntryIndex] == this.currentSign)
                            {
                                this.BaseCount++;
                            }
                            this.EntryIndex++;
                        }
                    }
                }
                else
                {
                    // Modes 70 and above, other than 81 and 82, place no entries, and the layout
                    // is looked up at population 2.
                    this.BaseCount = 2;
                }
                // EntryIndex is reset here because the do-while searches below use it as the
                // population offset before it goes back to being an entry index.
                this.EntryIndex = 0;
                // Types 1, 4 and 5 add one slot for the house number label itself. rows[0] then
                // holds the number's position and rows[1..] hold the entries.
                if (this.ChartType == 1 || this.ChartType == 4 || this.ChartType == 5)
                {
                    // For example, a house holding two entries gets BaseCount 3, so the first
                    // lookup asks for Population=3.
                    this.BaseCount++;
                    // If no layout exists for the exact population, this tries the next higher
                    // population, up to 14 steps. If none is found, rows is empty and labels are
                    // drawn at (0,0), centred.
                    do
                    {
                        // For HouseIndex 0 and BaseCount 3 the first filter is "HouseNo=1 and
                        // Population=3 and LanguageCode=0". Each miss raises Population by one, up
                        // to Population 17 on the fifteenth try. Sorting by PopulationNo makes
                        // rows[0] the row with the lowest PopulationNo.
                        rows = AppState.PopulationTableLegacy.Select("HouseNo=" + (this.HouseIndex + 1) + " and Population=" + (this.BaseCount + this.EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                        if (rows.Length != 0)
                            break;
                        this.EntryIndex++;
                    }
                    while (this.EntryIndex < 15);
                    // label is used only for its Length, which is passed to ComputeTextPosition.
                    // currentSign must be between 1 and 12 here, or the index is out of range.
                    label = this.NumberLabels[this.currentSign - 1];
                    posX = 0;
                    posY = 0;
                    if (rows.Length > 0)
                    {
                        // FontSize in the table is in tenths for positioning, so a FontSize of 12
                        // with fontScale 1.5 gives a fontFactor of 1.8.
                        fontFactor = Convert.ToDouble(rows[0]["FontSize"]) / 10d * fontScale;
                        // Example: FontSize 12, Font10Size 14, ChartSizeValue 2 and sizeOffset 0
                        // with sizeScale 1.0 give (12 + 12) * 1.0 = 24. This value is not
                        // truncated the way the starting value was.
                        textFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                        // This is the same sum rounded by Convert.ToInt32, so 24.5 would become 24
                        // under round-half-to-even.
                        this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                        if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                        {
                            // Continuing the example, 24 * 0.8 = 19.2, which is stored as 19.
                            this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                        }
                        // The row supplies X, Y, Align and Width; the call also receives the
                        // scaled origins, both axis scales, fontFactor and the label length. It
                        // returns x in position[0] and y in position[1].
                        position = this.ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                        posX = Convert.ToInt32(position[0]);
                        posY = Convert.ToInt32(position[1]);
                    }
                    // If no layout row was found, the number label is recorded at (0,0).
                    this.HouseLabelPositions[this.HouseIndex, 0] = posX;
                    this.HouseLabelPositions[this.HouseIndex, 1] = posY;
                    textBlock = new TextBlock();
                    // The "tx" prefix marks house number and sign labels. Entry labels carry the
                    // bare house index as their Uid.
                    textBlock.Uid = "tx" + this.HouseIndex.ToString();
                    textBlock.Text = this.NumberLabels[this.currentSign - 1].ToString();
                    if (rows.Length > 0)
                    {
                        // ApplyTextLayout takes the TextBlock by ref, together with the row's
                        // Align, Width, Height and Angle and both scales. When no row exists, only
                        // TextAlignment is set.
                        this.ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref textBlock);
                    }
                    else
                    {
                        textBlock.TextAlignment = TextAlignment.Center;
                    }
                    // Palette2 is indexed by sign, 0 to 11, while entry labels further on take
                    // their colour from Palette1 by entry index.
                    textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette2[this.currentSign - 1]);
                    textBlock.FontFamily = this.ChartSetInfo.Font25Family;
                    // The number label uses the integer ScaledFontSize and Font25Family; entry
                    // labels use textFontSize with Font10Family for their main run.
                    textBlock.FontSize = this.ScaledFontSize;
                    Canvas.SetLeft(textBlock, posX);
                    Canvas.SetTop(textBlock, posY);
                    layer.Children.Add(textBlock);
                    if (this.ChartMode < 70 || this.ChartMode == 81 || this.ChartMode == 82)
                    {
                        // RetryCount starts at 0 here but is incremented before the row is read,
                        // so the first entry uses rows[1]. rows[0] belongs to the house number.
                        this.RetryCount = 0;
                        // Starting at 1 leaves HouseCodes[0] out of this placement loop, matching
                        // the counts taken from index 1.
                        this.EntryIndex = 1;
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            // This loop tests CurrentHouse, while the type 1, 4 and 5 count above
                            // used currentSign outside modes 62, 2 and 3; the two hold the same
                            // value there.
                            if (this.HouseCodes[this.EntryIndex] == this.CurrentHouse)
                            {
                                this.RetryCount++;
                                if (this.ChartMode == 81)
                                {
                                    // ArudhaNames is read at EntryIndex - 1 and altNames at
                                    // EntryIndex, so the two arrays are offset by one. The
                                    // replaced text stays in Labels until the next call copies
                                    // BaseLabels back.
                                    this.Labels[this.EntryIndex] = this.ArudhaNames[this.EntryIndex - 1];
                                }
                                else if (this.ChartMode == 82)
                                {
                                    this.Labels[this.EntryIndex] = this.altNames[this.EntryIndex];
                                }
                                text = "";
                                // Mode 65 puts "-" or "+" before the label depending on
                                // GetRelation. Other results leave the prefix empty.
                                if (this.ChartMode == 65)
                                {
                                    // DirectionCode is reused as scratch space here; other
                                    // branches use it to hold a sign number.
                                    this.DirectionCode = this.GetRelation(this.EntryIndex);
                                    if (this.DirectionCode == 0)
                                    {
                                        text = text + "-";
                                    }
                                    else if (this.DirectionCode == 2)
                                    {
                                        text = text + "+";
                                    }
                                }
                                // label is read after any mode 81 or 82 replacement, so its Length
                                // reflects the replaced text.
                                label = this.Labels[this.EntryIndex];
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    // rows[RetryCount] assumes the layout row set has at least as
                                    // many rows as there are entries in the house. Otherwise it
                                    // throws IndexOutOfRangeException.
                                    fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                                    // Each entry reads its own row, so entries in one house can
                                    // get different sizes and the values left over from the number
                                    // label are replaced.
                                    textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                                    this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                                    if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                                    {
                                        this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                                    }
                                    position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // FirstLabelPositions is indexed by entry, not by house. An entry
                                // that falls in no house keeps (0,0) from the fresh array.
                                this.FirstLabelPositions[this.EntryIndex, 0] = posX;
                                this.FirstLabelPositions[this.EntryIndex, 1] = posY;
                                textBlock = new TextBlock();
                                // The Uid is the bare house index, for example "3", while the
                                // number label of the same house is "tx3".
                                textBlock.Uid = this.HouseIndex.ToString();
                                // text is often empty; the empty run is still added, which keeps
                                // the second run in the same inline position in every case.
                                Run run = new Run(text);
                                // The prefix run is 3 points smaller than ScaledFontSize and
                                // vertically centred against the label run.
                                run.FontSize = this.ScaledFontSize - 3;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = this.ChartSetInfo.Font25Family;
                                textBlock.Inlines.Add(run);
                                // The second run takes Labels[EntryIndex] again, which is the same
                                // string as label.
                                run = new Run(this.Labels[this.EntryIndex]);
                                // Here textFontSize is a double taken from the row and is not
                                // truncated.
                                run.FontSize = textFontSize;
                                run.FontFamily = this.ChartSetInfo.Font10Family;
                                textBlock.Inlines.Add(run);
                                if (rows.Length > 0)
                                {
                                    this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                                }
                                else
                                {
                                    textBlock.TextAlignment = TextAlignment.Center;
                                }
                                // Palette1 is indexed by EntryIndex, so it needs at least
                                // EntryCount + 1 colours.
                                textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.EntryIndex]);
                                Canvas.SetLeft(textBlock, posX);
                                Canvas.SetTop(textBlock, posY);
                                layer.Children.Add(textBlock);
                            }
                            this.EntryIndex++;
                        }
                    }
                }
                else if (this.ChartType == 6)
                {
                    // Type 6 searches with EntryIndex left at 0, so the first population tried is
                    // BaseCount without the extra slot.
                    do
                    {
                        // Without the number slot, a house with two entries asks first for
                        // Population=2.
                        rows = AppState.PopulationTableLegacy.Select("HouseNo=" + (this.HouseIndex + 1) + " and Population=" + (this.BaseCount + this.EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                        if (rows.Length != 0)
                            break;
                        this.EntryIndex++;
                    }
                    while (this.EntryIndex < 15);
                    if (this.ChartMode < 70 || this.ChartMode == 81 || this.ChartMode == 82)
                    {
                        // Here RetryCount is incremented after use, so entries take rows 0, 1, 2
                        // and so on.
                        this.RetryCount = 0;
                        // Index 0 is skipped as an entry in type 6, as in the count loops that
                        // start at 1.
                        this.EntryIndex = 1;
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            if (this.HouseCodes[this.EntryIndex] == this.CurrentHouse)
                            {
                                if (this.ChartMode == 81)
                                {
                                    this.Labels[this.EntryIndex] = this.ArudhaNames[this.EntryIndex - 1];
                                }
                                else if (this.ChartMode == 82)
                                {
                                    this.Labels[this.EntryIndex] = this.altNames[this.EntryIndex];
                                }
                                text = "";
                                if (this.ChartMode == 65)
                                {
                                    this.DirectionCode = this.GetRelation(this.EntryIndex);
                                    if (this.DirectionCode == 0)
                                    {
                                        text = text + "-";
                                    }
                                    else if (this.DirectionCode == 2)
                                    {
                                        text = text + "+";
                                    }
                                }
                                label = this.Labels[this.EntryIndex];
                                posX = 0;
                                posY = 0;
                                // With RetryCount starting at 0, the first entry takes rows[0],
                                // the second takes rows[1], and so on.
                                if (rows.Length > 0)
                                {
                                    fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                                    textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                                    this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                                    if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                                    {
                                        this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                                    }
                                    position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // As in the other paths, the position is stored per entry index
                                // and overwritten by nothing else in this branch.
                                this.FirstLabelPositions[this.EntryIndex, 0] = posX;
                                this.FirstLabelPositions[this.EntryIndex, 1] = posY;
                                textBlock = new TextBlock();
                                textBlock.Uid = this.HouseIndex.ToString();
                                Run run = new Run(text);
                                run.FontSize = this.ScaledFontSize - 3;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = this.ChartSetInfo.Font25Family;
                                textBlock.Inlines.Add(run);
                                run = new Run(this.Labels[this.EntryIndex]);
                                run.FontSize = textFontSize;
                                run.FontFamily = this.ChartSetInfo.Font10Family;
                                textBlock.Inlines.Add(run);
                                if (rows.Length > 0)
                                {
                                    this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                                }
                                else
                                {
                                    textBlock.TextAlignment = TextAlignment.Center;
                                }
                                textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.EntryIndex]);
                                Canvas.SetLeft(textBlock, posX);
                                Canvas.SetTop(textBlock, posY);
                                layer.Children.Add(textBlock);
                                // RetryCount advances only when a label is placed, so the row
                                // index counts drawn entries, not scanned indexes.
                                this.RetryCount++;
                            }
                            this.EntryIndex++;
                        }
                    }
                    // After the twelfth house, type 6 draws one extra sign-name label using the
                    // layout entry stored as house 13.
                    if (this.HouseIndex + 1 == 12)
                    {
                        // BaseCount 1 makes the first lookup Population=1 under HouseNo=13. Each
                        // miss tries the next population, up to Population 15.
                        this.BaseCount = 1;
                        this.EntryIndex = 0;
                        do
                        {
                            rows = AppState.PopulationTableLegacy.Select("HouseNo=13 and Population=" + (this.BaseCount + this.EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                            if (rows.Length != 0)
                                break;
                            this.EntryIndex++;
                        }
                        while (this.EntryIndex < 15);
                        // RetryCount is reset, so the sign name always uses rows[0] of the house
                        // 13 set.
                        this.RetryCount = 0;

                        // Mode 62 uses HouseCodes[0] directly as the index into RasiNames and
                        // SignColors. Other modes subtract 1.
                        if (this.ChartMode == 62)
                            this.DirectionCode = this.HouseCodes[0];
                        else
                            this.DirectionCode = this.HouseCodes[0] - 1;

                        // Example outside mode 62: HouseCodes[0] = 5 gives DirectionCode 4 and
                        // reads RasiNames[4]. In mode 62 the value 5 reads RasiNames[5] instead.
                        label = this.RasiNames[this.DirectionCode];
                        posX = 0;
                        posY = 0;
                        if (rows.Length > 0)
                        {
                            fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                            // Only textFontSize is recomputed here. ScaledFontSize is not used by
                            // this label, because its FontSize comes from textFontSize.
                            textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                            position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        // In type 6 this is the only write to HouseLabelPositions, and it goes to
                        // row 11. Rows 0 to 10 stay at (0,0).
                        this.HouseLabelPositions[this.HouseIndex, 0] = posX;
                        this.HouseLabelPositions[this.HouseIndex, 1] = posY;
                        textBlock = new TextBlock();
                        textBlock.Uid = "tx" + this.HouseIndex.ToString();
                        textBlock.Text = label;
                        if (rows.Length > 0)
                        {
                            this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                        }
                        else
                        {
                            textBlock.TextAlignment = TextAlignment.Center;
                        }
                        // The same DirectionCode indexes both RasiNames and Palette2, so the name
                        // and its colour stay paired.
                        textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette2[this.DirectionCode]);
                        textBlock.FontFamily = this.ChartSetInfo.Font10Family;
                        textBlock.FontSize = textFontSize;
                        Canvas.SetLeft(textBlock, posX);
                        Canvas.SetTop(textBlock, posY);
                        layer.Children.Add(textBlock);
                    }
                }
                else
                {
                    // Remaining chart types: occupied houses list their entries, and modes of 70
                    // and above show numbers per house.
                    this.EntryIndex = 0;
                    if (this.ChartMode < 70 || this.ChartMode == 81 || this.ChartMode == 82)
                    {
                        // RetryCount starts at 0 for each house and carries on through the sign
                        // labels and then the entries.
                        this.RetryCount = 0;
                        if (this.ChartMode == 62)
                        {
                            // In mode 62 the sign labels for this house come first. BaseCount is
                            // increased by the number of HoraryHouses slots that equal
                            // HouseNumber, so signs and entries share one crowding level.
                            this.ItemIndex = 1;
                            // ItemIndex runs from 1 to 12, so HoraryHouses needs at least 13
                            // entries. For example, if HouseNumber appears twice and the house
                            // holds one entry, BaseCount becomes 3.
                            while (this.ItemIndex <= 12)
                            {
                                if (this.HouseNumber == this.HoraryHouses[this.ItemIndex])
                                {
                                    this.BaseCount++;
                                }
                                this.ItemIndex++;
                            }
                            do
                            {
                                // In this lookup the house key is HouseNumber rather than
                                // HouseIndex + 1.
                                rows = AppState.PopulationTableLegacy.Select("HouseNo=" + this.HouseNumber + " and Population=" + (this.BaseCount + this.EntryIndex) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                                if (rows.Length != 0)
                                    break;
                                this.EntryIndex++;
                            }
                            while (this.EntryIndex < 15);
                            this.ItemIndex = 1;
                            while (this.ItemIndex <= 12)
                            {
                                if (this.HouseNumber == this.HoraryHouses[this.ItemIndex])
                                {
                                    // houseCounter is reset only before the house loop, so it
                                    // counts sign labels across all twelve houses.
                                    this.houseCounter++;
                                    // Both branches choose the same SignLabels entry, so
                                    // LineWeight has no effect here.
                                    if (this.LineWeight == 0 || this.LineWeight == 5 || this.LineWeight == 6)
                                    {
                                        // SignLabels is indexed by the HoraryHouses slot,
                                        // ItemIndex - 1, not by the house.
                                        text = this.SignLabels[this.ItemIndex - 1];
                                    }
                                    else
                                    {
                                        text = this.SignLabels[this.ItemIndex - 1];
                                    }
                                    label = text;
                                    posX = 0;
                                    posY = 0;
                                    if (rows.Length > 0)
                                    {
                                        fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                                        textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                                        this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                                        if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                                        {
                                            this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                                        }
                                        position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                                        posX = Convert.ToInt32(position[0]);
                                        posY = Convert.ToInt32(position[1]);
                                    }
                                    // Every sign label in the house writes the same
                                    // HouseLabelPositions row, so when a house has several, the
                                    // last one drawn is kept.
                                    this.HouseLabelPositions[this.HouseIndex, 0] = posX;
                                    this.HouseLabelPositions[this.HouseIndex, 1] = posY;
                                    textBlock = new TextBlock();
                                    textBlock.Uid = "tx" + this.HouseIndex.ToString();
                                    textBlock.Text = text;
                                    if (rows.Length > 0)
                                    {
                                        this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                                    }
                                    else
                                    {
                                        textBlock.TextAlignment = TextAlignment.Center;
                                    }
                                    // The sign label colour comes from PlanetColors at currentSign
                                    // - 1, not from SignColors.
                                    textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.currentSign - 1]);
                                    textBlock.FontFamily = this.ChartSetInfo.Font25Family;
                                    textBlock.FontSize = this.ScaledFontSize;
                                    Canvas.SetLeft(textBlock, posX);
                                    Canvas.SetTop(textBlock, posY);
                                    layer.Children.Add(textBlock);
                                    // Each sign label uses up one layout row, so the entries that
                                    // follow start from a higher row index.
                                    this.RetryCount++;
                                }
                                this.ItemIndex++;
                            }
                        }
                        // The lookup is repeated by CurrentHouse. RetryCount is not reset, so
                        // entries continue from the rows already used by the sign labels above.
                        byte populationOffset = 0;
                        do
                        {
                            // This replaces the rows found by the HouseNumber lookup, but
                            // RetryCount keeps counting. For example, after two sign labels the
                            // first entry reads rows[2] of this new set. The offset has its own
                            // variable so EntryIndex can be reset for the entry scan.
                            rows = AppState.PopulationTableLegacy.Select("HouseNo=" + this.CurrentHouse + " and Population=" + (this.BaseCount + populationOffset) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                            if (rows.Length != 0)
                                break;
                            populationOffset++;
                        }
                        while (populationOffset < 15);
                        this.EntryIndex = 0;
                        // Outside mode 62 this loop starts at 0, so HouseCodes[0] is placed like
                        // any other entry when it matches CurrentHouse.
                        while (this.EntryIndex <= this.EntryCount)
                        {
                            // Mode 62 skips index 0. Every other mode here includes HouseCodes[0]
                            // as an entry.
                            if (this.ChartMode == 62 && this.EntryIndex == 0)
                            {
                                // Stepping past index 0 inside the same pass lets index 1 be
                                // tested at once, so mode 62 places entries 1 to EntryCount only.
                                this.EntryIndex++;
                            }
                            if (this.HouseCodes[this.EntryIndex] == this.CurrentHouse)
                            {
                                #region Sum of Changes
                                // Index 0 has no ArudhaNames or altNames replacement, so its
                                // BaseLabels text is kept.
                                if (this.ChartMode == 81 && this.EntryIndex != 0)
                                {
                                    // The EntryIndex != 0 guards keep ArudhaNames from being read
                                    // at -1 and leave Labels[0] as its BaseLabels text.
                                    this.Labels[this.EntryIndex] = this.ArudhaNames[this.EntryIndex - 1];
                                }
                                else if (this.ChartMode == 82 && this.EntryIndex != 0)
                                {
                                    this.Labels[this.EntryIndex] = this.altNames[this.EntryIndex];
                                }
                                #endregion

                                text = "";
                                if (this.ChartMode == 65)
                                {
                                    this.DirectionCode = this.GetRelation(this.EntryIndex);
                                    if (this.DirectionCode == 0)
                                    {
                                        text = text + "-";
                                    }
                                    else if (this.DirectionCode == 2)
                                    {
                                        text = text + "+";
                                    }
                                }
                                label = this.Labels[this.EntryIndex];
                                posX = 0;
                                posY = 0;
                                if (rows.Length > 0)
                                {
                                    fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                                    textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                                    this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                                    if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                                    {
                                        this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                                    }
                                    position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // Index 0 can be written here, because this loop includes
                                // HouseCodes[0] outside mode 62.
                                this.FirstLabelPositions[this.EntryIndex, 0] = posX;
                                this.FirstLabelPositions[this.EntryIndex, 1] = posY;
                                textBlock = new TextBlock();
                                textBlock.Uid = this.HouseIndex.ToString();
                                Run run = new Run(text);
                                run.FontSize = this.ScaledFontSize - 3;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = this.ChartSetInfo.Font25Family;
                                textBlock.Inlines.Add(run);
                                run = new Run(this.Labels[this.EntryIndex]);
                                run.FontSize = textFontSize;
                                run.FontFamily = this.ChartSetInfo.Font10Family;
                                textBlock.Inlines.Add(run);
                                if (rows.Length > 0)
                                {
                                    this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                                }
                                else
                                {
                                    textBlock.TextAlignment = TextAlignment.Center;
                                }
                                textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.EntryIndex]);
                                Canvas.SetLeft(textBlock, posX);
                                Canvas.SetTop(textBlock, posY);
                                layer.Children.Add(textBlock);
                                // RetryCount grows only for drawn entries, so in mode 62 the rows
                                // are consumed by sign labels and entries together.
                                this.RetryCount++;
                            }
                            this.EntryIndex++;
                        }
                    }
                    else
                    {
                        // Every house in this mode range is looked up from population 2 upward,
                        // whatever it holds.
                        byte population = 2;
                        // Turns HouseIndex into a sign number counted from HouseCodes[0], wrapping
                        // 1 to 12. For example, HouseCodes[0] = 10 and HouseIndex = 4 give 14,
                        // then 2.
                        this.DirectionCode = this.HouseCodes[0] + this.HouseIndex;
                        // DirectionCode stays between 1 and 12 as long as HouseCodes[0] is between
                        // 1 and 12, since HouseIndex goes no higher than 11.
                        if (this.DirectionCode > 12)
                        {
                            this.DirectionCode -= 12;
                        }
                        do
                        {
                            // The lookup is keyed by the sign number, not by HouseIndex + 1.
                            rows = AppState.PopulationTableLegacy.Select("HouseNo=" + this.DirectionCode + " and Population=" + population + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                            if (rows.Length != 0)
                                break;
                            population++;
                        }
                        while (population < 15);
                        // RetryCount resets per house, so the value label uses rows[0], or rows[1]
                        // when the BaseLabels[0] label comes first.
                        this.RetryCount = 0;
                        // The house holding HouseCodes[0]'s sign gets BaseLabels[0] first. This
                        // pushes the number label onto the next layout row.
                        if (this.DirectionCode == this.HouseCodes[0])
                        {
                            #region Rasi Number
                            // This uses BaseLabels[0] directly rather than Labels[0]; both hold
                            // the same text after the copy at the start of the call.
                            text = this.BaseLabels[0];
                            label = text;
                            posX = 0;
                            posY = 0;
                            if (rows.Length > 0)
                            {
                                fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                                textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                                this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                                if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                                {
                                    this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                                }
                                position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                                posX = Convert.ToInt32(position[0]);
                                posY = Convert.ToInt32(position[1]);
                            }
                            // EntryIndex is 0 in this branch, so every house overwrites the same
                            // FirstLabelPositions row.
                            this.FirstLabelPositions[this.EntryIndex, 0] = posX;
                            // These values are replaced again by the bold value label below, so
                            // FirstLabelPositions[0] ends up holding the last value label drawn in
                            // the call.
                            this.FirstLabelPositions[this.EntryIndex, 1] = posY;
                            // numberBlock is a separate variable because ApplyTextLayout takes it
                            // by ref, and textBlock is kept for the bold label that follows.
                            TextBlock numberBlock = new TextBlock();
                            numberBlock.Uid = this.HouseIndex.ToString();
                            numberBlock.Text = text;
                            numberBlock.FontFamily = this.ChartSetInfo.Font10Family;
                            numberBlock.FontSize = textFontSize;
                            if (rows.Length > 0)
                            {
                                this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref numberBlock);
                            }
                            else
                            {
                                numberBlock.TextAlignment = TextAlignment.Center;
                            }
                            // This label always uses the first Palette1 colour.
                            numberBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[0]);
                            Canvas.SetLeft(numberBlock, posX);
                            Canvas.SetTop(numberBlock, posY);
                            layer.Children.Add(numberBlock);
                            // After this increment the bold value label in the same house reads
                            // rows[1].
                            this.RetryCount++;
                            #endregion
                        }
                        #region Mintos
                        // Shows the value stored in HouseCodes for this sign number, in bold.
                        // HouseCodes and PlanetColors must therefore have at least 13 entries.
                        text = this.HouseCodes[this.DirectionCode].ToString();
                        // label is the number's text, so its Length is the digit count passed to
                        // ComputeTextPosition; "12" gives 2.
                        label = text;
                        posX = 0;
                        posY = 0;
                        if (rows.Length > 0)
                        {
                            fontFactor = Convert.ToDouble(rows[this.RetryCount]["FontSize"]) / 10d * fontScale;
                            textFontSize = (Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale;
                            this.ScaledFontSize = (Convert.ToInt32((Convert.ToInt32(rows[this.RetryCount]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * sizeScale));
                            if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                            {
                                this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
                            }
                            position = this.ComputeTextPosition(Convert.ToInt32(rows[this.RetryCount]["X"]), Convert.ToInt32(rows[this.RetryCount]["Y"]), rows[this.RetryCount]["Align"].ToString(), fontFactor, label.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        // EntryIndex is still 0 here, so this overwrites the row just written for
                        // the BaseLabels[0] label.
                        this.FirstLabelPositions[this.EntryIndex, 0] = posX;
                        this.FirstLabelPositions[this.EntryIndex, 1] = posY;
                        textBlock = new TextBlock();
                        textBlock.Uid = this.HouseIndex.ToString();
                        textBlock.Text = text;
                        // Only this value label is set to bold; the other labels keep the default
                        // weight.
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.FontFamily = this.ChartSetInfo.Font10Family;
                        textBlock.FontSize = textFontSize;
                        if (rows.Length > 0)
                        {
                            this.ApplyTextLayout(rows[this.RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[this.RetryCount]["Width"]), Convert.ToDouble(rows[this.RetryCount]["Height"]), Convert.ToInt32(rows[this.RetryCount]["Angle"]), ref textBlock);
                        }
                        else
                        {
                            textBlock.TextAlignment = TextAlignment.Center;
                        }
                        // DirectionCode here runs from 1 to 12, so Palette1 needs at least 13
                        // colours for this path.
                        textBlock.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.DirectionCode]);
                        Canvas.SetLeft(textBlock, posX);
                        Canvas.SetTop(textBlock, posY);
                        layer.Children.Add(textBlock);
                        // This increment happens once per house and is reset at the start of the
                        // next house.
                        this.RetryCount++;
                        #endregion
                    }
                }
                // CurrentHouse and HouseNumber advance in step and wrap 13 back to 1, so the
                // twelve passes cover each house once.
                this.CurrentHouse++;
                // For example, CurrentHouse 12 becomes 13 and then 1.
                if (this.CurrentHouse > 12)
                {
                    this.CurrentHouse -= 12;
                }
                this.HouseNumber++;
                if (this.HouseNumber > 12)
                {
                    this.HouseNumber -= 12;
                }
                // Outside mode 62 the next sign simply follows CurrentHouse.
                if (this.ChartMode == 62)
                {
                    // In mode 62 the next sign is taken from HoraryHouses[HouseIndex + 2]. Past
                    // the end of the array it becomes 0, and that value is not valid as
                    // currentSign - 1.
                    if (this.HouseIndex + 2 < this.HoraryHouses.Length)
                        this.currentSign = this.HoraryHouses[this.HouseIndex + 2];
                    else
                        this.currentSign = 0;
                }
                else
                {
                    // This keeps currentSign and CurrentHouse equal outside mode 62.
                    this.currentSign = this.CurrentHouse;
                }
                // After the twelfth pass HouseIndex is left at 12 on the control.
                this.HouseIndex++;
            }
            // The whole layer is added in one step after all labels are placed. Earlier layers are
            // not removed.
            this.ChartCanvas.Children.Add(layer);
            // ChartType is not restored and keeps the mapped value.
            this.ChartKind = savedKind;
        }
        public string GetCaption()
        {
            // Returns the stored caption without drawing anything.
            return this.caption;
        }
        /// <summary>
        /// Setting the caption redraws the frame straight away.
        /// </summary>
        public void SetCaption(string e)
        {
            // The new value is stored before DrawFrameDesign runs. The redraw happens on every
            // call, even when the caption is unchanged.
            this.caption = e;
            this.DrawFrameDesign();
        }
        #endregion
    }
}
