/*
 * Draws the text layer of a twelve-house chart on a new Canvas, which is added to ChartCanvas once
 * all houses are done. For each house it counts the matching bodies, finds layout rows in
 * AppState.ChartPopulationTableAlt by house, population and language code, and places one
 * TextBlock or grid cell per item where ComputeTextPosition puts it. ChartType and ChartMode pick
 * the branch: a sign number plus bodies, bodies alone, horary cusps merged with bodies by degree,
 * or only ascendant and house-number labels. Shared fields such as CurrentHouse, currentSign,
 * HouseNumber and RetryCount carry state between houses and between steps.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl, IComponentConnector
    {
        /// <summary>
        /// Maps layout coordinates to canvas units with scaleX and scaleY and draws into a panel of
        /// |width| by |height| placed at (left, top). maxScale is given in the units of BaseHeight;
        /// once divided by it, it caps the scale fed to text positioning. The method rewrites
        /// shared fields (OriginX, OriginY, Labels, EntryCount, ScaledFontSize and both position
        /// tables). It must run on the thread that owns ChartCanvas, because WPF elements can only
        /// be attached from the thread that created them.
        /// </summary>
        private void DrawChart(double scaleX, double scaleY, string caption, double left, double top, double width, double height, double maxScale)
        {
            // ChartMode is saved and restored because RenderByMode reads it. For horary mode 62
            // with chart kind 2 or 3, a mode-0 rendering is produced first. Mode 62 is then put
            // back before the rest of this method, which tests ChartMode == 62 in many places.
            byte savedMode;
            savedMode = ChartMode;
            if (ChartMode == 62)
            {
                if (ChartKind == 2 || ChartKind == 3)
                {
                    ChartMode = 0;
                    // While RenderByMode runs, ChartMode reads 0, so that call sees mode-0 state.
                    // Every later step of this method sees the restored mode again.
                    RenderByMode();
                }
            }
            ChartMode = savedMode;
            ushort[] exaltSigns;
            // Both tables are indexed by entry 1..9, and index 0 is unused. An entry whose
            // HouseCodes value equals its listed number gets the matching mark below. Entries 10
            // and up are never checked.
            exaltSigns = new ushort[] { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
            ushort[] debilSigns;
            // Like the first table, this one must keep at least ten elements, because entries up
            // to index 9 are looked up in both. Its values are compared directly with HouseCodes
            // values.
            debilSigns = new ushort[] { 0, 7, 8, 4, 12, 10, 6, 1, 9, 3 };
            // Everything read below, such as HouseCodes, HoraryHouses, BaseLabels, OriginX and the
            // palettes, is used as it stands after this call. So the call must come before the
            // origin conversion and the label copy.
            LoadData();
            Canvas chartPanel;
            chartPanel = new Canvas();
            // Math.Abs keeps the panel size positive when a caller passes a negative width or
            // height. The sign never flips or moves the panel, whose corner is set from left and
            // top alone.
            chartPanel.Width = Math.Abs(width);
            chartPanel.Height = Math.Abs(height);
            // Every label below is positioned with Canvas.SetLeft and SetTop relative to
            // chartPanel, not to ChartCanvas. Moving the panel here therefore moves the whole text
            // layer as one unit.
            Canvas.SetLeft(chartPanel, left);
            Canvas.SetTop(chartPanel, top);
            DataRow[] rows;
            double fontScale;
            double textScale;
            textScale = 1.0;
            // maxScale arrives as a size and becomes a ratio of BaseHeight. It caps the font scale
            // so text stops growing on wide canvases. For example, maxScale 600 and BaseHeight 300
            // give a cap of 2.0, and scaleX 2.5 is then clamped to 2.0.
            maxScale /= BaseHeight;
            // The cap only limits growth. A scaleX of 0.7 with a cap of 2.0 passes through as 0.7,
            // so small charts still shrink their text positions. Only scaleX is compared; scaleY
            // never affects fontScale.
            fontScale = scaleX;
            if (scaleX > maxScale)
            {
                fontScale = maxScale;
            }
            // OriginX and OriginY are overwritten with canvas coordinates: offset plus the scaled
            // layout origin. Every later ComputeTextPosition call in this method uses these
            // values.
            OriginX = offsetX + OriginX * scaleX;
            // X and Y are converted separately, so unequal scaleX and scaleY stretch the layout.
            // For example, OriginY 100 with scaleY 0.8 and offsetY 10 becomes 90, while OriginX
            // 100 with scaleX 1.2 and offsetX 10 becomes 130.
            OriginY = offsetY + OriginY * scaleY;
            string text;
            int posX;
            int posY;
            double[] position;
            string label;
            posX = 0;
            posY = 0;
            position = null;
            label = "";
            // Both position tables are recreated on every call. FirstLabelPositions is indexed by
            // entry number 0..12, and HouseLabelPositions by house 0..11.
            FirstLabelPositions = new int[13, 2];
            HouseLabelPositions = new int[12, 2];
            double scale;
            // The average of both axis scales sizes the fonts. For example, scaleX 1.2 and scaleY
            // 0.8 give 1.0.
            scale = (scaleX + scaleY) / 2.0;
            double fontSize;
            // Base font size is the chart-set size, adjusted by the user size setting and
            // sizeOffset, then scaled. The per-row FontSize values below replace it for any house
            // that finds layout rows.
            fontSize = ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset;
            // ScaledFontSize starts from the chart-set size alone, without the user size
            // adjustment applied to fontSize, so the two sizes differ from here on. With
            // Font10Size 13, ChartSizeValue 2 and sizeOffset 1, fontSize starts at 12 and
            // ScaledFontSize at 13.
            ScaledFontSize = (int)ChartSetInfo.Font10Size;
            // ScaledFontSize is an int, so each multiply truncates. For example, 13 * 0.9 = 11.7
            // becomes 11.
            if (ChartKind2 != 0 && ChartKind2 != 11)
            {
                // For these ChartKind2 values the starting integer size is five units smaller, so
                // Font10Size 13 gives 8 before sizeOffset and scaling are applied.
                ScaledFontSize = (int)(ChartSetInfo.Font10Size - 5.0);
            }
            // sizeOffset is added before the scale multiply, so it grows with the chart. For
            // example, 13 + 2 = 15 at scale 1.5 gives 22.5, which is truncated to 22.
            ScaledFontSize += sizeOffset;
            ScaledFontSize = (int)(ScaledFontSize * scale);
            // fontSize is a double but is truncated here as well: 12 * 1.25 = 15 stays 15, while
            // 11 * 1.25 = 13.75 becomes 13. Both sizes are only defaults. Whenever a layout row is
            // found later, they are recomputed from that row for the label being drawn.
            fontSize = (int)(fontSize * scale);
            // EntryCount is the last HouseCodes index scanned for occupants. Only entries up to
            // this index are ever drawn, so it also bounds Labels, Retro, Combust and colour
            // lookups.
            if (GlobalFunction.gPackageType == 3)
            {
                EntryCount = 10;
            }
            else if (ChartMode == 81 || GlobalFunction.OptUNP)
            {
                // The package-3 test runs first, so in that package mode 81 still scans only to
                // entry 10. Otherwise mode 81 or the OptUNP option widen the scan from entry 9 to
                // entry 12. Every array indexed by entry number (Labels, Palette1, Retro, Combust,
                // FirstLabelPositions) must then reach index 12.
                EntryCount = 12;
            }
            else if (ChartMode == 82)
            {
                EntryCount = 10;
            }
            else
            {
                // All other cases scan entries up to 9. The starting entry is 1, or 0 in the
                // branches that also count entry 0.
                EntryCount = 9;
            }
            // Labels is refilled from BaseLabels on each draw. Modes 81 and 82 overwrite entries
            // later, and without this refill a later draw in another mode would keep their names.
            HouseIndex = 0;
            while (HouseIndex < 13)
            {
                // BaseLabels must hold at least 13 entries, because indexes 0..12 are copied, and
                // Labels must be at least as long.
                Labels[HouseIndex] = BaseLabels[HouseIndex];
                HouseIndex++;
            }
            if (GlobalFunction.gPackageType == 3)
            {
                // In this package, label 10 is replaced with the first localized section of this
                // resource string.
                AstroMonthName = AppState.ExpandLocalizedSections(resources.GetString("AstroMunthaNm"), ref resources)[0];
                // Label 10 is overwritten after the copy loop, so in this package the localized
                // name replaces the base name for this draw. The copy loop of the next draw puts
                // the base name back before deciding again. AstroMonthName keeps the resolved text
                // as a field.
                Labels[10] = AstroMonthName;
            }
            else
            {
                Labels[10] = BaseLabels[10];
            }
            // ChartType is a copy of ChartKind taken here. Every branch below tests ChartType,
            // while the mode-0 pre-render at the start tested ChartKind directly.
            ChartType = ChartKind;
            Grid cellGrid;
            cellGrid = new Grid();
            TextBlock labelBlock;
            TextBlock infoBlock;
            infoBlock = new TextBlock();
            // Horary mode starts from HoraryHouses[1]; all other modes start from the first house
            // code. CurrentHouse and currentSign start equal and are advanced separately at the
            // end of each house.
            if (ChartMode == 62)
            {
                currentSign = HoraryHouses[1];
            }
            else
            {
                currentSign = HouseCodes[0];
            }
            CurrentHouse = currentSign;
            RetryCount = 0;
            houseCounter = 0;
            // HouseNumber starts at HoraryHouses[1] in every mode, so HoraryHouses needs at least
            // two elements even outside horary mode. It is read only in the mode-62 paths, where
            // it selects the layout HouseNo and the cusps that belong to the house. Like
            // CurrentHouse, it steps by one per house.
            HouseNumber = HoraryHouses[1];
            Hashtable cuspTable;
            // cuspTable maps an item key to its within-sign degree. It is replaced for each house
            // that takes the cusp-sorted path, so it never carries items across houses.
            cuspTable = new Hashtable();
            int rowCount;
            rowCount = 0;
            double swapDegree;
            swapDegree = 0.0;
            int swapKey;
            swapKey = 0;
            int key;
            key = 0;
            double[] planetDegrees;
            planetDegrees = new double[13];
            int[] sortedKeys;
            sortedKeys = new int[13];
            double[] sortedDegrees;
            sortedDegrees = null;
            int[] slotIndexes;
            slotIndexes = null;
            HouseIndex = 0;
            // Positions are reduced to degrees within a sign, 0 up to 30. For example, 75.5
            // becomes 15.5, and FloorModulo keeps negative inputs in range too. Indexes 0..12 are
            // filled, so the array must hold 13 values.
            while (HouseIndex <= 12)
            {
                planetDegrees[HouseIndex] = AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[HouseIndex], 30.0);
                HouseIndex++;
            }
            byte languageCode;
            // languageCode is never changed in this method, so every layout query below selects
            // rows with LanguageCode=0.
            languageCode = 0;
            HouseIndex = 0;
            // Runs one pass per house index 0..11. Each pass counts occupants, fetches a layout,
            // draws, and then advances CurrentHouse, HouseNumber and currentSign at the bottom.
            // The passes therefore depend on running in this order. HouseIndex also serves as the
            // Uid text and as the index into HouseLabelPositions for every block drawn in the
            // pass.
            while (HouseIndex < 12)
            {
                // BaseCount restarts at zero for each house. The horary cusp counts later in the
                // pass add to the occupant count kept here rather than replacing it.
                BaseCount = 0;
                // BaseCount counts the bodies in this house. It is used as the Population key, so
                // the chosen layout has at least that many slots.
                if (ChartMode < 70 || ChartMode == 81 || ChartMode == 82)
                {
                    if (ChartMode == 62)
                    {
                        // Horary mode counts entries 1..EntryCount against CurrentHouse.
                        // CurrentHouse starts as HoraryHouses[1] and then steps by one per house.
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                            {
                                BaseCount++;
                            }
                            EntryIndex++;
                        }
                    }
                    else if (ChartType == 2 || ChartType == 3)
                    {
                        // Entry 0 is included only for kinds 2 and 3 outside horary mode. The
                        // mode-62 test above takes precedence, so in horary mode these kinds start
                        // at entry 1 too.
                        EntryIndex = 0;
                        // Chart kinds 2 and 3 also count entry 0 when matching occupants, so the
                        // ascendant entry takes a slot.
                        while (EntryIndex <= EntryCount)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                            {
                                BaseCount++;
                            }
                            EntryIndex++;
                        }
                    }
                    else
                    {
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            // The match here is on currentSign. Outside horary mode it always
                            // equals CurrentHouse, because both are set together at the start and
                            // again at the end of every pass.
                            if (HouseCodes[EntryIndex] == currentSign)
                            {
                                BaseCount++;
                            }
                            EntryIndex++;
                        }
                    }
                }
                else
                {
                    // Modes from 70 upward, other than 81 and 82, draw no bodies per entry and
                    // always ask for a two-slot layout.
                    BaseCount = 2;
                }
                // EntryIndex is reused. In the layout search it is the offset added to BaseCount;
                // afterwards it becomes the entry scan index.
                EntryIndex = 0;
                // Kinds 1, 4 and 5 add one slot because row 0 holds the house sign number. Planets
                // then use rows 1, 2 and so on in HouseCodes order.
                if (ChartType == 1 || ChartType == 4 || ChartType == 5)
                {
                    // For example, two occupants give BaseCount 3 here, so the first query asks
                    // for Population 3 and leaves row 0 for the sign number.
                    BaseCount++;
                    // Layout lookup. Rows are tried for Population = BaseCount, then BaseCount +
                    // 1, and so on, up to 14 steps further. The first non-empty match wins, and
                    // its rows come back ordered by PopulationNo. If none match, rows is empty and
                    // every item in this house is placed at (0, 0).
                    do
                    {
                        DataTable table;
                        // Every branch queries this same layout table; only the filter values
                        // differ.
                        table = AppState.ChartPopulationTableAlt;
                        object[] filterParts;
                        // The filter is built from numbers, with HouseNo as the 1-based house
                        // index. For house index 4, BaseCount 3 and offset 1, it reads HouseNo=5
                        // and Population=4 and LanguageCode=0.
                        filterParts = new object[] { "HouseNo=", HouseIndex + 1, " and Population=", BaseCount + EntryIndex, " and LanguageCode=", languageCode };
                        // DataTable.Select returns an empty array when nothing matches. The
                        // rows.Length tests below therefore still work after the last failed
                        // attempt.
                        rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                        if (rows.Length != 0)
                        {
                            break;
                        }
                        EntryIndex++;
                    }
                    while (EntryIndex < 15);
                    // currentSign must be 1..12 here, because it is used 1-based into NumberLabels
                    // and the colour table.
                    label = NumberLabels[currentSign - 1];
                    // The position defaults to (0, 0), the top-left corner of chartPanel, whenever
                    // no layout row is found.
                    posX = 0;
                    posY = 0;
                    if (rows.Length > 0)
                    {
                        // textScale is the row's FontSize in tenths, times the capped font scale.
                        // For example, FontSize 12 with fontScale 1.5 gives 1.8. It feeds only the
                        // position calculation.
                        textScale = Convert.ToDouble(rows[0]["FontSize"]) / 10.0 * fontScale;
                        if (ShowLabels || ShowDegrees)
                        {
                            // Example: row FontSize 12, Font10Size 13, ChartSizeValue 2,
                            // sizeOffset 0 and scale 1.0 give 12 + 11 = 23, which becomes 20.7
                            // after the cut below.
                            fontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                            // Text is shrunk to 90 % when marks or degrees are shown, leaving room
                            // for the extra column.
                            fontSize *= 0.9;
                            // The integer size is rounded by Convert.ToInt32, which rounds halves
                            // to even (22.5 becomes 22). The 90 % cut then truncates, so 23
                            // becomes 20.
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                            ScaledFontSize = (int)(ScaledFontSize * 0.9);
                            if (ChartKind2 != 0 && ChartKind2 != 11)
                            {
                                // For ChartKind2 values other than 0 and 11, the scaled size is
                                // cut by a further 80 %.
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                        }
                        else
                        {
                            // Without marks or degrees the row size is used in full. The same
                            // inputs give 23 for both fontSize and ScaledFontSize.
                            fontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                            if (ChartKind2 != 0 && ChartKind2 != 11)
                            {
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                        }
                        // ComputeTextPosition receives the row's X, Y, Align and Width, the text
                        // scale, the label's character count, the converted origin and both axis
                        // scales. Its first two results are rounded to whole canvas units below.
                        position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                        posX = Convert.ToInt32(position[0]);
                        posY = Convert.ToInt32(position[1]);
                    }
                    // The sign-number position is saved per house, so HouseLabelPositions[i] holds
                    // where house i's sign number was drawn. It holds (0, 0) when no layout was
                    // found.
                    HouseLabelPositions[HouseIndex, 0] = posX;
                    HouseLabelPositions[HouseIndex, 1] = posY;
                    labelBlock = new TextBlock();
                    // House sign labels carry the Uid "tx" + index, while body labels carry the
                    // bare index. This keeps the two kinds of block distinguishable on the canvas.
                    labelBlock.Uid = "tx" + HouseIndex;
                    labelBlock.Text = NumberLabels[currentSign - 1].ToString();
                    if (rows.Length > 0)
                    {
                        // ApplyTextLayout gets the row's alignment, width, height and angle in
                        // layout units together with both scales, and changes the block through
                        // the ref parameter.
                        ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref labelBlock);
                    }
                    else
                    {
                        // Without a layout row the label is only centred; it gets no width, height
                        // or angle.
                        labelBlock.TextAlignment = TextAlignment.Center;
                    }
                    // Sign labels take their colour from Palette2 by sign index currentSign - 1,
                    // while the bodies below use Palette1 by entry number.
                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette2[currentSign - 1]);
                    labelBlock.FontFamily = ChartSetInfo.Font25Family;
                    labelBlock.FontSize = ScaledFontSize;
                    Canvas.SetLeft(labelBlock, posX);
                    Canvas.SetTop(labelBlock, posY);
                    chartPanel.Children.Add(labelBlock);
                    // Only the modes counted above draw occupants. From mode 70 upward, other than
                    // 81 and 82, a house shows just its sign number.
                    if (ChartMode < 70 || ChartMode == 81 || ChartMode == 82)
                    {
                        RetryCount = 0;
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            // RetryCount is increased before the row is read. The first occupant
                            // therefore uses row 1 and row 0 stays with the sign number drawn
                            // above.
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                            {
                                // A new grid is built for each occupant because a WPF element can
                                // have only one parent. A single grid shared by two panels would
                                // throw when added the second time.
                                cellGrid = new Grid();
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[0].Width = new GridLength(1.0, GridUnitType.Auto);
                                // The three grid columns hold the body name, a fixed gap of 2
                                // units scaled by scaleX, and the marks and degree text stacked in
                                // two rows.
                                cellGrid.ColumnDefinitions[1].Width = new GridLength(2.0 * scaleX);
                                cellGrid.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Auto);
                                RetryCount++;
                                if (ChartMode == 81)
                                {
                                    // Mode 81 takes names from ArudhaNames shifted by one, so
                                    // entry 1 reads ArudhaNames[0]. The new name stays in Labels
                                    // until the next draw refills Labels from BaseLabels.
                                    Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                }
                                else if (ChartMode == 82)
                                {
                                    // Mode 82 reads altNames at the entry number itself, with no
                                    // shift.
                                    Labels[EntryIndex] = altNames[EntryIndex];
                                }
                                // text is cleared for each occupant, so a prefix from the previous
                                // body never carries over.
                                text = "";
                                // Mode 65 prefixes each name with "-" when GetRelation returns 0
                                // and "+" when it returns 2. Any other result adds no prefix.
                                if (ChartMode == 65)
                                {
                                    // DirectionCode is a shared field reused for unrelated values
                                    // in this method. Here it holds the relation result; in the
                                    // kind-6 and wide-mode paths it holds a sign number.
                                    DirectionCode = GetRelation(EntryIndex);
                                    if (DirectionCode == 0)
                                    {
                                        text = text + "-";
                                    }
                                    else if (DirectionCode == 2)
                                    {
                                        text = text + "+";
                                    }
                                }
                                // label holds the name so its length can be passed to
                                // ComputeTextPosition. It is reused further down for mark glyphs
                                // and degree text.
                                label = Labels[EntryIndex];
                                posX = 0;
                                posY = 0;
                                // Occupants are positioned only when the layout has more than the
                                // sign-number row. Otherwise they stay at (0, 0).
                                if (rows.Length > 1)
                                {
                                    // The n-th occupant found in scan order reads row n. The
                                    // layout therefore needs one more row than there are
                                    // occupants, or the index runs past the end of rows.
                                    textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                    if (ShowLabels || ShowDegrees)
                                    {
                                        // This is the same size formula as the sign number, now
                                        // taken from the occupant's own row, so each body can have
                                        // its own font size.
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        fontSize *= 0.9;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        ScaledFontSize = (int)(ScaledFontSize * 0.9);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                    }
                                    else
                                    {
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                    }
                                    position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                // FirstLabelPositions is indexed by entry number, so each drawn
                                // entry keeps the position where its name was placed in this draw.
                                // Entries that are not drawn keep (0, 0) from the freshly created
                                // array.
                                FirstLabelPositions[EntryIndex, 0] = posX;
                                FirstLabelPositions[EntryIndex, 1] = posY;
                                labelBlock = new TextBlock();
                                labelBlock.Uid = HouseIndex.ToString();
                                Run run;
                                // The prefix run is added even when it is empty, so every name
                                // block has the same two inlines: prefix, then name.
                                run = new Run(text);
                                // The prefix run is drawn at 75 % size and centred on the baseline
                                // next to the name.
                                run.FontSize = fontSize * 0.75;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = ChartSetInfo.Font25Family;
                                labelBlock.Inlines.Add(run);
                                // The name uses Font10Family at fontSize, while the prefix uses
                                // Font25Family at 75 % of that size.
                                run = new Run(Labels[EntryIndex]);
                                run.FontSize = fontSize;
                                run.FontFamily = ChartSetInfo.Font10Family;
                                labelBlock.Inlines.Add(run);
                                // With marks or degrees shown, the name and the extra text are
                                // arranged in the grid, wrapped in two stack panels and placed as
                                // one unit. Otherwise the bare TextBlock goes straight onto the
                                // panel.
                                if (ShowLabels || ShowDegrees)
                                {
                                    if (ShowLabels)
                                    {
                                        infoBlock = new TextBlock();
                                        Run markRun;
                                        // The Retro and Combust values are used directly as
                                        // indexes into the label arrays, so they must stay within
                                        // those arrays.
                                        markRun = new Run(string.Concat(RetroLabels[(int)GlobalFunction.ActiveSet.Retro[EntryIndex]], CombustLabels[(int)GlobalFunction.ActiveSet.Combust[EntryIndex]]));
                                        // Marks are drawn at 70 % of the name's fontSize, in the
                                        // same font family as the name.
                                        markRun.FontSize = fontSize * 0.7;
                                        markRun.FontFamily = ChartSetInfo.Font10Family;
                                        infoBlock.Inlines.Add(markRun);
                                        // Only entries below 10 fit the 10-element mark tables.
                                        // The exaltation test wins if both could match.
                                        if (EntryIndex < 10)
                                        {
                                            if (HouseCodes[EntryIndex] == exaltSigns[EntryIndex])
                                            {
                                                // label is reused for the one-character mark string.
                                                // Its earlier value was already consumed by
                                                // ComputeTextPosition, so nothing below reads the
                                                // name from it again.
                                                label = "\\";
                                                markRun = new Run(label);
                                                markRun.FontSize = fontSize * 0.5;
                                                // The mark glyph uses a separately named symbol font
                                                // at half the name size, not one of the chart-set
                                                // fonts.
                                                markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                infoBlock.Inlines.Add(markRun);
                                            }
                                            else if (HouseCodes[EntryIndex] == debilSigns[EntryIndex])
                                            {
                                                label = "]";
                                                markRun = new Run(label);
                                                markRun.FontSize = fontSize * 0.5;
                                                markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                infoBlock.Inlines.Add(markRun);
                                            }
                                        }
                                        infoBlock.TextAlignment = TextAlignment.Center;
                                        // Marks share the body's colour from Palette1, indexed by
                                        // entry number, so the palette must reach EntryCount.
                                        infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(infoBlock, 0);
                                        Grid.SetColumn(infoBlock, 2);
                                        cellGrid.Children.Add(infoBlock);
                                    }
                                    if (ShowDegrees)
                                    {
                                        infoBlock = new TextBlock();
                                        // Degree text shows the within-sign position, 0 up to 30,
                                        // not the full longitude.
                                        Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0), out label);
                                        run = new Run(label);
                                        // Degree text is sized at 60 % of ScaledFontSize, the
                                        // integer size, while the name uses fontSize. For
                                        // ChartKind2 values other than 0 and 11, the degree text
                                        // is therefore scaled by a further 0.8 relative to the
                                        // name.
                                        run.FontSize = ScaledFontSize * 0.6;
                                        run.FontFamily = ChartSetInfo.Font25Family;
                                        infoBlock.Inlines.Add(run);
                                        infoBlock.TextAlignment = TextAlignment.Center;
                                        infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(infoBlock, 1);
                                        Grid.SetColumn(infoBlock, 2);
                                        cellGrid.Children.Add(infoBlock);
                                    }
                                    labelBlock.TextAlignment = TextAlignment.Left;
                                    labelBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                    labelBlock.VerticalAlignment = VerticalAlignment.Center;
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Grid.SetRow(labelBlock, 0);
                                    // Spanning both rows keeps the name vertically centred beside
                                    // the marks row and the degree row.
                                    Grid.SetRowSpan(labelBlock, 2);
                                    Grid.SetColumn(labelBlock, 0);
                                    cellGrid.Children.Add(labelBlock);
                                    StackPanel outerPanel;
                                    StackPanel alignPanel;
                                    outerPanel = new StackPanel();
                                    // The outer panel stretches by default. It gets a fixed width
                                    // only from the layout row, scaled by scaleX.
                                    outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                    // A row Width of 0 or NaN leaves the outer panel at automatic
                                    // width. double.NaN.CompareTo(double.NaN) returns 0, so a NaN
                                    // width fails the second test and is never multiplied into the
                                    // panel width. Any other value is scaled by scaleX. For
                                    // example, Width 40 at scaleX 1.5 gives a 60-unit panel.
                                    if (rows.Length > 1 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0.0)
                                    {
                                        double nanValue;
                                        nanValue = double.NaN;
                                        if (nanValue.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                        {
                                            outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                    }
                                    alignPanel = new StackPanel();
                                    // SetPanelAlignment applies the row's Align text to the inner
                                    // panel. With one layout row or none it is skipped, and the
                                    // panel keeps its default alignment.
                                    if (rows.Length > 1) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref alignPanel);
                                    alignPanel.Children.Add(cellGrid);
                                    outerPanel.Children.Add(alignPanel);
                                    // In this path the outer panel, not the TextBlock, carries the
                                    // canvas position.
                                    Canvas.SetLeft(outerPanel, posX);
                                    Canvas.SetTop(outerPanel, posY);
                                    chartPanel.Children.Add(outerPanel);
                                }
                                else
                                {
                                    if (rows.Length > 1)
                                    {
                                        // Without the extra columns, the row's alignment, size and
                                        // angle are applied to the TextBlock itself. This uses the
                                        // same one-extra-row rule as the positioning above.
                                        ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                                    }
                                    else
                                    {
                                        labelBlock.TextAlignment = TextAlignment.Center;
                                    }
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Canvas.SetLeft(labelBlock, posX);
                                    Canvas.SetTop(labelBlock, posY);
                                    chartPanel.Children.Add(labelBlock);
                                }
                            }
                            EntryIndex++;
                        }
                    }
                }
                else if (ChartType == 6)
                {
                    // Kind 6 adds no sign-number slot, so the search starts at Population =
                    // BaseCount. That is the bare occupant count, or 2 in the wide modes.
                    do
                    {
                        DataTable table;
                        table = AppState.ChartPopulationTableAlt;
                        object[] filterParts;
                        // As in the first branch, HouseNo is the 1-based house index.
                        filterParts = new object[] { "HouseNo=", HouseIndex + 1, " and Population=", BaseCount + EntryIndex, " and LanguageCode=", languageCode };
                        rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                        if (rows.Length != 0)
                        {
                            break;
                        }
                        EntryIndex++;
                    }
                    while (EntryIndex < 15);
                    if (ChartMode < 70 || ChartMode == 81 || ChartMode == 82)
                    {
                        RetryCount = 0;
                        EntryIndex = 1;
                        while (EntryIndex <= EntryCount)
                        {
                            // Occupants are matched against CurrentHouse, the same value they were
                            // counted by outside horary mode.
                            if (HouseCodes[EntryIndex] == CurrentHouse)
                            {
                                cellGrid = new Grid();
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[0].Width = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[1].Width = new GridLength(2.0 * scaleX);
                                cellGrid.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Auto);
                                if (ChartMode == 81)
                                {
                                    // Kind 6 renames entries the same way as the first branch. The
                                    // replacement happens before label is taken, so the new name
                                    // is both measured and drawn.
                                    Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                }
                                else if (ChartMode == 82)
                                {
                                    Labels[EntryIndex] = altNames[EntryIndex];
                                }
                                text = "";
                                if (ChartMode == 65)
                                {
                                    DirectionCode = GetRelation(EntryIndex);
                                    if (DirectionCode == 0)
                                    {
                                        text = text + "-";
                                    }
                                    else if (DirectionCode == 2)
                                    {
                                        text = text + "+";
                                    }
                                }
                                label = Labels[EntryIndex];
                                posX = 0;
                                posY = 0;
                                // Here any layout row is enough to position an occupant, because
                                // row 0 belongs to the first occupant rather than to a sign
                                // number.
                                if (rows.Length > 0)
                                {
                                    textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                    if (ShowLabels || ShowDegrees)
                                    {
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        fontSize *= 0.9;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        ScaledFontSize = (int)(ScaledFontSize * 0.9);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                    }
                                    else
                                    {
                                        // Sizing follows the first branch: the 90 % cut applies
                                        // only when marks or degrees are shown, and the extra 0.8
                                        // only for ChartKind2 values other than 0 and 11. Example:
                                        // row FontSize 10 with a base adjustment of 11 at scale
                                        // 1.2 gives 25.2, rounded to 25, then 20 after the 0.8
                                        // cut.
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                    }
                                    // Position comes from row RetryCount, the occupant's place in
                                    // scan order counting from 0.
                                    position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    posX = Convert.ToInt32(position[0]);
                                    posY = Convert.ToInt32(position[1]);
                                }
                                FirstLabelPositions[EntryIndex, 0] = posX;
                                FirstLabelPositions[EntryIndex, 1] = posY;
                                labelBlock = new TextBlock();
                                labelBlock.Uid = HouseIndex.ToString();
                                Run run;
                                run = new Run(text);
                                run.FontSize = fontSize * 0.75;
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = ChartSetInfo.Font25Family;
                                labelBlock.Inlines.Add(run);
                                run = new Run(Labels[EntryIndex]);
                                run.FontSize = fontSize;
                                run.FontFamily = ChartSetInfo.Font10Family;
                                labelBlock.Inlines.Add(run);
                                if (ShowLabels || ShowDegrees)
                                {
                                    if (ShowLabels)
                                    {
                                        infoBlock = new TextBlock();
                                        Run markRun;
                                        markRun = new Run(string.Concat(RetroLabels[(int)GlobalFunction.ActiveSet.Retro[EntryIndex]], CombustLabels[(int)GlobalFunction.ActiveSet.Combust[EntryIndex]]));
                                        markRun.FontSize = fontSize * 0.7;
                                        markRun.FontFamily = ChartSetInfo.Font10Family;
                                        infoBlock.Inlines.Add(markRun);
                                        if (EntryIndex < 10)
                                        {
                                            if (HouseCodes[EntryIndex] == exaltSigns[EntryIndex])
                                            {
                                                label = "\\";
                                                markRun = new Run(label);
                                                markRun.FontSize = fontSize * 0.5;
                                                markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                infoBlock.Inlines.Add(markRun);
                                            }
                                            else if (HouseCodes[EntryIndex] == debilSigns[EntryIndex])
                                            {
                                                label = "]";
                                                markRun = new Run(label);
                                                markRun.FontSize = fontSize * 0.5;
                                                markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                infoBlock.Inlines.Add(markRun);
                                            }
                                        }
                                        infoBlock.TextAlignment = TextAlignment.Center;
                                        infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(infoBlock, 0);
                                        Grid.SetColumn(infoBlock, 2);
                                        cellGrid.Children.Add(infoBlock);
                                    }
                                    if (ShowDegrees)
                                    {
                                        infoBlock = new TextBlock();
                                        Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0), out label);
                                        run = new Run(label);
                                        run.FontSize = ScaledFontSize * 0.6;
                                        run.FontFamily = ChartSetInfo.Font25Family;
                                        infoBlock.Inlines.Add(run);
                                        infoBlock.TextAlignment = TextAlignment.Center;
                                        infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(infoBlock, 1);
                                        Grid.SetColumn(infoBlock, 2);
                                        cellGrid.Children.Add(infoBlock);
                                    }
                                    labelBlock.TextAlignment = TextAlignment.Left;
                                    labelBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                    labelBlock.VerticalAlignment = VerticalAlignment.Center;
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Grid.SetRow(labelBlock, 0);
                                    Grid.SetRowSpan(labelBlock, 2);
                                    Grid.SetColumn(labelBlock, 0);
                                    cellGrid.Children.Add(labelBlock);
                                    StackPanel outerPanel;
                                    StackPanel alignPanel;
                                    outerPanel = new StackPanel();
                                    outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                    // The width test uses this branch's rows.Length > 0 rule, so a
                                    // one-row layout still sizes the first occupant's panel.
                                    if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0.0)
                                    {
                                        double nanValue;
                                        nanValue = double.NaN;
                                        if (nanValue.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                        {
                                            outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                    }
                                    alignPanel = new StackPanel();
                                    if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref alignPanel);
                                    alignPanel.Children.Add(cellGrid);
                                    outerPanel.Children.Add(alignPanel);
                                    Canvas.SetLeft(outerPanel, posX);
                                    Canvas.SetTop(outerPanel, posY);
                                    chartPanel.Children.Add(outerPanel);
                                }
                                else
                                {
                                    if (rows.Length > 0)
                                    {
                                        ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                                    }
                                    else
                                    {
                                        labelBlock.TextAlignment = TextAlignment.Center;
                                    }
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                    Canvas.SetLeft(labelBlock, posX);
                                    Canvas.SetTop(labelBlock, posY);
                                    chartPanel.Children.Add(labelBlock);
                                }
                                // In the kind-6 branch no sign-number row exists, so RetryCount is
                                // advanced after use and the first occupant takes row 0.
                                RetryCount++;
                            }
                            EntryIndex++;
                        }
                    }
                    else
                    {
                        // Wide modes in kind 6 draw one sign number per house from row 1 of the
                        // two-slot layout. Row 0 is not used in this path.
                        RetryCount = 1;
                        // The sign for this house counts on from the first house's sign and wraps
                        // at 12. For example, HouseCodes[0] = 10 and HouseIndex = 5 give 15, which
                        // wraps to 3. The result stays in 1..12 only while HouseCodes[0] is at
                        // most 12.
                        DirectionCode = HouseCodes[0] + HouseIndex;
                        if (DirectionCode > 12)
                        {
                            DirectionCode -= 12;
                        }
                        // The text is HouseCodes at the wrapped sign index, so HouseCodes needs
                        // indexes up to 12.
                        text = HouseCodes[DirectionCode].ToString();
                        label = text;
                        int population;
                        // The search starts at Population 2, matching the two slots requested when
                        // counting.
                        population = 2;
                        do
                        {
                            DataTable table;
                            table = AppState.ChartPopulationTableAlt;
                            object[] filterParts;
                            filterParts = new object[] { "HouseNo=", HouseIndex + 1, " and Population=", population, " and LanguageCode=", languageCode };
                            rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                            if (rows.Length != 0)
                            {
                                break;
                            }
                            population++;
                        }
                        while (population < 15);
                        posX = 0;
                        posY = 0;
                        // Row 1 is read, so at least two rows are required. With fewer rows the
                        // label stays at (0, 0).
                        if (rows.Length > 1)
                        {
                            textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                            // fontSize keeps the full formula including the chart-set size. The
                            // label itself is sized by ScaledFontSize, so for example FontSize 12
                            // with sizeOffset 1 at scale 1.0 draws at 13.
                            fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                            // In this kind-6 path the scaled size uses only the row FontSize and
                            // sizeOffset.
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + sizeOffset) * scale);
                            if (ChartKind2 != 0 && ChartKind2 != 11)
                            {
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        labelBlock = new TextBlock();
                        labelBlock.Uid = HouseIndex.ToString();
                        labelBlock.Text = text;
                        labelBlock.Uid = HouseIndex.ToString();
                        labelBlock.FontFamily = ChartSetInfo.Font25Family;
                        labelBlock.FontSize = ScaledFontSize;
                        // The sign number is drawn bold, in Font25Family at ScaledFontSize.
                        labelBlock.FontWeight = FontWeights.Bold;
                        if (rows.Length > 1)
                        {
                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                        }
                        else
                        {
                            labelBlock.TextAlignment = TextAlignment.Center;
                        }
                        // The colour comes from Palette1 at the sign index 1..12, not at an entry
                        // number.
                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
                        Canvas.SetLeft(labelBlock, posX);
                        Canvas.SetTop(labelBlock, posY);
                        chartPanel.Children.Add(labelBlock);
                    }
                    // After the twelfth house, the kind-6 layout puts the ascendant sign name in
                    // an extra slot stored under HouseNo = 13, searched from Population 1 upward.
                    if (HouseIndex + 1 == 12)
                    {
                        // BaseCount is reused for this last search. It is reset at the start of
                        // each pass, and this block runs only in the final pass.
                        BaseCount = 1;
                        EntryIndex = 0;
                        do
                        {
                            DataTable table;
                            table = AppState.ChartPopulationTableAlt;
                            object[] filterParts;
                            // HouseNo is fixed at 13 because this slot is not one of the twelve
                            // houses. Population starts at 1, since the slot holds a single label.
                            filterParts = new object[] { "HouseNo=13 and Population=", BaseCount + EntryIndex, " and LanguageCode=", languageCode };
                            rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                            if (rows.Length != 0)
                            {
                                break;
                            }
                            EntryIndex++;
                        }
                        while (EntryIndex < 15);
                        // In mode 62 HouseCodes[0] is used directly as the RasiNames index. In all
                        // other modes it is taken as 1-based and reduced by one. The same index
                        // picks the colour from colorScheme.Palette2 below.
                        if (ChartMode == 62)
                        {
                            DirectionCode = HouseCodes[0];
                        }
                        else
                        {
                            DirectionCode = HouseCodes[0] - 1;
                        }
                        // RasiNames is read at DirectionCode. For HouseCodes[0] = 1 outside horary
                        // mode, index 0 is used.
                        label = RasiNames[DirectionCode];
                        posX = 0;
                        posY = 0;
                        if (rows.Length > 0)
                        {
                            textScale = Convert.ToDouble(rows[0]["FontSize"]) / 10.0 * fontScale;
                            // Only fontSize is recomputed, because the label below is sized with
                            // fontSize rather than ScaledFontSize.
                            fontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                            position = ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        // In kind 6 these are the only writes to HouseLabelPositions. Only index
                        // 11 is written, holding this label's position; the other entries stay (0,
                        // 0) from the new array.
                        HouseLabelPositions[HouseIndex, 0] = posX;
                        HouseLabelPositions[HouseIndex, 1] = posY;
                        labelBlock = new TextBlock();
                        labelBlock.Uid = "tx" + HouseIndex;
                        labelBlock.Text = label;
                        if (rows.Length > 0)
                        {
                            ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref labelBlock);
                        }
                        else
                        {
                            labelBlock.TextAlignment = TextAlignment.Center;
                        }
                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette2[DirectionCode]);
                        // The label uses Font10Family at fontSize, like body names rather than
                        // sign numbers.
                        labelBlock.FontFamily = ChartSetInfo.Font10Family;
                        labelBlock.FontSize = fontSize;
                        Canvas.SetLeft(labelBlock, posX);
                        Canvas.SetTop(labelBlock, posY);
                        chartPanel.Children.Add(labelBlock);
                    }
                }
                else
                {
                    // This branch covers the remaining kinds, those other than 1, 4, 5 and 6.
                    // EntryIndex starts at 0 and is first used as a search offset.
                    EntryIndex = 0;
                    if (ChartMode < 70 || ChartMode == 81 || ChartMode == 82)
                    {
                        RetryCount = 0;
                        // Cusp-sorted variant, used for horary mode 62 with chart kind 2. Planets
                        // and house cusps that fall in the same house are merged into one list and
                        // drawn in ascending order of degree within the sign. The other branches
                        // draw them in table order instead.
                        if (ChartMode == 62 && ChartType == 2)
                        {
                            if (HouseCalculator == null)
                            {
                                HouseCalculator = new House_KP();
                            }
                            // The calculator is created on first use and kept, so later draws
                            // reuse it. The call refills the cusp arrays by reference before they
                            // are read below.
                            HouseCalculator.CallCuspCalc(ref CuspSignIndexes, ref CuspDegrees, ref CuspDegreeFlags, ref CuspMinutes, ref CuspSeconds, ref CuspRetrograde);
                            // A fresh table per house keeps the previous house's cusps and planets
                            // out of this list.
                            cuspTable = new Hashtable();
                            ItemIndex = 1;
                            // Each horary house number 1..12 whose HoraryHouses value equals
                            // HouseNumber contributes one cusp to this house.
                            while (ItemIndex <= 12)
                            {
                                if (HouseNumber == HoraryHouses[ItemIndex])
                                {
                                    // Cusps add to the occupant count from the start of the pass,
                                    // so the layout search asks for planets plus cusps.
                                    BaseCount++;
                                    houseCounter++;
                                    if (houseCounter > 12)
                                    {
                                        houseCounter -= 12;
                                    }
                                    // Cusp entries are keyed 13..24 (house index + 12) and planet
                                    // entries 1..12, so the two kinds never collide in the
                                    // Hashtable. Hashtable.Add would throw on a duplicate key.
                                    // Each key is added at most once because each loop visits
                                    // every index once.
                                    cuspTable.Add(ItemIndex + 12, CuspDegrees[ItemIndex]);
                                }
                                ItemIndex++;
                            }
                            ItemIndex = 1;
                            // Planets are matched by CurrentHouse from entry 1, as in the mode-62
                            // count at the top of the pass.
                            while (ItemIndex <= EntryCount)
                            {
                                if (HouseCodes[ItemIndex] == CurrentHouse)
                                {
                                    // The planet degree is the within-sign value taken modulo 30
                                    // earlier, so it can be compared directly with the cusp
                                    // degrees.
                                    cuspTable.Add(ItemIndex, planetDegrees[ItemIndex]);
                                }
                                ItemIndex++;
                            }
                            // The arrays are sized to exactly the items in this house. A house
                            // with no cusps and no planets gives empty arrays and draws nothing
                            // below.
                            sortedKeys = new int[cuspTable.Count];
                            sortedDegrees = new double[cuspTable.Count];
                            slotIndexes = new int[cuspTable.Count];
                            key = 1;
                            // Keys are collected in ascending key order 1..24, so all planets come
                            // before all cusps before sorting. The three arrays are sized to the
                            // table count, so EntryIndex ends equal to that count.
                            for (; key <= 24; key++)
                            {
                                if (cuspTable.ContainsKey(key))
                                {
                                    sortedDegrees[EntryIndex] = Convert.ToDouble(cuspTable[key]);
                                    sortedKeys[EntryIndex] = key;
                                    EntryIndex++;
                                }
                            }
                            EntryIndex = 0;
                            key = 0;
                            // Exchange sort in ascending degree order. The key array is swapped
                            // together with the degree array, so sortedKeys[i] always names the
                            // body whose degree is sortedDegrees[i].
                            for (; key < cuspTable.Count; key++)
                            {
                                // Each position is compared with every later one, and the two are
                                // swapped when the earlier holds the larger degree. Example:
                                // degrees 20, 5, 12 become 5, 20, 12 after the first position and
                                // 5, 12, 20 after the second.
                                EntryIndex = key + 1;
                                while (EntryIndex < cuspTable.Count)
                                {
                                    if (sortedDegrees[key] > sortedDegrees[EntryIndex])
                                    {
                                        swapDegree = sortedDegrees[key];
                                        sortedDegrees[key] = sortedDegrees[EntryIndex];
                                        sortedDegrees[EntryIndex] = swapDegree;
                                        swapKey = sortedKeys[key];
                                        sortedKeys[key] = sortedKeys[EntryIndex];
                                        sortedKeys[EntryIndex] = swapKey;
                                    }
                                    EntryIndex++;
                                }
                            }
                            // EntryIndex becomes the Population offset again. Its earlier value is
                            // no longer needed after the key collection and the sort.
                            EntryIndex = 0;
                            do
                            {
                                DataTable table;
                                table = AppState.ChartPopulationTableAlt;
                                object[] filterParts;
                                // Horary layouts are looked up by HouseNumber rather than
                                // HouseIndex + 1, so the horary numbering picks the layout.
                                filterParts = new object[] { "HouseNo=", HouseNumber, " and Population=", BaseCount + EntryIndex, " and LanguageCode=", languageCode };
                                rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                                if (rows.Length != 0)
                                {
                                    break;
                                }
                                EntryIndex++;
                            }
                            while (EntryIndex < 15);
                            RetryCount = 0;
                            // rowCount is the number of layout rows found. When it is 0, or not
                            // larger than the item count, no slots are skipped and items take rows
                            // 0, 1, 2 and so on.
                            rowCount = rows.Length;
                            ItemIndex = 0;
                            // The first pass fixes a layout row for every item in degree order
                            // before anything is drawn.
                            while (ItemIndex < sortedDegrees.Length)
                            {
                                // When the layout row set has more slots than there are items to
                                // place, items are spread by degree rather than packed from the
                                // top. Each slot covers an equal share of the 30 degrees of a
                                // sign. The share uses integer division, so with 4 rows it is 30 /
                                // 4 = 7, and the slot limits are 7, 14, 21 and 28. Skipping stops
                                // early once the items left equal the rows left, so every
                                // remaining item still gets its own row. The slot numbers always
                                // increase and never repeat.
                                if (sortedDegrees.Length - ItemIndex != rowCount - RetryCount && rowCount > sortedDegrees.Length)
                                {
                                    while (true)
                                    {
                                        // Example with 4 rows and 3 items: a degree of 16.4 rounds
                                        // to 16, which is above 7 and 14 but not above 21, so that
                                        // item takes slot 2. If the first item already sits at 25
                                        // degrees, the loop would skip to slot 3. It is cut back
                                        // as soon as three items would remain for fewer than three
                                        // rows, so the items keep slots 1, 2 and 3. The rounding
                                        // uses Math.Round, so 7.5 rounds to 8 (banker's rounding
                                        // rounds 7.5 to the even 8) and falls past the first
                                        // limit.
                                        if (Math.Round(sortedDegrees[ItemIndex]) <= 30 / rowCount * (RetryCount + 1) || sortedDegrees.Length - ItemIndex == rowCount - RetryCount)
                                        {
                                            break;
                                        }
                                        RetryCount++;
                                    }
                                }
                                // slotIndexes[i] is the layout row used by the i-th item in degree
                                // order. RetryCount then moves on by one, so the next item can
                                // never reuse this row.
                                slotIndexes[ItemIndex] = RetryCount;
                                RetryCount++;
                                ItemIndex++;
                            }
                            // The second pass draws items in degree order, using the slots fixed
                            // above.
                            ItemIndex = 0;
                            while (ItemIndex < sortedDegrees.Length)
                            {
                                cellGrid = new Grid();
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.RowDefinitions.Add(new RowDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                cellGrid.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[0].Width = new GridLength(1.0, GridUnitType.Auto);
                                cellGrid.ColumnDefinitions[1].Width = new GridLength(2.0 * scaleX);
                                cellGrid.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Auto);
                                // Keys up to 12 are planets and are drawn with their name and
                                // degree. Larger keys are cusps: key - 12 - 1 turns cusp key
                                // 13..24 into the 0-based sign index 0..11 used by SignLabels and
                                // the colour table.
                                if (sortedKeys[ItemIndex] <= 12)
                                {
                                    // The row chosen in the slot pass is read back for this item,
                                    // so degree order decides which row each item gets.
                                    RetryCount = slotIndexes[ItemIndex];
                                    label = Labels[sortedKeys[ItemIndex]];
                                    posX = 0;
                                    posY = 0;
                                    if (rows.Length > 0)
                                    {
                                        textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        // The sorted path never applies the 90 % cut, because
                                        // marks are not drawn here and the degree column is always
                                        // present.
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                        position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                        posX = Convert.ToInt32(position[0]);
                                        posY = Convert.ToInt32(position[1]);
                                    }
                                    // Planet positions go into FirstLabelPositions by key, which
                                    // equals the entry number for keys up to 12.
                                    FirstLabelPositions[sortedKeys[ItemIndex], 0] = posX;
                                    FirstLabelPositions[sortedKeys[ItemIndex], 1] = posY;
                                    labelBlock = new TextBlock();
                                    labelBlock.Uid = HouseIndex.ToString();
                                    Run run;
                                    // This path has no prefix run and no marks; a planet shows
                                    // only its name and its degree.
                                    run = new Run(label);
                                    run.FontSize = fontSize;
                                    run.FontFamily = ChartSetInfo.Font10Family;
                                    labelBlock.Inlines.Add(run);
                                    infoBlock = new TextBlock();
                                    // The degree shown is the same within-sign value that was used
                                    // for sorting.
                                    Formatter.FormatDegrees(sortedDegrees[ItemIndex], out label);
                                    run = new Run(label);
                                    run.FontSize = ScaledFontSize * 0.6;
                                    run.FontFamily = ChartSetInfo.Font25Family;
                                    infoBlock.Inlines.Add(run);
                                    // The degree text sits at the bottom of its grid row, under
                                    // the name's vertical centre.
                                    infoBlock.VerticalAlignment = VerticalAlignment.Bottom;
                                    infoBlock.TextAlignment = TextAlignment.Center;
                                    infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex]]);
                                    Grid.SetRow(infoBlock, 1);
                                    Grid.SetColumn(infoBlock, 2);
                                    cellGrid.Children.Add(infoBlock);
                                    labelBlock.TextAlignment = TextAlignment.Left;
                                    labelBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                    labelBlock.VerticalAlignment = VerticalAlignment.Center;
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex]]);
                                    Grid.SetRow(labelBlock, 0);
                                    Grid.SetRowSpan(labelBlock, 2);
                                    Grid.SetColumn(labelBlock, 0);
                                    cellGrid.Children.Add(labelBlock);
                                    StackPanel outerPanel;
                                    StackPanel alignPanel;
                                    outerPanel = new StackPanel();
                                    outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                    if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0.0)
                                    {
                                        double nanValue;
                                        nanValue = double.NaN;
                                        if (nanValue.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                        {
                                            outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                    }
                                    alignPanel = new StackPanel();
                                    if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref alignPanel);
                                    alignPanel.Children.Add(cellGrid);
                                    outerPanel.Children.Add(alignPanel);
                                    Canvas.SetLeft(outerPanel, posX);
                                    Canvas.SetTop(outerPanel, posY);
                                    chartPanel.Children.Add(outerPanel);
                                }
                                else
                                {
                                    RetryCount = slotIndexes[ItemIndex];
                                    // A cusp shows its sign label and its degree within the sign.
                                    // The degree run is slightly smaller (55 %) than a planet's
                                    // (60 %).
                                    text = SignLabels[sortedKeys[ItemIndex] - 12 - 1];
                                    label = text;
                                    posX = 0;
                                    posY = 0;
                                    if (rows.Length > 0)
                                    {
                                        // Cusp labels are sized from their own row exactly like
                                        // planets, so a layout can give cusps a different size
                                        // from planets.
                                        textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                        fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                        ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                        if (ChartKind2 != 0 && ChartKind2 != 11)
                                        {
                                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                        }
                                        position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                        posX = Convert.ToInt32(position[0]);
                                        posY = Convert.ToInt32(position[1]);
                                    }
                                    // Each cusp overwrites this house's HouseLabelPositions entry.
                                    // Because cusps are drawn in ascending degree, the cusp with
                                    // the highest degree is the one kept.
                                    HouseLabelPositions[HouseIndex, 0] = posX;
                                    HouseLabelPositions[HouseIndex, 1] = posY;
                                    labelBlock = new TextBlock();
                                    labelBlock.Uid = "tx" + HouseIndex;
                                    Run cuspRun;
                                    cuspRun = new Run(text);
                                    // The cusp sign text uses the integer ScaledFontSize in
                                    // Font25Family.
                                    cuspRun.FontSize = ScaledFontSize;
                                    cuspRun.FontFamily = ChartSetInfo.Font25Family;
                                    labelBlock.Inlines.Add(cuspRun);
                                    labelBlock.TextAlignment = TextAlignment.Center;
                                    // Cusps are coloured by the 0-based index key - 13, so cusp
                                    // key 13 uses Palette1[0].
                                    labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex] - 12 - 1]);
                                    Grid.SetRow(labelBlock, 0);
                                    Grid.SetRowSpan(labelBlock, 2);
                                    Grid.SetColumn(labelBlock, 0);
                                    cellGrid.Children.Add(labelBlock);
                                    infoBlock = new TextBlock();
                                    Formatter.FormatDegrees(sortedDegrees[ItemIndex], out label);
                                    cuspRun = new Run(label);
                                    cuspRun.FontSize = ScaledFontSize * 0.55;
                                    cuspRun.FontFamily = ChartSetInfo.Font25Family;
                                    infoBlock.Inlines.Add(cuspRun);
                                    infoBlock.VerticalAlignment = VerticalAlignment.Bottom;
                                    infoBlock.TextAlignment = TextAlignment.Center;
                                    infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[sortedKeys[ItemIndex] - 12 - 1]);
                                    Grid.SetRow(infoBlock, 1);
                                    Grid.SetColumn(infoBlock, 2);
                                    cellGrid.Children.Add(infoBlock);
                                    StackPanel outerPanel;
                                    StackPanel alignPanel;
                                    outerPanel = new StackPanel();
                                    outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                    if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0.0)
                                    {
                                        double nanValue;
                                        nanValue = double.NaN;
                                        if (nanValue.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                        {
                                            outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                        }
                                    }
                                    alignPanel = new StackPanel();
                                    if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref alignPanel);
                                    alignPanel.Children.Add(cellGrid);
                                    outerPanel.Children.Add(alignPanel);
                                    Canvas.SetLeft(outerPanel, posX);
                                    Canvas.SetTop(outerPanel, posY);
                                    chartPanel.Children.Add(outerPanel);
                                }
                                ItemIndex++;
                            }
                        }
                        else
                        {
                            // Horary houses of kinds other than 2, and every non-horary house of
                            // these kinds, take this path. In horary mode the cusp labels are
                            // drawn first, then the occupants in table order.
                            if (ChartMode == 62)
                            {
                                ItemIndex = 1;
                                while (ItemIndex <= 12)
                                {
                                    if (HouseNumber == HoraryHouses[ItemIndex])
                                    {
                                        // Cusps raise BaseCount on top of the planets counted at
                                        // the top of the pass.
                                        BaseCount++;
                                    }
                                    ItemIndex++;
                                }
                                do
                                {
                                    DataTable table;
                                    table = AppState.ChartPopulationTableAlt;
                                    object[] filterParts;
                                    // The cusp labels search by HouseNumber from Population
                                    // BaseCount upward, as the sorted path does.
                                    filterParts = new object[] { "HouseNo=", HouseNumber, " and Population=", BaseCount + EntryIndex, " and LanguageCode=", languageCode };
                                    rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                                    if (rows.Length != 0)
                                    {
                                        break;
                                    }
                                    EntryIndex++;
                                }
                                while (EntryIndex < 15);
                                ItemIndex = 1;
                                while (ItemIndex <= 12)
                                {
                                    if (HouseNumber == HoraryHouses[ItemIndex])
                                    {
                                        houseCounter++;
                                        if (LineWeight == 0 || LineWeight == 5 || LineWeight == 6)
                                        {
                                            text = SignLabels[ItemIndex - 1];
                                        }
                                        else
                                        {
                                            text = SignLabels[ItemIndex - 1];
                                        }
                                        // label keeps the sign text so its length reaches
                                        // ComputeTextPosition.
                                        label = text;
                                        posX = 0;
                                        posY = 0;
                                        if (rows.Length > 0)
                                        {
                                            // RetryCount was set to 0 on entering this branch, so
                                            // the first cusp label takes row 0 and each later one
                                            // takes the next row.
                                            textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                            fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                            if (ChartKind2 != 0 && ChartKind2 != 11)
                                            {
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                            }
                                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                            posX = Convert.ToInt32(position[0]);
                                            posY = Convert.ToInt32(position[1]);
                                        }
                                        // As in the sorted path, the last cusp label of the house
                                        // leaves its position in HouseLabelPositions.
                                        HouseLabelPositions[HouseIndex, 0] = posX;
                                        HouseLabelPositions[HouseIndex, 1] = posY;
                                        labelBlock = new TextBlock();
                                        labelBlock.Uid = "tx" + HouseIndex;
                                        labelBlock.Text = text;
                                        if (rows.Length > 0)
                                        {
                                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                                        }
                                        else
                                        {
                                            labelBlock.TextAlignment = TextAlignment.Center;
                                        }
                                        // Every cusp label in this house is coloured by
                                        // currentSign - 1, so currentSign must be in 1..12 here.
                                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[currentSign - 1]);
                                        labelBlock.FontFamily = ChartSetInfo.Font25Family;
                                        labelBlock.FontSize = ScaledFontSize;
                                        Canvas.SetLeft(labelBlock, posX);
                                        Canvas.SetTop(labelBlock, posY);
                                        chartPanel.Children.Add(labelBlock);
                                        // Each horary cusp label found in this house takes the
                                        // next layout row. The planets drawn later continue from
                                        // this count.
                                        RetryCount++;
                                    }
                                    ItemIndex++;
                                }
                            }
                            // This is a second search, for the occupants. In mode 62 it replaces
                            // the rows found for the cusp labels, while RetryCount keeps counting,
                            // so the planets read the later rows of this new set.
                            int populationOffset;
                            populationOffset = 0;
                            do
                            {
                                DataTable table;
                                table = AppState.ChartPopulationTableAlt;
                                object[] filterParts;
                                // Non-horary houses look up their layout by CurrentHouse, the sign
                                // number, rather than by HouseIndex + 1.
                                filterParts = new object[] { "HouseNo=", CurrentHouse, " and Population=", BaseCount + populationOffset, " and LanguageCode=", languageCode };
                                rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                                if (rows.Length != 0)
                                {
                                    break;
                                }
                                populationOffset++;
                            }
                            while (populationOffset < 15);
                            EntryIndex = 0;
                            while (EntryIndex <= EntryCount)
                            {
                                // In horary mode entry 0 is skipped, so the scan runs over entries
                                // 1..EntryCount. This matches the mode-62 occupant count earlier
                                // in the loop.
                                if (ChartMode == 62 && EntryIndex == 0)
                                {
                                    EntryIndex++;
                                }
                                if (HouseCodes[EntryIndex] == CurrentHouse)
                                {
                                    cellGrid = new Grid();
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.RowDefinitions.Add(new RowDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.ColumnDefinitions.Add(new ColumnDefinition());
                                    cellGrid.RowDefinitions[0].Height = new GridLength(1.0, GridUnitType.Auto);
                                    cellGrid.RowDefinitions[1].Height = new GridLength(1.0, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[0].Width = new GridLength(1.0, GridUnitType.Auto);
                                    cellGrid.ColumnDefinitions[1].Width = new GridLength(2.0 * scaleX);
                                    cellGrid.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Auto);
                                    // The EntryIndex != 0 test stops entry 0, which this scan
                                    // reaches outside horary mode, from reading ArudhaNames at
                                    // index -1. It also leaves entry 0's name unchanged.
                                    if (ChartMode == 81 && EntryIndex != 0)
                                    {
                                        Labels[EntryIndex] = ArudhaNames[EntryIndex - 1];
                                    }
                                    else if (ChartMode == 82 && EntryIndex != 0)
                                    {
                                        Labels[EntryIndex] = altNames[EntryIndex];
                                    }
                                    text = "";
                                    if (ChartMode == 65)
                                    {
                                        DirectionCode = GetRelation(EntryIndex);
                                        if (DirectionCode == 0)
                                        {
                                            text = text + "-";
                                        }
                                        else if (DirectionCode == 2)
                                        {
                                            text = text + "+";
                                        }
                                    }
                                    label = Labels[EntryIndex];
                                    posX = 0;
                                    posY = 0;
                                    // Any layout row is enough here, because rows are indexed from
                                    // 0 by RetryCount.
                                    if (rows.Length > 0)
                                    {
                                        textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                        if (ShowLabels || ShowDegrees)
                                        {
                                            fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                            fontSize *= 0.9;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                            ScaledFontSize = (int)(ScaledFontSize * 0.9);
                                            if (ChartKind2 != 0 && ChartKind2 != 11)
                                            {
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                            }
                                        }
                                        else
                                        {
                                            fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                            if (ChartKind2 != 0 && ChartKind2 != 11)
                                            {
                                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                            }
                                        }
                                        position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                        posX = Convert.ToInt32(position[0]);
                                        posY = Convert.ToInt32(position[1]);
                                    }
                                    FirstLabelPositions[EntryIndex, 0] = posX;
                                    FirstLabelPositions[EntryIndex, 1] = posY;
                                    labelBlock = new TextBlock();
                                    labelBlock.Uid = HouseIndex.ToString();
                                    Run run;
                                    run = new Run(text);
                                    run.FontSize = fontSize * 0.75;
                                    run.BaselineAlignment = BaselineAlignment.Center;
                                    run.FontFamily = ChartSetInfo.Font25Family;
                                    labelBlock.Inlines.Add(run);
                                    run = new Run(Labels[EntryIndex]);
                                    run.FontSize = fontSize;
                                    run.FontFamily = ChartSetInfo.Font10Family;
                                    labelBlock.Inlines.Add(run);
                                    if (ShowLabels || ShowDegrees)
                                    {
                                        if (ShowLabels)
                                        {
                                            infoBlock = new TextBlock();
                                            Run markRun;
                                            markRun = new Run(string.Concat(RetroLabels[(int)GlobalFunction.ActiveSet.Retro[EntryIndex]], CombustLabels[(int)GlobalFunction.ActiveSet.Combust[EntryIndex]]));
                                            // In this branch the mark text is 70 % of the name
                                            // size for ChartKind2 values other than 0 and 11, and
                                            // 60 % otherwise.
                                            if (ChartKind2 != 0 && ChartKind2 != 11)
                                            {
                                                markRun.FontSize = fontSize * 0.7;
                                            }
                                            else
                                            {
                                                markRun.FontSize = fontSize * 0.6;
                                            }
                                            markRun.FontFamily = ChartSetInfo.Font10Family;
                                            infoBlock.Inlines.Add(markRun);
                                            if (EntryIndex < 10)
                                            {
                                                if (HouseCodes[EntryIndex] == exaltSigns[EntryIndex])
                                                {
                                                    label = "\\";
                                                    markRun = new Run(label);
                                                    markRun.FontSize = fontSize * 0.5;
                                                    markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                    infoBlock.Inlines.Add(markRun);
                                                }
                                                else if (HouseCodes[EntryIndex] == debilSigns[EntryIndex])
                                                {
                                                    label = "]";
                                                    markRun = new Run(label);
                                                    markRun.FontSize = fontSize * 0.5;
                                                    markRun.FontFamily = new FontFamily("LeoPalmSymbol");
                                                    infoBlock.Inlines.Add(markRun);
                                                }
                                            }
                                            // The marks block is pinned to the top-left of its
                                            // cell and the degree block to the bottom-left, so
                                            // both sit against the name column.
                                            infoBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                            infoBlock.VerticalAlignment = VerticalAlignment.Top;
                                            infoBlock.TextAlignment = TextAlignment.Center;
                                            infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Grid.SetRow(infoBlock, 0);
                                            Grid.SetColumn(infoBlock, 2);
                                            cellGrid.Children.Add(infoBlock);
                                        }
                                        if (ShowDegrees)
                                        {
                                            infoBlock = new TextBlock();
                                            Formatter.FormatDegrees(AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[EntryIndex], 30.0), out label);
                                            run = new Run(label);
                                            run.FontSize = ScaledFontSize * 0.6;
                                            run.FontFamily = ChartSetInfo.Font25Family;
                                            infoBlock.Inlines.Add(run);
                                            infoBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                            infoBlock.VerticalAlignment = VerticalAlignment.Bottom;
                                            infoBlock.TextAlignment = TextAlignment.Center;
                                            infoBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                            Grid.SetRow(infoBlock, 1);
                                            Grid.SetColumn(infoBlock, 2);
                                            cellGrid.Children.Add(infoBlock);
                                        }
                                        labelBlock.TextAlignment = TextAlignment.Left;
                                        labelBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                        labelBlock.VerticalAlignment = VerticalAlignment.Center;
                                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Grid.SetRow(labelBlock, 0);
                                        Grid.SetRowSpan(labelBlock, 2);
                                        Grid.SetColumn(labelBlock, 0);
                                        cellGrid.Children.Add(labelBlock);
                                        StackPanel outerPanel;
                                        StackPanel alignPanel;
                                        outerPanel = new StackPanel();
                                        outerPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                                        if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0.0)
                                        {
                                            double nanValue;
                                            nanValue = double.NaN;
                                            if (nanValue.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                            {
                                                outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                            }
                                        }
                                        alignPanel = new StackPanel();
                                        if (rows.Length > 0) SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref alignPanel);
                                        alignPanel.Children.Add(cellGrid);
                                        outerPanel.Children.Add(alignPanel);
                                        Canvas.SetLeft(outerPanel, posX);
                                        Canvas.SetTop(outerPanel, posY);
                                        chartPanel.Children.Add(outerPanel);
                                    }
                                    else
                                    {
                                        if (rows.Length > 0)
                                        {
                                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                                        }
                                        else
                                        {
                                            labelBlock.TextAlignment = TextAlignment.Center;
                                        }
                                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                                        Canvas.SetLeft(labelBlock, posX);
                                        Canvas.SetTop(labelBlock, posY);
                                        chartPanel.Children.Add(labelBlock);
                                    }
                                    // Same rule as kind 6: occupants fill layout rows from row 0
                                    // in scan order. In mode 62 this count continues after the
                                    // cusp labels drawn above, so planets follow those labels.
                                    RetryCount++;
                                }
                                EntryIndex++;
                            }
                        }
                    }
                    else
                    {
                        // Wide modes (70 and up, other than 81 and 82) for these kinds draw no
                        // bodies. They draw only the ascendant label in its house and each house's
                        // sign number, from a layout searched from Population 2.
                        int population;
                        population = 2;
                        // Same wrap as in the kind-6 branch: the sign number for house HouseIndex
                        // counted from HouseCodes[0], kept in 1..12.
                        DirectionCode = HouseCodes[0] + HouseIndex;
                        if (DirectionCode > 12)
                        {
                            DirectionCode -= 12;
                        }
                        do
                        {
                            DataTable table;
                            table = AppState.ChartPopulationTableAlt;
                            object[] filterParts;
                            // Here HouseNo is the wrapped sign number rather than the house index,
                            // so layouts follow the sign.
                            filterParts = new object[] { "HouseNo=", DirectionCode, " and Population=", population, " and LanguageCode=", languageCode };
                            rows = table.Select(string.Concat(filterParts), "PopulationNo ASC");
                            if (rows.Length != 0)
                            {
                                break;
                            }
                            population++;
                        }
                        while (population < 15);
                        RetryCount = 0;
                        // The ascendant label (BaseLabels[0]) is drawn only in the house whose
                        // sign equals HouseCodes[0]. It takes layout row 0, and the house number
                        // then moves to row 1 because RetryCount was advanced.
                        if (DirectionCode == HouseCodes[0])
                        {
                            text = BaseLabels[0];
                            label = text;
                            posX = 0;
                            posY = 0;
                            if (rows.Length > 0)
                            {
                                textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                                // Both labels in this path use the size formula without the 90 %
                                // cut, since no marks or degrees are drawn here.
                                fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                                if (ChartKind2 != 0 && ChartKind2 != 11)
                                {
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                }
                                position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                posX = Convert.ToInt32(position[0]);
                                posY = Convert.ToInt32(position[1]);
                            }
                            // EntryIndex is still 0 from the start of this branch, so the
                            // ascendant's position is stored in FirstLabelPositions[0].
                            FirstLabelPositions[EntryIndex, 0] = posX;
                            FirstLabelPositions[EntryIndex, 1] = posY;
                            TextBlock ascendantBlock;
                            ascendantBlock = new TextBlock();
                            ascendantBlock.Uid = HouseIndex.ToString();
                            ascendantBlock.Text = text;
                            ascendantBlock.FontFamily = ChartSetInfo.Font10Family;
                            ascendantBlock.FontSize = fontSize;
                            if (rows.Length > 0)
                            {
                                ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref ascendantBlock);
                            }
                            else
                            {
                                ascendantBlock.TextAlignment = TextAlignment.Center;
                            }
                            // Palette1[0] gives the ascendant the colour of entry 0.
                            ascendantBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[0]);
                            Canvas.SetLeft(ascendantBlock, posX);
                            Canvas.SetTop(ascendantBlock, posY);
                            chartPanel.Children.Add(ascendantBlock);
                            RetryCount++;
                        }
                        // The house label shows HouseCodes at the wrapped sign index, so
                        // HouseCodes needs indexes up to 12.
                        text = HouseCodes[DirectionCode].ToString();
                        label = text;
                        posX = 0;
                        posY = 0;
                        // The house number needs a second layout row; with one row or none it
                        // stays at (0, 0).
                        if (rows.Length > 1)
                        {
                            textScale = Convert.ToDouble(rows[RetryCount]["FontSize"]) / 10.0 * fontScale;
                            fontSize = (Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * scale);
                            if (ChartKind2 != 0 && ChartKind2 != 11)
                            {
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                            position = ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), textScale, label.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                            posX = Convert.ToInt32(position[0]);
                            posY = Convert.ToInt32(position[1]);
                        }
                        // FirstLabelPositions[0] is written again by the house number. After the
                        // loop it holds the position of the last label this path drew.
                        FirstLabelPositions[EntryIndex, 0] = posX;
                        FirstLabelPositions[EntryIndex, 1] = posY;
                        labelBlock = new TextBlock();
                        labelBlock.Uid = HouseIndex.ToString();
                        labelBlock.Text = text;
                        labelBlock.FontWeight = FontWeights.Bold;
                        labelBlock.FontFamily = ChartSetInfo.Font10Family;
                        labelBlock.FontSize = fontSize;
                        // RetryCount is 0 or 1, depending on whether the ascendant took row 0. The
                        // layout is applied only if that row exists.
                        if (rows.Length > RetryCount)
                        {
                            ApplyTextLayout(rows[RetryCount]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]), Convert.ToDouble(rows[RetryCount]["Height"]), Convert.ToInt32(rows[RetryCount]["Angle"]), ref labelBlock);
                        }
                        else
                        {
                            labelBlock.TextAlignment = TextAlignment.Center;
                        }
                        // The colour comes from Palette1 at the sign number, as in kind 6.
                        labelBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[DirectionCode]);
                        Canvas.SetLeft(labelBlock, posX);
                        Canvas.SetTop(labelBlock, posY);
                        chartPanel.Children.Add(labelBlock);
                        RetryCount++;
                    }
                }
                // CurrentHouse and HouseNumber step once per house and wrap from 13 back to 1.
                // This holds as long as both started in 1..12.
                CurrentHouse++;
                // Example: CurrentHouse 12 becomes 13 and wraps to 1.
                if (CurrentHouse > 12)
                {
                    CurrentHouse -= 12;
                }
                HouseNumber++;
                if (HouseNumber > 12)
                {
                    HouseNumber -= 12;
                }
                if (ChartMode == 62)
                {
                    // In horary mode the next house's sign comes from HoraryHouses, one ahead of
                    // the house just drawn. Past the end of that array it becomes 0.
                    if (HouseIndex + 2 < HoraryHouses.Length)
                    {
                        // For example, the pass for house index 0 used HoraryHouses[1], and this
                        // line sets HoraryHouses[2] for index 1.
                        currentSign = HoraryHouses[HouseIndex + 2];
                    }
                    else
                    {
                        currentSign = 0;
                    }
                }
                else
                {
                    // Outside horary mode the sign simply follows CurrentHouse, which has already
                    // been wrapped into 1..12.
                    currentSign = CurrentHouse;
                }
                // HouseIndex advances only here, after all drawing for the house and after the
                // three house trackers have moved on.
                HouseIndex++;
            }
            // The chart panel is attached once, after all twelve houses are filled. Each call adds
            // a new panel to ChartCanvas rather than replacing the previous one.
            ChartCanvas.Children.Add(chartPanel);
        }
    }
}
