/*
 * Lays out the text labels of a house-based chart on ChartCanvas, one small grid per body or cusp,
 * each placed from a row of AppState.ChalitPopulationTable. DrawChart walks twelve houses. For
 * each house it gathers the entries whose house code matches, sorts them by degree within their
 * 30-degree sign, and picks a set of layout rows by house number and entry count. It then maps
 * each sorted entry to one row, which gives its font size, position, width and alignment. Mode 62
 * also computes cusps through House_KP and draws them among the planets. Loop state lives in
 * fields such as CurrentHouse, HouseNumber, EntryIndex and RetryCount, so where each is reset
 * matters.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;
using System.Resources;
using CityDB;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaktionslogik für LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Builds every house label for the current chart data and adds it to ChartCanvas. The
        /// method only adds children and never clears the canvas. The mode argument becomes
        /// ChartMode for the whole call. chartType only changes which HouseCodes indexes count
        /// toward a house's population. maxScale arrives in BaseHeight units.
        /// </summary>
        private void DrawChart(byte mode, byte chartType, double maxScale, string caption)
        {
            // ChartMode is set before each UpdateHoraryData call. In mode 62 that update runs once
            // under 62 and once under 0. ChartMode is then put back to mode before LoadData and
            // before every check below that reads it.
            ChartMode = mode;
            UpdateHoraryData();
            if (mode == 62)
            {
                ChartMode = 0;
                UpdateHoraryData();
            }
            ChartMode = mode;
            LoadData(); //LoadChartData

            DataRow[] rows;

            double scaleX = 1;
            double scaleY = 1;
            double scale = 1;
            // Both ratios compare the drawable area with the base design size. For example,
            // innerWidth 600 over BaseWidth 400 gives scaleX 1.5.
            scaleX = innerWidth / BaseWidth;
            scaleY = innerHeight / BaseHeight;
            // maxScale becomes a ratio so it can cap scaleX. With maxScale 480 and BaseHeight 400
            // the cap is 1.2, so a scaleX of 1.5 gives scale 1.2.
            maxScale /= BaseHeight;

            scale = scaleX;
            if (scaleX > maxScale) scale = maxScale;

            // The origin is read and overwritten in place. The value held on entry is treated as a
            // design coordinate and becomes a canvas coordinate. For example, OriginX 200, scaleX
            // 1.5 and offsetX 10 give 310. Every ComputeTextPosition call below receives this
            // scaled origin.
            OriginX = offsetX + OriginX * scaleX;
            OriginY = offsetY + OriginY * scaleY;

            string signLabel;
            int left;
            int top;
            string text;
            // Both position tables are recreated on each call, so positions recorded by an earlier
            // draw are dropped. FirstLabelPositions has 13 slots and HouseLabelPositions has one
            // slot per house.
            FirstLabelPositions = new int[13, 2];
            HouseLabelPositions = new int[12, 2];
            double fontScale = scaleX;
            if (scaleY > scaleX) fontScale = scaleY;
            // fontScale ends as the mean of the two ratios, so scaleX 1.5 and scaleY 0.9 give 1.2.
            // It is stored in ScaleFactor, multiplies every font size below and is passed to
            // ComputeTextPosition.
            fontScale = (scaleX + scaleY) / 2;
            ScaleFactor = fontScale;
            // These are the sizes used when a house finds no layout rows. labelFontSize starts
            // from Font10Size less ChartSizeValue. ScaledFontSize starts from Font10Size, or 5
            // less for ChartKind2 other than 0 and 11. Both add sizeOffset, are multiplied by
            // fontScale and truncated. For example, with Font10Size 14, ChartSizeValue 2,
            // sizeOffset 1 and fontScale 1.2, the label size is 13 * 1.2 = 15.6, which becomes 15.
            int labelFontSize = Convert.ToInt32((ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset));
            ScaledFontSize = (int)ChartSetInfo.Font10Size;
            if (ChartKind2 != 0 && ChartKind2 != 11) ScaledFontSize = (int)(ChartSetInfo.Font10Size - 5);
            ScaledFontSize = ScaledFontSize + sizeOffset;
            double headerSize = ChartSetInfo.Font7Size + sizeOffset;
            ScaledFontSize = (int)(ScaledFontSize * fontScale);
            labelFontSize = (int)(labelFontSize * fontScale);
            headerSize = (int)(headerSize * fontScale);

            Grid grid = new Grid();
            Hashtable entries = new Hashtable();
            double[] degrees = null;
            int rowCount = 0;
            double tempDegree = 0;
            int tempIndex = 0;
            double[] planetDegrees = new double[13];
            int[] order = new int[13];
            int[] rowIndexes = null;

            // EntryCount is the highest HouseCodes and planetDegrees index scanned for a house.
            // The Astro package always gives 10, whatever the mode. Otherwise mode 81 or OptUNP
            // give 12, mode 82 gives 10 and all else gives 9. Scans start at index 0 or 1, so a
            // house can gather up to EntryCount + 1 planets.
            if (LeoCalc.GlobalFunction.gPackageType == LeoCalc.PackageType.Astro)
            {
                EntryCount = 10;
            }
            else if((ChartMode == 81) || (LeoCalc.GlobalFunction.OptUNP == true))
            {
                EntryCount = 12;
            }
            else if (ChartMode == 82)
            {
                EntryCount = 10;
            }
            else
            {
                EntryCount = 9;
            }

            // All 13 labels are restored from BaseLabels on every call. Only index 10 is then
            // replaced: for the Astro package it gets the first section that
            // ExpandLocalizedSections returns for the "AstroMunthaNm" resource.
            for (HouseIndex = 0; HouseIndex < 13; HouseIndex++)
            {
                Labels[HouseIndex] = BaseLabels[HouseIndex];
            }

            if (LeoCalc.GlobalFunction.gPackageType == LeoCalc.PackageType.Astro)
            {
                AstroMonthName = AppState.ExpandLocalizedSections(resources.GetString("AstroMunthaNm"), ref resources)[0];
                Labels[10] = AstroMonthName;
            }
            else
            {
                Labels[10] = BaseLabels[10];
            }


            ChartType = chartType;
            // The first house visited is HoraryHouses[1] in mode 62 and HouseCodes[0] otherwise.
            // CurrentHouse and currentSign both start from it, while HouseNumber starts at
            // HoraryHouses[1] in every mode.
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
            HouseNumber = HoraryHouses[1];
            // Only the position inside the 30-degree sign is kept, so 75.5 becomes 15.5. These
            // in-sign values are what get sorted, banded and printed for planets. Mode-62 cusps
            // use CuspDegrees as the cusp calculation returns them.
            for (HouseIndex = 0; HouseIndex <= 12; HouseIndex++)
            {
                planetDegrees[HouseIndex] = AngleTimeUtils.FloorModulo(GlobalFunction.ActiveSet.PlanetDegree[HouseIndex], 30);
            }


            // languageCode stays 0 throughout, so every lookup below selects only rows with
            // LanguageCode=0.
            byte languageCode = (byte)0;
            int index = 0;

            HouseIndex = 0;
            // Each of the twelve passes handles one house. CurrentHouse and HouseNumber advance by
            // one at the end of each pass and wrap from 12 to 1, so a start at 5 visits 5 through
            // 12 and then 1 through 4.
            while (HouseIndex < 12)
            {
                // BaseCount is the population used to choose layout rows, meaning how many
                // HouseCodes entries fall in this house. Mode 62 and ordinary chart types count
                // from index 1. Chart types 2 and 3 also count index 0. Modes of 70 and above,
                // other than 81 and 82, use a fixed 2. The branches below may raise BaseCount
                // further before the lookup.
                BaseCount = 0;
                if (ChartMode < 70 || (ChartMode == 81) || (ChartMode == 82))
                {
                    if (ChartMode == 62)
                    {
                        for (EntryIndex = 1; EntryIndex <= EntryCount; EntryIndex++)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse) BaseCount = BaseCount + 1;
                        }
                    }
                    else if (ChartType == 2 || ChartType == 3)
                    {
                        for (EntryIndex = 0; EntryIndex <= EntryCount; EntryIndex++)
                        {
                            if (HouseCodes[EntryIndex] == CurrentHouse) BaseCount = BaseCount + 1;
                        }
                    }
                    else
                    {
                        for (EntryIndex = 1; EntryIndex <= EntryCount; EntryIndex++)
                        {
                            if (HouseCodes[EntryIndex] == currentSign) BaseCount = BaseCount + 1;
                        }

                    }
                }
                else
                {
                    BaseCount = 2;
                }
                // EntryIndex is the write cursor for filling order and degrees. RetryCount is the
                // layout-row cursor. Both restart at 0 on every house pass.
                EntryIndex = 0;
                RetryCount = 0;

                Run nameRun;
                TextBlock nameBlock;
                StackPanel outerPanel, innerPanel;
                Run signRun;
                TextBlock degreeBlock;
                StackPanel signOuterPanel, signInnerPanel;
                #region [K5]
                if (ChartMode == 62)
                {
                    // A single House_KP instance is kept in HouseCalculator and reused.
                    // CallCuspCalc still runs on every house pass and refills the six cusp arrays
                    // through ref.
                    if (HouseCalculator == null)
                    {
                        HouseCalculator = new House_KP();
                    }
                    HouseCalculator.CallCuspCalc(ref CuspSignIndexes, ref CuspDegrees, ref CuspDegreeFlags, ref CuspMinutes, ref CuspSeconds, ref CuspRetrograde);

                    // Keys keep the two kinds apart. Planets use their index 1..EntryCount, which
                    // is at most 12. Cusps use cusp number plus 12, giving 13..24. No key can
                    // occur twice, so Hashtable.Add never meets a duplicate, and a key above 12
                    // later marks a cusp. Each matching cusp also adds one to BaseCount, so the
                    // population counts planets and cusps together.
                    entries = new Hashtable();
                    for (ItemIndex = 1; ItemIndex <= 12; ItemIndex++)
                    {
                        if (HouseNumber == HoraryHouses[ItemIndex])
                        {
                            BaseCount = BaseCount + 1;
                            houseCounter = houseCounter + 1;
                            if (houseCounter > 12)
                            {
                                houseCounter = houseCounter - 12;
                            }
                            entries.Add(ItemIndex + 12, CuspDegrees[ItemIndex]);
                        }
                    }

                    for (ItemIndex = 1; ItemIndex <= EntryCount; ItemIndex++)
                    {
                        if (HouseCodes[ItemIndex] == CurrentHouse)
                        {
                            entries.Add(ItemIndex, planetDegrees[ItemIndex]);
                        }

                    }

                    order = new int[entries.Count];
                    degrees = new double[entries.Count];
                    rowIndexes = new int[entries.Count];

                    // Scanning keys 1..24 in order copies the entries into dense arrays. For
                    // example, planets 3 and 7 plus cusp 5 (key 17) give order 3, 7, 17 before
                    // sorting.
                    index = 1;
                    while (index <= 24)
                    {
                        if (entries.ContainsKey(index))
                        {
                            degrees[EntryIndex] = Convert.ToDouble(entries[index]);
                            order[EntryIndex] = index;
                            EntryIndex = EntryIndex + 1;
                        }
                        index = index + 1;
                    }

                    EntryIndex = 0;
                    // This exchange sort puts degrees in ascending order and swaps order in step,
                    // so each degree keeps its key. Degrees 20, 4, 11 become 4, 11, 20.
                    for (index = 0; index < entries.Count; index++)
                    {
                        EntryIndex = index + 1;
                        while (EntryIndex < entries.Count)
                        {
                            if (degrees[index] > degrees[EntryIndex])
                            {
                                tempDegree = degrees[index];
                                degrees[index] = degrees[EntryIndex];
                                degrees[EntryIndex] = tempDegree;

                                tempIndex = order[index];
                                order[index] = order[EntryIndex];
                                order[EntryIndex] = tempIndex;
                            }
                            EntryIndex = EntryIndex + 1;
                        }
                    }

                    // The lookup tries population BaseCount, then BaseCount+1, and so on up to
                    // BaseCount+14, stopping at the first non-empty result. Rows come back sorted
                    // by PopulationNo. For example, BaseCount 3 with no rows for 3 but rows for 4
                    // uses the population-4 layout. If all 15 tries are empty, rows is empty and
                    // every label of the house stays at 0,0 with the current font sizes. Mode 62
                    // keys the lookup by HouseNumber.
                    EntryIndex = 0;
                    int lookupAttempt = 0;
                    while (true)
                    {
                        rows = AppState.ChalitPopulationTable.Select("HouseNo=" + HouseNumber + " and Population=" + (BaseCount + lookupAttempt) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                        if (rows.Length != 0)
                        {
                            break;
                        }
                        lookupAttempt = lookupAttempt + 1;
                        if (lookupAttempt >= 15)
                        {
                            break;
                        }
                    }
                    // Each sorted entry gets exactly one row index. When there are no more rows
                    // than entries, entries take rows 0, 1, 2 in turn. When rows outnumber
                    // entries, rows are skipped so that an entry moves toward the row whose degree
                    // band holds it. Skipping stops once remaining rows equal remaining entries,
                    // so every later entry still has a row.
                    RetryCount = 0;
                    rowCount = rows.Length;
                    for (ItemIndex = 0; ItemIndex < degrees.Length; ItemIndex++)
                    {
                        if ((degrees.Length - ItemIndex) != (rowCount - RetryCount) && rowCount > degrees.Length)
                        {
                            while (true)
                            {
                                // The band width is 30 / rowCount in integer division, so 4 rows
                                // give bands ending at 7, 14, 21 and 28. This loop only runs when
                                // rowCount exceeds the entry count, so rowCount is at least 1
                                // here. For example, with entries at 16 and 25 and 4 rows, the
                                // first entry passes 7 and 14 and stops at 21, taking row 2. The
                                // second entry then has one row left for one entry and takes row
                                // 3.
                                if (Math.Round(degrees[ItemIndex]) > 30 / rowCount * (RetryCount + 1) && degrees.Length - ItemIndex != rowCount - RetryCount) { } else break;
                                RetryCount++;
                            }
                        }
                        rowIndexes[ItemIndex] = RetryCount;
                        RetryCount++;
                    }
                    for (ItemIndex = 0; ItemIndex < degrees.Length; ItemIndex++)
                    {
                        // Each label gets a fresh Grid. The name sits in column 0 spanning both
                        // rows, the degree text sits bottom-right in column 2, and column 1 is a
                        // fixed gap of 2 * scaleX.
                        grid = new Grid();
                        grid.RowDefinitions.Add(new RowDefinition());
                        grid.RowDefinitions.Add(new RowDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
                        grid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                        grid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Auto);
                        grid.ColumnDefinitions[1].Width = new GridLength(2 * scaleX);
                        grid.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Auto);
                        // Keys 1..12 are planets drawn as named labels. Larger keys are cusps,
                        // drawn in the else part with sign labels.
                        if (order[ItemIndex] <= 12)
                        {
                            RetryCount = rowIndexes[ItemIndex];
                            text = Labels[order[ItemIndex]];
                            left = 0;
                            top = 0;
                            if (rows.Length > 0)
                            {
                                Convert.ToDouble(rows[RetryCount]["FontSize"]);
                                Convert.ToDouble(rows[RetryCount]["FontSize"]);
                                // With a row found, both sizes become the row's FontSize plus
                                // (Font10Size - ChartSizeValue + sizeOffset), multiplied by
                                // fontScale. For example, FontSize 12, Font10Size 14,
                                // ChartSizeValue 2, sizeOffset 0 and fontScale 1.5 give 36, and
                                // the 0.8 factor for other ChartKind2 values gives 28. These
                                // fields are not reset, so a later house without rows reuses the
                                // last sizes set.
                                labelFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                                if (ChartKind2 != 0 && ChartKind2 != 11)
                                {
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                }
                                try
                                {
                                    // The position comes from the row's design X and Y, its
                                    // alignment and width, the text length and the scaled origin.
                                    // If anything here throws, the error goes to debug output and
                                    // the label is still drawn at 0,0.
                                    double[] position = this.ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), fontScale, text.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    left = Convert.ToInt32(position[0]);
                                    top = Convert.ToInt32(position[1]);
                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine(ex.Message + ex.StackTrace);
                                }
                            }
                            // EntryIndex stays 0 after the ordering step, so every label of a
                            // house writes to FirstLabelPositions slot 0, and the last label drawn
                            // wins.
                            FirstLabelPositions[EntryIndex, 0] = left;
                            FirstLabelPositions[EntryIndex, 1] = top;
                            // Uid records the house pass index; cusp name blocks use the same
                            // index with a "tx" prefix.
                            nameBlock = new TextBlock();
                            nameBlock.Uid = HouseIndex.ToString();
                            nameRun = new Run(text);
                            nameRun.FontSize = labelFontSize;
                            nameRun.FontFamily = ChartSetInfo.Font10Family;
                            nameBlock.Inlines.Add(nameRun);
                            TextBlock valueBlock = new TextBlock();
                            // The degree text is Formatter.FormatDegrees of the in-sign degree, at
                            // 60% of ScaledFontSize in Font25Family. It takes the same Palette1
                            // colour as the name, chosen by key.
                            Formatter.FormatDegrees(degrees[ItemIndex], out text);
                            nameRun = new Run(text);
                            nameRun.FontSize = (double)ScaledFontSize * 0.6;
                            nameRun.FontFamily = ChartSetInfo.Font25Family;
                            valueBlock.Inlines.Add(nameRun);
                            valueBlock.VerticalAlignment = VerticalAlignment.Bottom;
                            valueBlock.TextAlignment = TextAlignment.Center;
                            valueBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex]]);
                            Grid.SetRow(valueBlock, 1);
                            Grid.SetColumn(valueBlock, 2);
                            grid.Children.Add(valueBlock);
                            nameBlock.TextAlignment = TextAlignment.Left;
                            nameBlock.HorizontalAlignment = HorizontalAlignment.Left;
                            nameBlock.VerticalAlignment = VerticalAlignment.Center;
                            nameBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex]]);
                            Grid.SetRow(nameBlock, 0);
                            Grid.SetRowSpan(nameBlock, 2);
                            Grid.SetColumn(nameBlock, 0);
                            grid.Children.Add(nameBlock);
                            outerPanel = new StackPanel();
                            outerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            // Width is applied only when it is nonzero and not NaN, and only when
                            // a layout row was found.
                            if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0)
                            {
                                // This check uses CompareTo because double.NaN.CompareTo returns 0
                                // only for a NaN argument. An == test against NaN is always false.
                                if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                {
                                    outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                }
                            }
                            innerPanel = new StackPanel();
                            // Alignment from the row is applied to the inner panel only when a row
                            // was found. The outer panel stretches and holds inner panel, then
                            // grid. Its top-left corner is placed at the computed position.
                            if (rows.Length > 0) this.SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                            innerPanel.Children.Add(grid);
                            outerPanel.Children.Add(innerPanel);
                            ChartCanvas.Children.Add(outerPanel);
                            Canvas.SetLeft(outerPanel, (double)left);
                            Canvas.SetTop(outerPanel, (double)top);
                        }
                        else
                        {
                            RetryCount = rowIndexes[ItemIndex];
                            // Cusp keys 13..24 map to SignLabels and Palette1 indexes 0..11. For
                            // example, key 17, which is cusp 5, uses index 4.
                            signLabel = SignLabels[order[ItemIndex] - 12 - 1];
                            text = signLabel;
                            left = 0;
                            top = 0;
                            if (rows.Length > 0)
                            {
                                Convert.ToDouble(rows[RetryCount]["FontSize"]);
                                Convert.ToDouble(rows[RetryCount]["FontSize"]);
                                labelFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                                if (ChartKind2 != 0 && ChartKind2 != 11)
                                {
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                }
                                try
                                {
                                    double[] position = this.ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), fontScale, text.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                    left = Convert.ToInt32(position[0]);
                                    top = Convert.ToInt32(position[1]);
                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine(ex.Message + ex.StackTrace);
                                }
                            }
                            // HouseLabelPositions is indexed by house pass, so when one house
                            // holds two cusps, the later one in degree order wins.
                            HouseLabelPositions[HouseIndex, 0] = left;
                            HouseLabelPositions[HouseIndex, 1] = top;
                            nameBlock = new TextBlock();
                            nameBlock.Uid = "tx" + HouseIndex;
                            // The cusp label uses the full ScaledFontSize in Font25Family, not
                            // labelFontSize in Font10Family as the planet names do.
                            signRun = new Run(signLabel);
                            signRun.FontSize = (double)ScaledFontSize;
                            signRun.FontFamily = ChartSetInfo.Font25Family;
                            nameBlock.Inlines.Add(signRun);
                            nameBlock.TextAlignment = TextAlignment.Left;
                            nameBlock.HorizontalAlignment = HorizontalAlignment.Left;
                            nameBlock.VerticalAlignment = VerticalAlignment.Center;
                            nameBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex] - 12 - 1]);
                            Grid.SetRow(nameBlock, 0);
                            Grid.SetRowSpan(nameBlock, 2);
                            Grid.SetColumn(nameBlock, 0);
                            grid.Children.Add(nameBlock);
                            degreeBlock = new TextBlock();
                            Formatter.FormatDegrees(degrees[ItemIndex], out text);
                            signRun = new Run(text);
                            signRun.FontSize = (double)ScaledFontSize * 0.6;
                            signRun.FontFamily = ChartSetInfo.Font25Family;
                            degreeBlock.Inlines.Add(signRun);
                            degreeBlock.VerticalAlignment = VerticalAlignment.Bottom;
                            degreeBlock.TextAlignment = TextAlignment.Center;
                            degreeBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex] - 12 - 1]);
                            Grid.SetRow(degreeBlock, 1);
                            Grid.SetColumn(degreeBlock, 2);
                            grid.Children.Add(degreeBlock);
                            signOuterPanel = new StackPanel();
                            signOuterPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0)
                            {
                                if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                                {
                                    signOuterPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                                }
                            }
                            signInnerPanel = new StackPanel();
                            if (rows.Length > 0) this.SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref signInnerPanel);
                            signInnerPanel.Children.Add(grid);
                            signOuterPanel.Children.Add(signInnerPanel);
                            ChartCanvas.Children.Add(signOuterPanel);
                            Canvas.SetLeft(signOuterPanel, (double)left);
                            Canvas.SetTop(signOuterPanel, (double)top);
                        }
                    }
                }
                #endregion
                else
                {
                    // Outside mode 62, every house after the first looks up a population one above
                    // its counted entries.
                    if (HouseIndex > 0)
                    {
                        BaseCount = BaseCount + 1;
                    }
                    // Here planets are keyed 0..EntryCount, including index 0. Every key is at
                    // most 12, so every entry is drawn as a planet label.
                    entries = new Hashtable();
                    for (ItemIndex = 0; ItemIndex <= EntryCount; ItemIndex++)
                    {
                        if (HouseCodes[ItemIndex] == CurrentHouse)
                        {
                            entries.Add(ItemIndex, planetDegrees[ItemIndex]);
                        }
                    }

                    order = new int[entries.Count];
                    degrees = new double[entries.Count];
                    rowIndexes = new int[entries.Count];


                    // EntryIndex is still 0 from the start of the pass, so the dense arrays fill
                    // from slot 0.
                    for (index = 0; index <= 24; index++)
                    {
                        if (entries.ContainsKey(index))
                        {
                            degrees[EntryIndex] = Convert.ToDouble(entries[index]);
                            order[EntryIndex] = index;
                            EntryIndex = EntryIndex + 1;
                        }
                    }

                    EntryIndex = 0;
                    for (index = 0; index < entries.Count; index++)
                    {
                        EntryIndex = index + 1;
                        while (EntryIndex < entries.Count)
                        {
                            if (degrees[index] > degrees[EntryIndex])
                            {
                                tempDegree = degrees[index];
                                degrees[index] = degrees[EntryIndex];
                                degrees[EntryIndex] = tempDegree;

                                tempIndex = order[index];
                                order[index] = order[EntryIndex];
                                order[EntryIndex] = tempIndex;
                            }
                            EntryIndex = EntryIndex + 1;
                        }
                    }

                    int attempt = 0;
                    do
                    {
                        // This uses the same 15-step population fallback as mode 62, but keyed by
                        // CurrentHouse instead of HouseNumber.
                        rows = AppState.ChalitPopulationTable.Select("HouseNo=" + CurrentHouse + " and Population=" + (BaseCount + attempt) + " and LanguageCode=" + languageCode, "PopulationNo ASC");
                        if (rows.Length != 0)
                        {
                            break;
                        }
                        attempt++;
                    } while (attempt < 15);
                    RetryCount = 0;
                    rowCount = rows.Length;
                    // Rows are assigned with the same band and skip rule as in mode 62.
                    for (ItemIndex = 0; ItemIndex < degrees.Length; ItemIndex++)
                    {
                        if ((degrees.Length - ItemIndex) != (rowCount - RetryCount) && rowCount > degrees.Length)
                        {
                            while (true)
                            {
                                if (Math.Round(degrees[ItemIndex]) > 30 / rowCount * (RetryCount + 1) && degrees.Length - ItemIndex != rowCount - RetryCount) { } else break;
                                RetryCount++;
                            }
                        }
                        rowIndexes[ItemIndex] = RetryCount;
                        RetryCount++;
                    }
                    for (ItemIndex = 0; ItemIndex < degrees.Length; ItemIndex++)
                    {
                        grid = new Grid();
                        grid.RowDefinitions.Add(new RowDefinition());
                        grid.RowDefinitions.Add(new RowDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                        grid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
                        grid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                        grid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Auto);
                        grid.ColumnDefinitions[1].Width = new GridLength(2 * scaleX);
                        grid.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Auto);

                        RetryCount = rowIndexes[ItemIndex];
                        text = Labels[order[ItemIndex]];
                        left = 0;
                        top = 0;
                        if (rows.Length > 0)
                        {
                            Convert.ToDouble(rows[RetryCount]["FontSize"]);
                            Convert.ToDouble(rows[RetryCount]["FontSize"]);
                            labelFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[RetryCount]["FontSize"]) + ((ChartSetInfo.Font10Size - AppState.ChartSizeValue) + sizeOffset)) * fontScale);
                            if (ChartKind2 != 0 && ChartKind2 != 11)
                            {
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                            try
                            {
                                double[] position = this.ComputeTextPosition(Convert.ToInt32(rows[RetryCount]["X"]), Convert.ToInt32(rows[RetryCount]["Y"]), rows[RetryCount]["Align"].ToString(), fontScale, text.Length, OriginX, OriginY, scaleX, scaleY, Convert.ToDouble(rows[RetryCount]["Width"]));
                                left = Convert.ToInt32(position[0]);
                                top = Convert.ToInt32(position[1]);
                            }
                            catch (Exception ex)
                            {
                                Debug.WriteLine(ex.Message + ex.StackTrace);
                            }
                        }
                        // The ordering loop leaves EntryIndex equal to the number of entries, or 0
                        // when there are none. So every label of this house writes the same slot,
                        // and the last one drawn wins.
                        FirstLabelPositions[EntryIndex, 0] = left;
                        FirstLabelPositions[EntryIndex, 1] = top;
                        nameBlock = new TextBlock();
                        nameBlock.Uid = HouseIndex.ToString();
                        nameRun = new Run(text);
                        nameRun.FontSize = labelFontSize;
                        nameRun.FontFamily = ChartSetInfo.Font10Family;
                        nameBlock.Inlines.Add(nameRun);
                        TextBlock valueBlock = new TextBlock();
                        Formatter.FormatDegrees(degrees[ItemIndex], out text);
                        nameRun = new Run(text);
                        nameRun.FontSize = (double)ScaledFontSize * 0.6;
                        nameRun.FontFamily = ChartSetInfo.Font25Family;
                        valueBlock.Inlines.Add(nameRun);
                        valueBlock.VerticalAlignment = VerticalAlignment.Bottom;
                        valueBlock.TextAlignment = TextAlignment.Center;
                        valueBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex]]);
                        Grid.SetRow(valueBlock, 1);
                        Grid.SetColumn(valueBlock, 2);
                        grid.Children.Add(valueBlock);
                        nameBlock.TextAlignment = TextAlignment.Left;
                        nameBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        nameBlock.VerticalAlignment = VerticalAlignment.Center;
                        nameBlock.Foreground = new SolidColorBrush(colorScheme.Palette1[order[ItemIndex]]);
                        Grid.SetRow(nameBlock, 0);
                        Grid.SetRowSpan(nameBlock, 2);
                        Grid.SetColumn(nameBlock, 0);
                        grid.Children.Add(nameBlock);
                        outerPanel = new StackPanel();
                        outerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        if (rows.Length > 0 && Convert.ToDouble(rows[RetryCount]["Width"]) != 0)
                        {
                            if (double.NaN.CompareTo(Convert.ToDouble(rows[RetryCount]["Width"])) != 0)
                            {
                                outerPanel.Width = Convert.ToDouble(rows[RetryCount]["Width"]) * scaleX;
                            }
                        }
                        innerPanel = new StackPanel();
                        if (rows.Length > 0) this.SetPanelAlignment(rows[RetryCount]["Align"].ToString(), ref innerPanel);
                        innerPanel.Children.Add(grid);
                        outerPanel.Children.Add(innerPanel);
                        ChartCanvas.Children.Add(outerPanel);
                        Canvas.SetLeft(outerPanel, (double)left);
                        Canvas.SetTop(outerPanel, (double)top);
                    }
                }

                // Both counters wrap from 12 to 1; for example, 12 becomes 13 and then 1.
                CurrentHouse = CurrentHouse + 1;
                if (CurrentHouse > 12)
                {
                    CurrentHouse = CurrentHouse - 12;
                }
                HouseNumber = HouseNumber + 1;
                if (HouseNumber > 12)
                {
                    HouseNumber = HouseNumber - 12;
                }
                // In mode 62, currentSign comes from HoraryHouses[HouseIndex + 2], or 0 past the
                // end of the array. HouseIndex still holds the finished pass, so after pass 0 it
                // reads index 2. Other modes keep currentSign equal to CurrentHouse.
                if (ChartMode == 62)
                {
                    if (HouseIndex + 2 < HoraryHouses.Length)
                    {
                        currentSign = HoraryHouses[HouseIndex + 2];
                    }
                    else
                    {
                        currentSign = 0;
                    }
                }
                else
                {
                    currentSign = CurrentHouse;
                }
                HouseIndex++;
            }
        }
    }
}
