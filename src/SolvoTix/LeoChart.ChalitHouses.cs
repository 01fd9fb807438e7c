/*
 * Draws a chart's house artwork and text onto ChartCanvas. RenderObjects builds a scaled canvas of
 * lines, shapes, curves and a background image from the fallback design table, adds it to
 * ChartCanvas, then passes the same image rectangle and ratios to BuildHouseLayer. RenderHouses
 * places the text: for a mirrored KP chart it writes twelve cusp labels and returns; otherwise it
 * writes a number label per house and a label per entry in that house. Each label's size and
 * position come from a ChalitHousePopulationTable row picked by HouseNo and Population. Both
 * methods read and rewrite shared fields such as CurrentHouse, currentSign, RetryCount and
 * OriginX/OriginY.
 */
using System;
using System.Windows.Controls;
using System.Windows.Documents;
using LeoCalc;
using System.Data;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Works in two stages. It first turns the base design size into canvas scales and font
        /// sizes, then walks the houses and adds one TextBlock per label to ChartCanvas. The KP
        /// branch for a mirrored chart returns on its own. Every other case, including a mirrored
        /// chart without KP, falls through to the house-number and entry labels below.
        /// </summary>
        private void RenderHouses(double maxScale, string populationName)
        {
            LoadData();
            string FontName;
            string MyPlanet = "Su";
            int FLeft = 0, FTop = 0;
            double[] TArray = null;
            // Fresh arrays are made on each call. FirstLabelPositions is indexed by entry number
            // (1 up to EntryCount, so 13 rows cover entry 12) and HouseLabelPositions by the
            // zero-based house loop index. Each holds the left and top pixel of the label placed
            // there.
            FirstLabelPositions = new int[13, 2];
            HouseLabelPositions = new int[12, 2];
            ChartType = ChartKind;
            DataRow[] drMain = null;
            double ScaleWidth = 1, ScaleHeight = 1, MinScale = 1, TempRadius = 1;
            // Scales map base-design units to canvas pixels, e.g. innerWidth 600 over BaseWidth
            // 400 gives ScaleWidth 1.5.
            ScaleWidth = innerWidth / BaseWidth;
            ScaleHeight = innerHeight / BaseHeight;
            // maxScale is used here as a second scale: it is divided by BaseHeight, and
            // MinScale becomes the smaller of it and ScaleWidth.
            maxScale /= BaseHeight;
            // Worked case: ScaleWidth 1.5 and maxScale 300 over BaseHeight 400 = 0.75 leave
            // MinScale 0.75. MinScale only feeds TempRadius below.
            MinScale = ScaleWidth;
            if (ScaleWidth > maxScale)
                MinScale = maxScale;

            // OriginX and OriginY are overwritten with canvas coordinates, so the values they hold
            // on entry are read as base-design coordinates, scaled and then shifted by the
            // offsets.
            OriginX = offsetX + (OriginX * ScaleWidth);
            OriginY = offsetY + (OriginY * ScaleHeight);

            // Font sizes use the mean of the two scales; with 1.5 and 1.0 that is 1.25.
            double MaxScale = (ScaleWidth + ScaleHeight) / 2;
            double SignFontSize = ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset;
            // These are default sizes for labels whose layout row is missing. For Font10Size 12,
            // sizeOffset 2, ChartKind2 0 and MaxScale 1.25, ScaledFontSize is (12 + 2) * 1.25 =
            // 17.5, truncated to 17. Any ChartKind2 other than 0 or 11 first takes 5 off.
            ScaledFontSize = (int)ChartSetInfo.Font10Size;
            if (ChartKind2 != 0 && ChartKind2 != 11)
                ScaledFontSize = (int)(ChartSetInfo.Font10Size - 5);
            ScaledFontSize += sizeOffset;
            ScaledFontSize = (int)(ScaledFontSize * MaxScale);
            SignFontSize = (int)(SignFontSize * MaxScale);
            // RetryCount is a shared field used in several roles: the matched entry index in the
            // KP branch, the Population offset tried in the lookups, and a reset value in the
            // entry loop.
            RetryCount = 0;

            TextBlock Tbl;
            string TempPlanetFullDegree = "";
            Run runarudha;
            int jPopulationNo;

            // Only a mirrored chart with KP requested or KpMode 1 takes this branch. Chart types
            // outside 1 to 6 draw nothing here but still advance CurrentHouse.
            if (IsMirrored)
            {
                if (KpRequested || KpMode == 1)
                {
                    // House_KP fills Longitudes, Cusps, CuspSigns and HouseSignMap by reference.
                    // The labels below read HouseSignMap and Longitudes through the index found in
                    // each pass.
                    HouseCalculator = new House_KP();
                    HouseCalculator.CallChalitDegreesCalc(ref Longitudes, ref Cusps, ref CuspSigns, ref HouseSignMap);

                    string[] IntToRoman = new string[] { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII"};
                    // There are twelve passes, one per cusp. CurrentHouse advances and wraps from
                    // 12 to 1 at the end of each pass, so the first label belongs to whatever
                    // CurrentHouse holds when this method is entered.
                    for (HouseIndex = 1; HouseIndex <= 12; HouseIndex++)
                    {
                        if (ChartType == 1 || ChartType == 4 || ChartType == 5 || ChartType == 6)
                        {
                            // Keeps the last j in 1..12 whose HouseSignMap value equals
                            // CurrentHouse - 1. If none matches, RetryCount keeps its previous
                            // value, which starts at 0.
                            for (jPopulationNo = 1; jPopulationNo <= 12; jPopulationNo++)
                            {
                                if ((CurrentHouse - 1) == HouseSignMap[jPopulationNo])
                                    RetryCount = jPopulationNo;
                            }

                            // KP cusp layouts sit at HouseNo 25 to 36 (loop index plus 24) with
                            // Population 1. Only the first row, in PopulationNo order, is used.
                            drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + (HouseIndex + 24) + " and Population=1", "PopulationNo ASC");
                            // MyPlanet is read here only for its length, which ComputeTextPosition
                            // takes as the label length.
                            MyPlanet = NumberLabels[(currentSign - 1)];
                            FLeft = 0; FTop = 0;
                            if (drMain.Length > 0)
                            {
                                // TempRadius is the row's FontSize over ten times MinScale, e.g.
                                // FontSize 10 and MinScale 0.75 give 0.75. Both font sizes add the
                                // row's FontSize to the global size terms and scale by MaxScale:
                                // FontSize 10, Font10Size 12, ChartSizeValue 2, sizeOffset 0 and
                                // MaxScale 1.25 give 25.
                                TempRadius = (Convert.ToDouble(drMain[0]["FontSize"]) / 10) * MinScale;
                                SignFontSize = (Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale;
                                // Convert.ToInt32 rounds to the nearest integer, with ties to
                                // even, unlike the (int) casts elsewhere that truncate.
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale);
                                if ((ChartKind2 != 0 && ChartKind2 != 11))
                                {
                                    // In this branch the Roman numeral and degree text shrink to
                                    // 80 percent when ChartKind2 is other than 0 or 11. The sign
                                    // abbreviation keeps SignFontSize.
                                    ScaledFontSize = (int)(ScaledFontSize * 0.8);
                                }
                                // checking and find best position of x and y

                                TArray = ComputeTextPosition(Convert.ToInt32(drMain[0]["X"]), Convert.ToInt32(drMain[0]["Y"]), drMain[0]["Align"].ToString(), TempRadius, MyPlanet.Length, OriginX, OriginY, ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]));
                                // If no layout row exists, FLeft and FTop stay 0, so the label
                                // lands at the canvas's top-left corner.
                                FLeft = Convert.ToInt32(TArray[0]);
                                FTop = Convert.ToInt32(TArray[1]);
                            }

                            Tbl = new TextBlock();
                            // The "tx" prefix marks house labels; entry labels further down use
                            // the bare loop index as Uid.
                            Tbl.Uid = "tx" + HouseIndex.ToString();
                            Tbl.Foreground = new SolidColorBrush(colorScheme.Palette2[(CurrentHouse - 1)]);

                            runarudha = new Run();
                            // The label is built from three runs in order: the Roman numeral of
                            // the loop index, the short sign name for the matched entry's
                            // HouseSignMap value, and that entry's longitude as degrees and
                            // minutes.
                            runarudha.Text = IntToRoman[HouseIndex - 1] + " ";
                            runarudha.FontFamily = ChartSetInfo.Font25Family;
                            runarudha.FontSize = ScaledFontSize;
                            Tbl.Inlines.Add(runarudha);

                            runarudha = new Run();
                            runarudha.Text = RasiNamesShort[HouseSignMap[RetryCount]];
                            runarudha.FontSize = SignFontSize;
                            runarudha.FontFamily = ChartSetInfo.Font10Family;
                            Tbl.Inlines.Add(runarudha);

                            // Formatter is created on first need and kept for later calls.
                            if (Formatter == null)
                            {
                                Formatter = new AngleTimeUtils();
                            }

                            Formatter.FormatDegreesMinutes(Longitudes[RetryCount], out TempPlanetFullDegree);
                            runarudha = new Run();
                            runarudha.Text = " " + TempPlanetFullDegree;
                            runarudha.FontFamily = ChartSetInfo.Font25Family;
                            runarudha.FontSize = ScaledFontSize;
                            Tbl.Inlines.Add(runarudha);


                            if (drMain.Length > 0)
                            {
                                // ApplyTextLayout receives the TextBlock by reference and applies
                                // the row's alignment, scaled width and height, and Angle. Without
                                // a row the text is only centred.
                                ApplyTextLayout(drMain[0]["Align"].ToString(), ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]), Convert.ToDouble(drMain[0]["Height"]), Convert.ToInt32(drMain[0]["Angle"]), ref Tbl);
                            }
                            else
                            {
                                Tbl.TextAlignment = TextAlignment.Center;
                            }

                            Canvas.SetLeft(Tbl, FLeft);
                            Canvas.SetTop(Tbl, FTop);
                            ChartCanvas.Children.Add(Tbl);
                        }
                        else if (ChartType == 2 || ChartType == 3)
                        {
                            // For chart types 2 and 3, the matching entry is searched only when
                            // ChartMode is 62. In other modes RetryCount keeps whatever the
                            // previous pass or the setup left.
                            if (ChartMode == 62)
                            {
                                for (jPopulationNo = 1; jPopulationNo <= 12; jPopulationNo++)
                                {
                                    if ((CurrentHouse - 1) == HouseSignMap[jPopulationNo])
                                        RetryCount = jPopulationNo;
                                }
                            }

                            // Unlike the branch above, the layout row is keyed by CurrentHouse +
                            // 24 rather than the loop index, so these layouts follow the house
                            // number.
                            drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + (CurrentHouse + 24) + " and Population=1", "PopulationNo ASC");

                            MyPlanet = NumberLabels[(currentSign - 1)];
                            FLeft = 0; FTop = 0;
                            if (drMain.Length > 0)
                            {
                                TempRadius = Convert.ToDouble(drMain[0]["FontSize"]) / 10 * MinScale;
                                SignFontSize = (Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale;
                                ScaledFontSize = Convert.ToInt32((Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale);
                                if ((ChartKind2 != 0 && ChartKind2 != 11))
                                {
                                    // Text is scaled to 90 percent here, rather than the 80
                                    // percent used by the other branches.
                                    ScaledFontSize = (int)(ScaledFontSize * 0.9);
                                }
                                // checking and find best position of x and y
                                TArray = ComputeTextPosition(Convert.ToInt32(drMain[0]["X"]), Convert.ToInt32(drMain[0]["Y"]), drMain[0]["Align"].ToString(), TempRadius, MyPlanet.Length, OriginX, OriginY, ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]));
                                FLeft = Convert.ToInt32(TArray[0]);
                                FTop = Convert.ToInt32(TArray[1]);
                            }

                            Tbl = new TextBlock();
                            Tbl.Uid = "tx" + HouseIndex.ToString();
                            Tbl.Foreground = new SolidColorBrush(colorScheme.Palette2[(CurrentHouse - 1)]);

                            runarudha = new Run();
                            runarudha.Text = IntToRoman[HouseIndex-1] + " ";
                            runarudha.FontFamily = ChartSetInfo.Font25Family;
                            runarudha.FontSize = ScaledFontSize;
                            Tbl.Inlines.Add(runarudha);

                            runarudha = new Run();
                            runarudha.Text = RasiNamesShort[HouseSignMap[RetryCount]];
                            runarudha.FontSize = SignFontSize;
                            runarudha.FontFamily = ChartSetInfo.Font10Family;                            
                            Tbl.Inlines.Add(runarudha);

                            if (Formatter == null)
                            {
                                Formatter = new AngleTimeUtils();
                            }

                            Formatter.FormatDegreesMinutes(Longitudes[RetryCount], out TempPlanetFullDegree);
                            runarudha = new Run();
                            runarudha.Text = " " + TempPlanetFullDegree;
                            runarudha.FontFamily = ChartSetInfo.Font25Family;
                            runarudha.FontSize = ScaledFontSize;
                            Tbl.Inlines.Add(runarudha);

                           
                            if (drMain.Length > 0)
                            {
                                ApplyTextLayout(drMain[0]["Align"].ToString(), ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]), Convert.ToDouble(drMain[0]["Height"]), Convert.ToInt32(drMain[0]["Angle"]), ref Tbl);
                            }
                            else
                            {
                                Tbl.TextAlignment = TextAlignment.Center;
                            }

                            Canvas.SetLeft(Tbl, FLeft);
                            Canvas.SetTop(Tbl, FTop);
                            ChartCanvas.Children.Add(Tbl);
                        }

                        CurrentHouse++;
                        if (CurrentHouse > 12)
                            CurrentHouse = (CurrentHouse - 12);
                    }
                    // Returning here skips the house-number and entry labels entirely for KP
                    // mirrored charts.
                    return;
                }
            }

            // EntryCount is how many HouseCodes entries, from index 1, are considered: 12 for
            // ChartMode 81 or when OptUNP is set, 10 for ChartMode 82, and 9 otherwise.
            if (ChartMode == 81 || LeoCalc.GlobalFunction.OptUNP)
                EntryCount = 12;
            else if (ChartMode == 82)
                EntryCount = 10;
            else
                EntryCount = 9;
            // creating house number list

            for (HouseIndex = 0; HouseIndex < 13; HouseIndex++)
            {
                // Labels is refilled from BaseLabels on every call, indices 0 through 12.
                Labels[HouseIndex] = BaseLabels[HouseIndex];
            }

            // The first house's sign comes from HoraryHouses[1] in ChartMode 62 and from
            // HouseCodes[0] otherwise.
            if (ChartMode == 62)
            {
                currentSign = HoraryHouses[1];
            }
            else
            {
                currentSign = HouseCodes[0];
            }

            // CurrentHouse starts equal to currentSign. Outside mode 62 the two stay equal,
            // because currentSign is set from CurrentHouse after each pass.
            CurrentHouse = currentSign;

            RetryCount = 0;
            houseCounter = 0;
            HouseNumber = HoraryHouses[1];

            // printing House Number
            for (HouseIndex = 0; HouseIndex < 12; HouseIndex++)
            {
                // BaseCount is one plus the number of entries whose house code equals currentSign,
                // and it selects the layout for a house with that many occupants. Two occupants
                // give BaseCount 3.
                BaseCount = 0;
                for (EntryIndex = 1; EntryIndex <= EntryCount; EntryIndex++)
                {
                    if (HouseCodes[EntryIndex] == currentSign)
                        BaseCount++;
                }

                BaseCount += 1;

                // Tries Population BaseCount through BaseCount + 14 and keeps the first that has
                // rows for this house (HouseNo 1 to 12). With BaseCount 3 it starts at 3 and may
                // go up to 17. If none matches, drMain is empty and the label falls back to (0,0)
                // with centred text.
                for (EntryIndex = 0; EntryIndex < 15; EntryIndex++)
                {
                    drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + (HouseIndex + 1) + " and Population=" + (BaseCount + EntryIndex), "PopulationNo ASC");
                    if (drMain.Length > 0)
                    {
                        break;
                    }
                }

                MyPlanet = NumberLabels[currentSign - 1];
                FLeft = 0; FTop = 0;
                if (drMain.Length > 0)
                {
                    TempRadius = Convert.ToDouble(drMain[0]["FontSize"]) / 10 * MinScale;
                    SignFontSize = (Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale;
                    ScaledFontSize = Convert.ToInt32((Convert.ToInt32(drMain[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale);
                    if ((ChartKind2 != 0 && ChartKind2 != 11))
                    {
                        ScaledFontSize = (int)(ScaledFontSize * 0.8);
                    }

                    TArray = ComputeTextPosition(Convert.ToInt32(drMain[0]["X"]), Convert.ToInt32(drMain[0]["Y"]), drMain[0]["Align"].ToString(), TempRadius, MyPlanet.Length, OriginX, OriginY, ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]));
                    FLeft = Convert.ToInt32(TArray[0]);
                    FTop = Convert.ToInt32(TArray[1]);
                }
                // The position is stored even when no row was found, in which case both values are
                // 0.
                HouseLabelPositions[HouseIndex, 0] = FLeft;
                HouseLabelPositions[HouseIndex, 1] = FTop;

                Tbl = new TextBlock();
                Tbl.Uid = "tx" + HouseIndex.ToString();
                // The number label takes its text from NumberLabels and its colour from Palette2,
                // both indexed by currentSign - 1.
                Tbl.Text = NumberLabels[currentSign - 1].ToString();
                Tbl.Foreground = new SolidColorBrush(colorScheme.Palette2[currentSign - 1]);
                Tbl.FontFamily = ChartSetInfo.Font25Family;
                Tbl.FontSize = ScaledFontSize;
                if (drMain.Length > 0)
                {
                    ApplyTextLayout(drMain[0]["Align"].ToString(), ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[0]["Width"]), Convert.ToDouble(drMain[0]["Height"]), Convert.ToInt32(drMain[0]["Angle"]), ref Tbl);
                }
                else
                {
                    Tbl.TextAlignment = TextAlignment.Center;
                }

                Canvas.SetLeft(Tbl, FLeft);
                Canvas.SetTop(Tbl, FTop);
                ChartCanvas.Children.Add(Tbl);


                // print planet name
                RetryCount = 0;
                // k2 counts entries placed in this house so far. kPlus and kMinus count the "+"
                // and "-" entries starting from -1, so the first of each gets 0. k3 saves k2 while
                // a marked entry borrows the index, and k1 is the HouseNo to look up.
                int k1 = 0, k2 = 0, k3 = 0, kPlus = -1, kMinus = -1;
                for (EntryIndex = 1; EntryIndex <= EntryCount; EntryIndex++)
                {
                    // Entries are matched against CurrentHouse here, whereas BaseCount above
                    // counted matches against currentSign. Outside ChartMode 62 these are the same
                    // value.
                    if (HouseCodes[EntryIndex] == CurrentHouse)
                    {
                        RetryCount = 0;
                        k2++;
                        FontName = "";
                        // GetRelation's code 0 marks the entry "-" and code 2 marks it "+"; any
                        // other code leaves it unmarked. FontName only carries this mark.
                        DirectionCode = GetRelation(EntryIndex);
                        if (DirectionCode == 0)
                            FontName += "-";
                        else if (DirectionCode == 2)
                            FontName += "+";

                        if (FontName == "+")
                        {
                            kPlus++;
                            // A "+" label looks in the next house's alternate layout: HouseNo is
                            // FloorModulo(HouseIndex + 1, 12) + 13. For HouseIndex 0 that gives
                            // 14, for HouseIndex 10 it gives 24, and for HouseIndex 11 it wraps to 13.
                            k1 = Convert.ToInt32(AngleTimeUtils.FloorModulo(HouseIndex + 1, 12) + 13);

                            // This is the same 15-step Population search as the house number, but
                            // run on the next house's alternate layout.
                            for (RetryCount = 0; RetryCount < 15; RetryCount++)
                            {
                                drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + k1 + " and Population=" + (BaseCount + RetryCount), "PopulationNo ASC");
                                if (drMain.Length > 0)
                                {
                                    break;
                                }
                            }

                            k3 = k2;
                            // A "+" entry indexes rows of its alternate layout by its own
                            // zero-based "+" count, so the first "+" entry reads row 0. k3 keeps
                            // the running house count for restoring afterwards.
                            k2 = kPlus;
                        }
                        else if (FontName == "-")
                        {
                            kMinus++;
                            // A "-" entry uses this house's alternate layout, HouseIndex mod 12 +
                            // 13, so HouseIndex 0 gives 13 and HouseIndex 11 gives 24.
                            k1 = Convert.ToInt32(AngleTimeUtils.FloorModulo(HouseIndex + 1 - 1, 12) + 13);

                            for (RetryCount = 0; RetryCount < 15; RetryCount++)
                            {
                                drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + k1 + " and Population=" + (BaseCount + RetryCount), "PopulationNo ASC");
                                if (drMain.Length > 0)
                                {
                                    break;
                                }
                            }

                            k3 = k2;
                            k2 = kMinus;
                        }
                        else
                        {
                            k3 = k2;
                            // An unmarked entry repeats the house-number search on HouseNo
                            // HouseIndex + 1, so it finds the same rows. Since k2 is already 1 for
                            // the first entry, entries read from row 1 on, while the house number
                            // used row 0.
                            k1 = Convert.ToInt32(AngleTimeUtils.FloorModulo(HouseIndex, 12) + 1);

                            for (RetryCount = 0; RetryCount < 15; RetryCount++)
                            {
                                drMain = AppState.ChalitHousePopulationTable.Select("HouseNo=" + k1 + " and Population=" + (BaseCount + RetryCount), "PopulationNo ASC");
                                if (drMain.Length > 0)
                                {
                                    break;
                                }
                            }
                        }


                        MyPlanet = Labels[EntryIndex];
                        FLeft = 0; FTop = 0;

                        if (drMain.Length > 0)
                        {
                            // Each entry takes its size, position, alignment and angle from row k2
                            // of the selection rather than from row 0.
                            TempRadius = Convert.ToDouble(drMain[k2]["FontSize"]) / 10 * MinScale;
                            SignFontSize = (Convert.ToInt32(drMain[k2]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale;
                            ScaledFontSize = Convert.ToInt32((Convert.ToInt32(drMain[k2]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * MaxScale);
                            if ((ChartKind2 != 0 && ChartKind2 != 11))
                            {
                                ScaledFontSize = (int)(ScaledFontSize * 0.8);
                            }
                            TArray = ComputeTextPosition(Convert.ToInt32(drMain[k2]["X"]), Convert.ToInt32(drMain[k2]["Y"]), drMain[k2]["Align"].ToString(), TempRadius, MyPlanet.Length, OriginX, OriginY, ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[k2]["Width"]));
                            FLeft = Convert.ToInt32(TArray[0]);
                            FTop = Convert.ToInt32(TArray[1]);
                        }
                        // Positions are recorded by entry number; an entry without a layout row
                        // records (0,0).
                        FirstLabelPositions[EntryIndex, 0] = FLeft;
                        FirstLabelPositions[EntryIndex, 1] = FTop;

                        Tbl = new TextBlock();
                        Tbl.Uid = HouseIndex.ToString();
                        Tbl.Text = Labels[EntryIndex];
                        Tbl.FontFamily = ChartSetInfo.Font10Family;
                        // Entry labels use Font10Family at SignFontSize and take their colour from
                        // Palette1 by entry number.
                        Tbl.FontSize = SignFontSize;
                        if (drMain.Length > 0)
                        {
                            ApplyTextLayout(drMain[k2]["Align"].ToString(), ScaleWidth, ScaleHeight, Convert.ToDouble(drMain[k2]["Width"]), Convert.ToDouble(drMain[k2]["Height"]), Convert.ToInt32(drMain[k2]["Angle"]), ref Tbl);
                        }
                        else
                        {
                            Tbl.TextAlignment = TextAlignment.Center;

                        }
                        Tbl.Foreground = new SolidColorBrush(colorScheme.Palette1[EntryIndex]);
                        Canvas.SetLeft(Tbl, FLeft);
                        Canvas.SetTop(Tbl, FTop);
                        ChartCanvas.Children.Add(Tbl);
                        // Restores the running count saved in k3, so after a "+" or "-" entry the
                        // next unmarked entry continues from the overall count in this house.
                        k2 = k3;
                    }
                }
                // CurrentHouse and HouseNumber both advance by one house and wrap from 12 back to
                // 1.
                CurrentHouse++;
                if (CurrentHouse > 12)
                    CurrentHouse = (CurrentHouse - 12);

                HouseNumber++;
                if (HouseNumber > 12)
                    HouseNumber = (HouseNumber - 12);

                // In ChartMode 62, the next house's sign is read from HoraryHouses at the loop
                // index plus 2 (index 2 for the second house), and becomes 0 once that index
                // passes the array's end. Otherwise it follows CurrentHouse.
                if (ChartMode == 62)
                {
                    if ((HouseIndex + 2) < HoraryHouses.Length)
                    {
                        currentSign = HoraryHouses[(HouseIndex + 2)];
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
            }
        }

        /// <summary>
        /// Draws the fixed artwork of the chart. It loads the fallback design rows for chartName
        /// and designName, draws each row as a shape on a new canvas placed and sized to the image
        /// rectangle, and adds that canvas to ChartCanvas. It then calls BuildHouseLayer with the
        /// same rectangle, both ratios and AScale.
        /// </summary>
        private void RenderObjects(string designName, string chartName, double jImageLeft, double iImageTop, double iImageWidth, double iImageHeight, double AScale)
        {
            Canvas myCanvas = new Canvas();
            // LoadChalitFallbackDesign fills ChalitDesignTableFallback, which every read below
            // depends on. The first row's ChartW and ChartH give the design's base size.
            AppState.LoadChalitFallbackDesign(chartName, designName, ChartKind, ChartMode);

            double RatioX = 1, RatioY = 1, MaxScale = 1;

            // With no rows the ratios stay 1 and the empty canvas is still added.
            if (AppState.ChalitDesignTableFallback.Rows.Count > 0)
            {
                // Ratios map design units to pixels, e.g. an image 500 wide over ChartW 250 gives
                // RatioX 2.
                RatioX = iImageWidth / Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[0]["ChartW"]);
                RatioY = iImageHeight / Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[0]["ChartH"]);
                myCanvas.Background = null;
                // Math.Abs turns a negative width or height into a valid canvas size.
                myCanvas.Width = Math.Abs(iImageWidth);
                myCanvas.Height = Math.Abs(iImageHeight);
                Canvas.SetTop(myCanvas, iImageTop);
                Canvas.SetLeft(myCanvas, jImageLeft);
                // Stroke thickness uses the smaller ratio, so with ratios 2 and 1.5 a LineWidth of
                // 2 draws 3 pixels wide.
                MaxScale = RatioX;
                if (RatioX > RatioY)
                    MaxScale = RatioY;

                double X1 = 0, X2 = 0, Y1 = 0, Y2 = 0;
                for (int iRow = 0; iRow < AppState.ChalitDesignTableFallback.Rows.Count; iRow++)
                {
                    // Convert.ToInt32 rounds the stored coordinate to a whole number, with ties to
                    // even, before it is scaled.
                    X1 = Convert.ToInt32(AppState.ChalitDesignTableFallback.Rows[iRow]["X1"]) * RatioX;
                    X2 = Convert.ToInt32(AppState.ChalitDesignTableFallback.Rows[iRow]["X2"]) * RatioX;
                    Y1 = Convert.ToInt32(AppState.ChalitDesignTableFallback.Rows[iRow]["Y1"]) * RatioY;
                    Y2 = Convert.ToInt32(AppState.ChalitDesignTableFallback.Rows[iRow]["Y2"]) * RatioY;
                    // ObjectName is matched exactly and case-sensitively. A row whose name matches
                    // no branch draws nothing.
                    if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new Line();
                        lineShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        // For shapes, the Polygon column holds a rotation angle in degrees,
                        // applied as a layout transform. For "Poly" rows it holds control points
                        // instead.
                        lineShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        lineShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        lineShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        lineShape.X1 = X1;
                        lineShape.Y1 = Y1;
                        lineShape.X2 = X2;
                        lineShape.Y2 = Y2;
                        myCanvas.Children.Add(lineShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        // The shape's top-left corner is the smaller of each coordinate pair and
                        // its size is the absolute difference, so the two corners may be given in
                        // either order.
                        if (X1 < X2)
                            Canvas.SetLeft(rectShape, X1);
                        else
                            Canvas.SetLeft(rectShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(rectShape, Y1);
                        else
                            Canvas.SetTop(rectShape, Y2);


                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        rectShape.Width = Math.Abs(X2 - X1);
                        rectShape.Height = Math.Abs(Y2 - Y1);
                        myCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        // The filled variants paint the interior with LineColor as well as using
                        // it for the outline.
                        rectShape.Fill = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        if (X1 < X2)
                            Canvas.SetLeft(rectShape, X1);
                        else
                            Canvas.SetLeft(rectShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(rectShape, Y1);
                        else
                            Canvas.SetTop(rectShape, Y2);


                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        rectShape.Width = Math.Abs(X2 - X1);
                        rectShape.Height = Math.Abs(Y2 - Y1);
                        myCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "Circle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        if (X1 < X2)
                            Canvas.SetLeft(ellipseShape, X1);
                        else
                            Canvas.SetLeft(ellipseShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(ellipseShape, Y1);
                        else
                            Canvas.SetTop(ellipseShape, Y2);

                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        // Circles take both width and height from the X span, so they stay round
                        // whatever Y1 and Y2 hold. Oval rows use the Y span for height.
                        ellipseShape.Width = Math.Abs(X2 - X1);
                        ellipseShape.Height = Math.Abs(X2 - X1);
                        myCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        if (X1 < X2)
                            Canvas.SetLeft(ellipseShape, X1);
                        else
                            Canvas.SetLeft(ellipseShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(ellipseShape, Y1);
                        else
                            Canvas.SetTop(ellipseShape, Y2);

                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(X2 - X1);
                        ellipseShape.Height = Math.Abs(X2 - X1);
                        myCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "Oval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        if (X1 < X2)
                            Canvas.SetLeft(ellipseShape, X1);
                        else
                            Canvas.SetLeft(ellipseShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(ellipseShape, Y1);
                        else
                            Canvas.SetTop(ellipseShape, Y2);

                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(X2 - X1);
                        ellipseShape.Height = Math.Abs(Y2 - Y1);
                        myCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        if (X1 < X2)
                            Canvas.SetLeft(ellipseShape, X1);
                        else
                            Canvas.SetLeft(ellipseShape, X2);

                        if (Y1 < Y2)
                            Canvas.SetTop(ellipseShape, Y1);
                        else
                            Canvas.SetTop(ellipseShape, Y2);

                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(X2 - X1);
                        ellipseShape.Height = Math.Abs(Y2 - Y1);
                        myCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() == "Poly")
                    {
                        // The Polygon column holds four comma-separated numbers: the first control
                        // point's x and y, then the second's. They are scaled like the end points.
                        string[] pp = AppState.ChalitDesignTableFallback.Rows[iRow]["Polygon"].ToString().Split(',');
                        double mPoint1X, mPoint2X, mPoint1Y, mPoint2Y;
                        mPoint1X = (Convert.ToDouble(pp[0]) * RatioX);
                        mPoint2X = (Convert.ToDouble(pp[2]) * RatioX);
                        mPoint1Y = (Convert.ToDouble(pp[1]) * RatioY);
                        mPoint2Y = (Convert.ToDouble(pp[3]) * RatioY);

                        pathShape = new Path();
                        pathShape.Name = AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString() + AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectSeq"].ToString();
                        var pathFigure = new PathFigure();
                        // A cubic Bézier runs from (X1, Y1) through the two control points to (X2,
                        // Y2).
                        pathFigure.StartPoint = new System.Windows.Point(Convert.ToDouble(X1), Convert.ToDouble(Y1));
                        var bezierSegment = new BezierSegment();
                        bezierSegment.Point1 = new System.Windows.Point(mPoint1X, mPoint1Y);
                        bezierSegment.Point2 = new System.Windows.Point(mPoint2X, mPoint2Y);
                        bezierSegment.Point3 = new System.Windows.Point(Convert.ToDouble(X2), Convert.ToDouble(Y2));
                        pathFigure.Segments.Add(bezierSegment);
                        var pather = new PathGeometry();
                        pather.Figures.Add(pathFigure);
                        pathShape.Stroke = GetColorBrush(AppState.ChalitDesignTableFallback.Rows[iRow]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTableFallback.Rows[iRow]["LineWidth"].ToString()) * MaxScale;
                        pathShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTableFallback.Rows[iRow]["LineStyle"].ToString());
                        pathShape.Data = pather;
                        myCanvas.Children.Add(pathShape);
                    }
                    else if (AppState.ChalitDesignTableFallback.Rows[iRow]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // An image row replaces the canvas background with a brush loaded from
                        // imageFolder plus ImgName. A later image row replaces an earlier one.
                        ImageBrush myBrush = new ImageBrush();
                        myBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageFolder + AppState.ChalitDesignTableFallback.Rows[iRow]["ImgName"].ToString()));
                        myCanvas.Background = myBrush;
                    }
                }
            }

            // The shape canvas is added to ChartCanvas before BuildHouseLayer runs, so anything
            // that call adds comes after it in ChartCanvas.Children.
            ChartCanvas.Children.Add(myCanvas);
            // PopulationName from the first design row is handed on to BuildHouseLayer, together
            // with the image rectangle, both ratios and AScale.
            BuildHouseLayer(RatioX, RatioY, AppState.ChalitDesignTableFallback.Rows[0]["PopulationName"].ToString(), jImageLeft, iImageTop, iImageWidth, iImageHeight, AScale);
        }
    }
}
