/*
 * Recomputes chart sign arrays through LeoCalc.LeoChart.ShowChart and lays the chart out on the
 * WPF canvases inside a scaled border. Mode and style setters store a code and then call the
 * matching render routine. UpdateHoraryData, ApplyTransitChart and RotateChart refill the shared
 * HouseCodes, PlanetPositions and HoraryHouses arrays. ApplyChartLayout and BuildChart read border
 * sizes from a design table, size and place ChartCanvas inside BorderCanvas, and hand off to
 * DrawChart or DrawChartObjects. Those steps share ChartMode, borderName, offsetX/offsetY and
 * innerWidth/innerHeight, so the fields must be set before the drawing call that reads them.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Resources;


namespace SolvoTix
{
    public partial class LeoChart 
    {
        #region HelperProcedures
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, as the
        /// queries below use it; for example it's becomes it''s. A null value gives null, and any
        /// other object goes through ToString first.
        /// </summary>
        static string EscapeSqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Blanks the Text of chart labels but leaves every child element in place. The cast
        /// requires that each child with a non-empty Uid is a TextBlock.
        /// </summary>
        void ClearInnerText()
        {
            string uid = null;
            for (int index = 0; index < ChartCanvas.Children.Count; index++)
            {
                uid = ChartCanvas.Children[index].Uid.ToString();
                // UIElement.Uid defaults to an empty string, so children that were never given a
                // Uid are skipped.
                if (uid != "")
                {
                    TextBlock textBlock = (TextBlock)ChartCanvas.Children[index];
                    textBlock.Text = "";
                }
            }
        }
        /// <summary>
        /// Reruns the calculation for the current ChartMode. ShowChart hands back new arrays for
        /// HouseCodes and PlanetPositions through the ref parameters, so earlier references to the
        /// old arrays stop seeing updates.
        /// </summary>
        public void UpdateHoraryData()
        {
            byte[] horaryHouses = new byte[13];
            LeoCalc.LeoChart calcChart = new LeoCalc.LeoChart();
            calcChart.ShowChart(ChartMode, ref HouseCodes, ref PlanetPositions, ref horaryHouses, ref VarshPhalData);
            // The cusp signs are kept only for mode 62; in other modes HoraryHouses keeps whatever
            // it held before.
            if (ChartMode == 62)
            {
                HoraryHouses = horaryHouses;
            }
            // Runs after the calculation, so the chart just computed uses the requested mode and
            // only later work sees mode 0.
            if (PackageType == 13) { ChartMode = 0; }

        }
        /// <summary>
        /// Combines two calculations. The first call, in mode 0, gives HouseCodes[0] from the
        /// active birth data. ActiveSet is then switched to TransitChartSet, astronomy is
        /// recomputed, and the body signs of that set overwrite HouseCodes[1..12]. ActiveSet still
        /// points at TransitChartSet when the method returns.
        /// </summary>
        public void ApplyTransitChart()
        {
            LeoCalc.SetClass savedSet = new LeoCalc.SetClass();
            ChartMode = 0;
            LeoCalc.LeoChart calcChart = new LeoCalc.LeoChart();
            calcChart.ShowChart(ChartMode, ref HouseCodes, ref PlanetPositions, ref HoraryHouses);
            // The snapshot is taken after the first ShowChart and before ActiveSet is replaced, so
            // savedSet holds the values of the set in use until now.
            savedSet.CopyInputVars(ref LeoCalc.GlobalFunction.ActiveSet);
            savedSet.CopyAstroOptions(ref LeoCalc.GlobalFunction.ActiveSet);
            savedSet.CopyCalculations(ref LeoCalc.GlobalFunction.ActiveSet);
            savedSet.CopyHoraryData(ref LeoCalc.GlobalFunction.ActiveSet);
            LeoCalc.GlobalFunction.ActiveSet = null;
            // From here on, SetAstroData and ShowChart read TransitChartSet through ActiveSet.
            LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.TransitChartSet;
            LeoCalc.Astronomy astronomy = new LeoCalc.Astronomy();
            LeoCalc.GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
            astronomy.SetAstroData();
            // Starts as null because ShowChart allocates a new 13-entry array and returns it
            // through the ref parameter. This second call leaves HouseCodes untouched.
            byte[] transitHouses = null;
            calcChart.ShowChart(ChartMode, ref transitHouses, ref PlanetPositions, ref HoraryHouses);
            // Copies the saved first degree into the active transit set after the transit signs
            // are computed, so this change does not affect transitHouses.
            LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[0] = savedSet.PlanetDegree[0];
            // Starts at 1 so that HouseCodes[0], from the first calculation, survives. Indexes
            // 1..12 take the transit signs.
            for (byte planet = 1; planet < transitHouses.Length; planet++)
            {
                HouseCodes[planet] = transitHouses[planet];
            }
        }
        public int GetRotationSteps()
        {
            return RotationSteps;
        }
        /// <summary>
        /// RotateChart uses this value as a count of houses. In mode 62 it must lie between 0 and
        /// 12: a negative count fails when the shift buffer is allocated, and 13 or more reads past
        /// HoraryHouses[12].
        /// </summary>
        public void SetRotationSteps(int steps)
        {
            RotationSteps = steps;
        }
        /// <summary>
        /// Rotates the chart by RotationSteps houses. IsRotated is cleared first and is set again
        /// only on the mode 62 path, which SetChartMode checks before refreshing.
        /// </summary>
        public void RotateChart()
        {
            IsRotated = false;
            int house = 0;
            // Modes 100, 101 and 102 are computed as modes 0, 62 and 61. ChartMode keeps the
            // mapped value afterwards.
            if (ChartMode == 100) { ChartMode = 0; }
            else if (ChartMode == 101) { ChartMode = 62; }
            else if (ChartMode == 102) { ChartMode = 61; }
            LeoCalc.LeoChart calcChart = new LeoCalc.LeoChart();
            byte[] houses = new byte[13];
            calcChart.ShowChart(ChartMode, ref HouseCodes, ref PlanetPositions, ref houses, ref VarshPhalData);
            // In mode 62 the cusp array is rotated and a new layout is drawn. All other modes only
            // move the ascendant sign held in HouseCodes[0].
            if (ChartMode == 62)
            {
                HoraryHouses = houses;
                // Uses the first cusp from before the shift, wrapped once into 1..12. For example,
                // a first cusp of 11 with 3 steps gives 14, which becomes 2.
                house = HoraryHouses[1] + RotationSteps;
                if (house > 12) { house = house - 12; }

                // Left-rotates HoraryHouses[1..12] by RotationSteps in three passes: save the
                // first entries, slide the rest down, append the saved ones. With 3 steps, a1..a12
                // becomes a4..a12 followed by a1, a2, a3.
                byte[] shifted = new byte[RotationSteps];
                int index;
                for (index = 0; index < RotationSteps; index++)
                {
                    shifted[index] = HoraryHouses[index + 1];
                }
                int target = 1;
                // After this loop target equals 13 - RotationSteps, where the saved entries begin.
                // Index 0 is never touched.
                for (int source = RotationSteps + 1; source < 13; source++)
                {
                    HoraryHouses[target] = HoraryHouses[source];
                    target += 1;
                }
                // Writes the saved entries into indexes 13 - RotationSteps through 12, so all
                // twelve slots are filled.
                for (int source = 0; source < shifted.Length; source++)
                {
                    HoraryHouses[target] = shifted[source];
                    target += 1;
                }

                // IsRotated stays true until the next RotateChart call. While it is set,
                // SetChartMode skips RefreshChartDisplay.
                IsRotated = true;
                RotatedHouse = house;
                ApplyChartLayout(house);
                return;
            }
            // The sum is wrapped only once, which keeps the result in 1..12 when HouseCodes[0] is
            // 1..12 and the step count is 0..12. For example, 10 + 5 = 15 becomes 3.
            house = HouseCodes[0] + RotationSteps;
            if (house > 12) { house = house - 12; }
            HouseCodes[0] = Convert.ToByte(house);
        }

        /// <summary>
        /// Lays out the chart for the current border design and then draws it in the style chosen
        /// by StyleCode. An unknown or empty StyleCode falls back to North Indian.
        /// </summary>
        void ApplyChartLayout(int house)
        {
            ChartCanvas.Background = null;
            string chartStyle = "North Indian";
            if (StyleCode == "N")
            {
                chartStyle = "North Indian";
            }
            else if (StyleCode == "S")
            {
                chartStyle = "South Indian";
            }
            else if (StyleCode == "B")
            {
                chartStyle = "Bengali";
            }
            else if (StyleCode == "O")
            {
                chartStyle = "Oriya";
            }
            else if (StyleCode == "W")
            {
                chartStyle = "Western";
            }
            else if (StyleCode == "L")
            {
                chartStyle = "Sri Lankan";
            }

            // With a background the print font set is used, otherwise the display set.
            if (HasBackground == true) { colorScheme = AppState.ChartFontSetPrint; }
            else { colorScheme = AppState.ChartFontSetDisplay; }

            // The shared table is emptied only when the border name changes. With the same border,
            // its rows are left as they are when LoadBorderDesignTable runs.
            if (LastBorderName != borderName)
            {
                LastBorderName = borderName;
                AppState.BorderDesignTable.Rows.Clear();
            }
            AppState.LoadBorderDesignTable(borderName);
            double borderWidth;
            double borderHeight;
            double scaleX = 1;
            double scaleY = 1;
            // Only the first row is read, so the table must hold at least one row. The scale
            // factors map design units to the requested chart size. For example, BorderW 400 with
            // ChartWidth 300 gives scaleX 0.75; then InnerW 320 becomes an inner width of 240 and
            // InnerX 40 becomes a left offset of 30.
            borderWidth = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderW"]);
            borderHeight = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderH"]);
            scaleX = ChartWidth / borderWidth;
            scaleY = ChartHeight / borderHeight;
            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;

            // Zero offsets mean that DrawChartObjects, which adds offsetX and offsetY to every
            // design coordinate, draws the design unshifted.
            offsetX = 0;
            offsetY = 0;
            innerWidth = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerW"]) * scaleX;
            innerHeight = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) * scaleY;
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerY"]) * scaleY);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerX"]) * scaleX);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;

            // Uses the unscaled InnerH, so the font size depends on the design and
            // referenceHeight, not on ChartWidth or ChartHeight. For example, InnerH 320, BorderH
            // 400 and referenceHeight 20 give 16.
            double fontSize = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) * (referenceHeight / borderHeight);
            DrawChart(chartStyle, innerWidth, innerHeight, fontSize);
        }

        /// <summary>
        /// Clears ChartCanvas and sets the BorderCanvas background to the image for ChartKind from
        /// the theme folder, style2 subfolder. ChartCanvas is cleared even when ChartKind matches
        /// no case.
        /// </summary>
        void ApplyStyleBackground()
        {
            string styleFolder = "style2"; string imagePath;
            imagePath = AppState.InstallDirectory + "\\Database\\Images\\Charts\\" + ChartTheme + styleFolder + "\\";
            ChartCanvas.Children.Clear();
            ImageBrush imageBrush = new ImageBrush();
            // Only kinds 1 to 5 have an image. Any other value leaves the previous BorderCanvas
            // background as it is.
            switch (ChartKind)
            {
                case 1:
                    imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "north-indian.png"));
                    BorderCanvas.Background = imageBrush;
                    return;
                case 2:
                    imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "south-indian.png"));
                    BorderCanvas.Background = imageBrush;
                    return;
                case 3:
                    imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "bengali-chart.png"));
                    BorderCanvas.Background = imageBrush;
                    return;
                case 4:
                    imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "oriya-chart.png"));
                    BorderCanvas.Background = imageBrush;
                    return;
                case 5:
                    imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "western.png"));
                    BorderCanvas.Background = imageBrush;
                    return;
            }
        }
        #endregion

        #region Properties
        public byte ReadChartMode()
        {
            return ChartMode;
        }

        /// <summary>
        /// Stores the mode and redraws. RenderByMode runs unless PackageType is 9, or PackageType
        /// is 12 with mode 83, 84 or 85. For example, package 12 with mode 84 skips it, while
        /// package 12 with mode 60 renders.
        /// </summary>
        public void SetChartMode(byte value)
        {
            ChartMode = value;
            if (PackageType != 9)
            {
                if ((PackageType != 12) || !(ChartMode == 83 || ChartMode == 84 || ChartMode == 85))
                {
                    RenderByMode();
                }
            }
            // After a mode 62 rotation, IsRotated is true and this refresh is skipped.
            if (IsRotated == false)
            {
                RefreshChartDisplay();
            }
        }
        public byte ReadChartModeCode()
        {
            return ChartMode;
        }

        /// <summary>
        /// Like SetChartMode, except that for package 12 only modes 83 and 84 skip RenderByMode, so
        /// mode 85 renders here. RenderChart always runs, whatever the value of IsRotated.
        /// </summary>
        public void SetChartModeAndRefresh(byte value)
        {
            ChartMode = value;
            if (PackageType != 9)
            {
                if ((PackageType != 12) || !(ChartMode == 83 || ChartMode == 84))
                {
                    RenderByMode();
                }
            }
            RenderChart();
        }
        /// <summary>
        /// Stores the caller's array itself, not a copy. The next ShowChart call with ref
        /// HouseCodes replaces it with a new array.
        /// </summary>
        public void SetRasiSigns(byte[] value)
        {
            HouseCodes = value;
        }

        public byte GetLanguageCode()
        {
            return ChartKind2;
        }

        /// <summary>
        /// LanguageFlag holds the raw code while InitializeResources runs and is reduced to 0 or 1
        /// only afterwards. For example, code 3 reads as 3 during initialization and as 1 after it.
        /// </summary>
        public void SetLanguageCode(byte value)
        {
            ChartKind2 = value;
            LanguageFlag = ChartKind2;
            InitializeResources();
            if (LanguageFlag != 0) { LanguageFlag = 1; }
        }

        public byte GetChartStyle()
        {
            return ChartKind;
        }

        public void SetChartStyle(byte value)
        {
            ChartKind = value; ApplyStyleBorder();
        }

        public byte GetChartStyleValue()
        {
            return ChartKind;
        }

        public void SetChartStyleAndBackground(byte value)
        {
            ChartKind = value; ApplyStyleBackground();
        }

        public byte GetVariant()
        {
            return KpMode;
        }

        public void SetVariant(byte value)
        {
            KpMode = value;
        }

        /// <summary>
        /// Mirrors the value into LeoCalc.GlobalFunction.gPackageType so the calculation library
        /// works with the same package type as the chart.
        /// </summary>
        public void SetPackageType(byte value)
        {
            PackageType = value;
            LeoCalc.GlobalFunction.gPackageType = PackageType;
        }

        /// <summary>
        /// Fills the name arrays from the current resources, which must already be set;
        /// InitializeResources assigns resources before it calls this method.
        /// </summary>
        public void LoadLocalizedNames()
        {
            PlanetNames = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm"), ref resources);
            PlanetNamesAlt = AppState.ExpandLocalizedSections(resources.GetString("AstroPlanetNm2"), ref resources);
            HouseNumberLabels = AppState.ExpandLocalizedSections(resources.GetString("PrnChartHouseNoStr1"), ref resources);
            // Number labels are fixed digits 1 to 15 and are not taken from resources.
            NumberLabels = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" };
            UpagrahaNames = AppState.ExpandLocalizedSections(resources.GetString("AstroUpagrahaNm2"), ref resources);
            ArudhaNames = AppState.ExpandLocalizedSections(resources.GetString("AstroArudhaNm2"), ref resources);
            RetroLabels = AppState.ExpandLocalizedSections(resources.GetString("AstroRetroNm"), ref resources);
            CombustLabels = AppState.ExpandLocalizedSections(resources.GetString("AstroCombustNm"), ref resources);
            RasiNames = AppState.ExpandLocalizedSections(resources.GetString("AstroRasiNm"), ref resources);
            RasiNamesShort = AppState.ExpandLocalizedSections(resources.GetString("AstroRasiNm3"), ref resources);
        }
        /// <summary>
        /// ShowChart mode 65 reads LKVarshYear and moves each body one sign per year of age
        /// (LKVarshYear minus the DOB year). For example, an age of 10 takes a body in sign 3 to (3
        /// - 1 + 10) % 12 + 1 = 1.
        /// </summary>
        public void SetVarshYear(short value)
        {
            VarshYear = value; LeoCalc.GlobalFunction.LKVarshYear = VarshYear;
        }
        public LeoCalc.VarshPhal GetVarshPhal()
        {
            return VarshPhalData;
        }
        public void SetVarshPhal(LeoCalc.VarshPhal value)
        {
            VarshPhalData = value;
        }
        public int GetPhalIndex()
        {
            return sizeOffset;
        }
        public void SetPhalIndex(int value)
        {
            sizeOffset = value;
        }
        /// <summary>
        /// Order matters here: the resource manager for ChartKind2 is chosen, the font scheme is
        /// set, font settings are loaded and the font set is built, and only then are the localized
        /// names reloaded.
        /// </summary>
        public void InitializeResources()
        {
            resources = AppState.GetResourceManagerByCode(ChartKind2);

            // Any value other than an empty string, null included, is used as the scheme name.
            // Only an empty name leads to the fontmaster lookup, which filters on the current
            // language and schselect >= 1 and orders by schselect.
            if (ChartSchemeName != "")
            { AppState.FontSchemeName = ChartSchemeName; }
            else
            {
                AppState.FontSchemeName = AppState.QueryFirstValue("Select schname from fontmaster where schlang='" + EscapeSqlText(AppState.CurrentLanguageName) + "' and schselect>=1 order by schselect");
            }
            
            AppState.LoadFontSettings();
            ChartSetInfo = AppState.BuildChartFontSet();
            // The cast truncates toward zero, so a size of 11.8 becomes 11.
            ScaledFontSize = (int)ChartSetInfo.Font25Size;
            LoadLocalizedNames();
        }
        #endregion

        #region DBChart
        /// <summary>
        /// Builds the chart from the StyleMaster and BorderDesign tables. It chooses the border
        /// image or caption, scales ChartCanvas inside BorderCanvas, and then draws the design rows
        /// through DrawChartObjects.
        /// </summary>
        internal void BuildChart()
        {
            ChartCanvas.Background = null;
            ChartCanvas.Children.Clear();
            if (HasBackground == true) { colorScheme = AppState.ChartFontSetPrint; }
            else { colorScheme = AppState.ChartFontSetDisplay; }

            string query = "";
            string extension = "";
            string borderType = "";
            // Only a Rect border type combined with a background gives ChartCanvas a solid fill in
            // the print color.
            borderType = AppState.GetTriptakiBorderType();
            if (borderType == "Rect" && HasBackground == true)
            {
                ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
            }
            int index;
            ImageBrush borderBrush;
            DataTable designTable;
            double borderWidth, borderHeight, scaleX, scaleY, fontSize;
            // Convert.ToString turns a null or DBNull result into an empty string, which the check
            // below treats as no border.
            query = "select distinct BorderName from StyleMaster where Style Like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            borderName = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(query, "LeoMaster", true));
            // A name ending in .png marks an image border. The suffix is stripped so the same name
            // can be used for both the file path and the BorderDesign lookup.
            if (borderName.EndsWith(".png")) { borderName = borderName.Replace(".png", ""); extension = ".png"; }
            // An empty name or border type None both use the design named None. It also gets the
            // .png extension, so the caption branch is skipped.
            if (borderName == "" || borderType == "None")
            {
                borderName = "None"; extension = ".png";
            }
            else
            {
                // The Circle- prefix is added for both the image file and the BorderDesign row, so
                // both must exist under the prefixed name.
                if (borderType == "Circle") { borderName = "Circle-" + borderName; }
            }
            // Removes every overlay child whose exact type is not Canvas. Setting index to -1
            // restarts the scan from 0 after each removal, so no child is skipped when the list
            // shifts.
            for (index = 0; index < OverlayCanvas.Children.Count; index++)
            {
                if (OverlayCanvas.Children[index].GetType() != typeof(Canvas))
                {
                    OverlayCanvas.Children.RemoveAt(index);
                    index = -1;
                }
            }
            OverlayCanvas.Background = null;
            BorderCanvas.Background = null;
            // For Black color schemes, Img- rows drawn later take their pictures from the
            // black-and-white folder. Otherwise imageFolder keeps its earlier value.
            if (ColorScheme.StartsWith("Black"))
            {
                imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartImage\";
            }
            // Only names that ended in .png, or that fell back to None, reach the image branch.
            // None adds no image, so BorderCanvas stays without a background.
            if (extension != "")
            {
                if (borderName != "None")
                {
                    string borderPath = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black"))
                    {
                        borderPath = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartsBorder\" + borderName + ".png";
                    }
                    ChartCanvas.Children.Clear();
                    borderBrush = new ImageBrush();
                    borderBrush.ImageSource = new BitmapImage(new Uri(borderPath));
                    BorderCanvas.Background = borderBrush;
                }
            }
            else
            {
                // A border name without .png is shown as a caption instead of an image.
                SetCaption(borderName);
            }
            // The final name is used here, including None or the Circle- prefix. A fresh table is
            // read instead of AppState.BorderDesignTable, and its first row must exist.
            query = "Select * from BorderDesign where BorderName like '" + EscapeSqlText(borderName) + "'";
            designTable = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            scaleX = 1.0; scaleY = 1.0;
            borderWidth = Convert.ToDouble(designTable.Rows[0]["BorderW"]);
            borderHeight = Convert.ToDouble(designTable.Rows[0]["BorderH"]);
            scaleX = ChartWidth / borderWidth;
            scaleY = ChartHeight / borderHeight;
            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;

            offsetX = 0;
            offsetY = 0;
            innerWidth = Convert.ToDouble(designTable.Rows[0]["InnerW"]) * scaleX;
            innerHeight = Convert.ToDouble(designTable.Rows[0]["InnerH"]) * scaleY;
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(designTable.Rows[0]["InnerY"]) * scaleY);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(designTable.Rows[0]["InnerX"]) * scaleX);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;
            // As in ApplyChartLayout, the font size comes from the unscaled InnerH times
            // referenceHeight over BorderH.
            fontSize = Convert.ToDouble(designTable.Rows[0]["InnerH"]) * (referenceHeight / borderHeight);
            DrawChartObjects(innerWidth, innerHeight, fontSize);
        }
        /// <summary>
        /// Draws each ChartDesign row of the Triptaki design found for the current style, scaled
        /// from the ChartW by ChartH design box into innerWidth by innerHeight.
        /// </summary>
        void DrawChartObjects(double width, double height, double fontSize)
        {
            string query;
            DataTable designTable;
            double scaleX;
            double x1, x2, y1, y2, objectWidth;
            // The first query must return a row, because its first DesignName is read without a
            // check. That name then selects the design rows.
            query = "Select DesignName from StyleMaster where Chart like 'Miscellaneous' and DesignName like 'Triptaki%' and Style like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            designTable = LeoCalc.DBModule.GetDataTable(query, "LeoMaster", true);
            query = "Select * from ChartDesign where ChartStyle like 'Miscellaneous' and DesignName like '" + EscapeSqlText(designTable.Rows[0]["DesignName"].ToString()) + "'";
            designTable = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);

            scaleX = 1.0;
            double scaleY = 1.0;
            double strokeScale = 1.0;
            // With no design rows nothing is drawn, ChartCanvas is not cleared, and DrawPopulation
            // is not called.
            if (designTable.Rows.Count > 0)
            {
                chartX = Convert.ToDouble(designTable.Rows[0]["ChartX"]);
                chartY = Convert.ToDouble(designTable.Rows[0]["ChartY"]);
                BaseWidth = Convert.ToDouble(designTable.Rows[0]["ChartW"]);
                BaseHeight = Convert.ToDouble(designTable.Rows[0]["ChartH"]);
                scaleX = innerWidth / BaseWidth;
                scaleY = innerHeight / BaseHeight;
                // Stroke widths use the smaller scale so lines do not thicken along the stretched
                // axis. For example, an inner size of 240x180 with a 300x300 design gives scales
                // 0.8 and 0.6, so a LineWidth of 2 becomes 1.2.
                strokeScale = scaleX;
                if (scaleX > scaleY) { strokeScale = scaleY; }
                ChartCanvas.Children.Clear();

                x1 = 0;
                x2 = 0;
                y1 = 0;
                y2 = 0;
                objectWidth = 0;
                double objectHeight = 0;
                double controlX1 = 0;
                double controlX2 = 0;
                for (int row = 0; row < designTable.Rows.Count; row++)
                {
                    // Each point is shifted by the offsets and then scaled. Both offsets are zero
                    // when this method is reached from BuildChart.
                    x1 = (Convert.ToDouble(designTable.Rows[row]["X1"]) + offsetX) * scaleX;
                    x2 = (Convert.ToDouble(designTable.Rows[row]["X2"]) + offsetX) * scaleX;
                    y1 = (Convert.ToDouble(designTable.Rows[row]["Y1"]) + offsetY) * scaleY;
                    y2 = (Convert.ToDouble(designTable.Rows[row]["Y2"]) + offsetY) * scaleY;
                    // Sizes are absolute differences, so a row may list its corners in either
                    // order. The Left and Top settings below use the smaller coordinate.
                    objectWidth = Math.Abs(Convert.ToDouble(designTable.Rows[row]["X2"]) - Convert.ToDouble(designTable.Rows[row]["X1"])) * scaleX;
                    objectHeight = Math.Abs(Convert.ToDouble(designTable.Rows[row]["Y2"]) - Convert.ToDouble(designTable.Rows[row]["Y1"])) * scaleY;
                    if (designTable.Rows[row]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new Line();
                        lineShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        lineShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        lineShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        lineShape.X1 = x1;
                        lineShape.Y1 = y1;
                        lineShape.X2 = x2;
                        lineShape.Y2 = y2;
                        ChartCanvas.Children.Add(lineShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        // The smaller corner becomes the top-left, so rows whose X2 or Y2 is
                        // smaller still draw with a positive size.
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        rectShape.Width = objectWidth;
                        rectShape.Height = objectHeight;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        // Filled shapes use LineColor for both the fill and the outline.
                        rectShape.Fill = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        rectShape.Width = objectWidth;
                        rectShape.Height = objectHeight;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "Circle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        // Circle rows use the scaled width for both dimensions, so their Y span is
                        // ignored and the shape is always round. Oval rows use both spans.
                        ellipseShape.Width = objectWidth;
                        ellipseShape.Height = objectWidth;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        ellipseShape.Width = objectWidth;
                        ellipseShape.Height = objectWidth;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "Oval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        ellipseShape.Width = objectWidth;
                        ellipseShape.Height = objectHeight;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        ellipseShape.Width = objectWidth;
                        ellipseShape.Height = objectHeight;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString() == "Poly")
                    {
                        // The Polygon column must hold at least four comma-separated numbers: two
                        // control points, x1,y1 and x2,y2, for a cubic Bezier from (X1,Y1) to
                        // (X2,Y2). They get the same offset and scale as the end points.
                        controlX1 = 0; controlX2 = 0; double controlY1 = 0; double controlY2 = 0;
                        string polygon = designTable.Rows[row]["Polygon"].ToString();
                        string[] points = polygon.Split(',');
                        controlX1 = (Convert.ToDouble(points[0]) + offsetX) * scaleX;
                        controlX2 = (Convert.ToDouble(points[2]) + offsetX) * scaleX;
                        controlY1 = (Convert.ToDouble(points[1]) + offsetY) * scaleY;
                        controlY2 = (Convert.ToDouble(points[3]) + offsetY) * scaleY;
                        pathShape = new Path();
                        pathShape.Name = designTable.Rows[row]["ObjectName"].ToString() + designTable.Rows[row]["ObjectSeq"].ToString();
                        PathFigure PF = new PathFigure();
                        PF.StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1));
                        BezierSegment BS = new BezierSegment();
                        BS.Point1 = new Point(controlX1, controlY1);
                        BS.Point2 = new Point(controlX2, controlY2);
                        BS.Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
                        PF.Segments.Add(BS);
                        PathGeometry PG = new PathGeometry();
                        PG.Figures.Add(PF);
                        pathShape.Stroke = GetColorBrush(designTable.Rows[row]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(designTable.Rows[row]["LineWidth"].ToString()) * strokeScale;
                        pathShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[row]["LineStyle"].ToString());
                        pathShape.Data = PG;
                        ChartCanvas.Children.Add(pathShape);
                    }
                    else if (designTable.Rows[row]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // Sets the canvas background from imageFolder plus ImgName, so with
                        // several Img- rows the last one wins.
                        ImageBrush ibrush = new ImageBrush();
                        ibrush.ImageSource = new BitmapImage(new Uri(imageFolder + designTable.Rows[row]["ImgName"].ToString()));
                        ChartCanvas.Background = ibrush;
                    }
                    else
                    {
                        // Any other object name is a nested Miscellaneous design, drawn with its
                        // scaled coordinates and the font size.
                        DrawChart(designTable.Rows[row]["ObjectName"].ToString(), "Miscellaneous", x1, y1, x2, y2, fontSize);
                    }
                }
                // Runs once after every row is drawn, with the PopulationName taken from the first
                // design row.
                DrawPopulation(fontSize, designTable.Rows[0]["PopulationName"].ToString());
            }
        }
        #endregion
    }
}
