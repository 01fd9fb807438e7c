/*
 * Renders a WPF chart control: it paints a fixed 250-unit square, three-by-three grid over a
 * background image and places 16 labels around the border. The labels are built from a 28-name
 * table, starting at an index returned by Mundane.CallRohiniwaas. SetLanguage has to run before
 * drawing: it picks the resource manager and font set, and LoadLabels then fills dozens of
 * localized string arrays from that manager. PlotPlanet_Retro adds coloured lines from coordinates
 * held in planetTable and tags them with numeric Uids of 150 or more, which RemoveLines later uses
 * to strip those lines while leaving the grid and labels. The size setters keep scale factors
 * relative to the same 250-unit base.
 */
using System;
using System.Data;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Shapes;
using LeoCalc;
using Microsoft.VisualBasic.CompilerServices;

namespace SolvoTix
{
	public sealed partial class MundaneChart : UserControl
	{
		/// <summary>
		/// Only builds the XAML tree. No resource manager or font set is loaded here, so
		/// SetLanguage must be called before LoadLabels or DrawChart, both of which read
		/// this.resources, and DrawChart also reads this.styles.
		/// </summary>
		public MundaneChart()
		{
			this.InitializeComponent();
		}

		public byte GetLanguage()
		{
			return this.language;
		}

		/// <summary>
		/// The code is stored before ApplyLanguage runs because ApplyLanguage reads this.language
		/// to choose the resource manager. Calling this again with the same value still rebuilds
		/// the font set and reloads every label array.
		/// </summary>
		public void SetLanguage(byte value)
		{
			this.language = value;
			ApplyLanguage();
		}

		public byte GetChartVariant()
		{
			return this.chartVariant;
		}

		/// <summary>
		/// Only stores the value; no redraw is triggered by changing it.
		/// </summary>
		public void SetChartVariant(byte value)
		{
			this.chartVariant = value;
		}

		/// <summary>
		/// Besides keeping its own copy, writes the value into the shared static
		/// GlobalFunction.gPackageType. Any other code reading that static sees the change, and
		/// when several controls call this, the last call wins.
		/// </summary>
		public void SetPackageType(byte value)
		{
			this.packageType = value;
			GlobalFunction.gPackageType = this.packageType;
		}

		/// <summary>
		/// Fills each label array by reading one named resource string and passing it, with the
		/// manager by ref, through AppState.ExpandLocalizedSections, which returns a string array.
		/// this.resources must already be set by ApplyLanguage; with a null manager the first
		/// GetString call throws. ResourceManager.GetString returns null for a key it does not
		/// hold, and what happens then is up to ExpandLocalizedSections.
		/// </summary>
		public void LoadLabels()
		{
			// The three planet arrays come from three separate keys (Nm, Nm3, Nm2), so their
			// lengths and wording can differ independently; none is derived from another.
			this.planetNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm"), ref this.resources);
			this.planetNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm3"), ref this.resources);
			this.planetNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlanetNm2"), ref this.resources);
			this.rasiNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRasiNm3"), ref this.resources);
			this.rasiNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRasiNm2"), ref this.resources);
			this.rasiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRasiNm"), ref this.resources);
			this.retroNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRetroNm"), ref this.resources);
			this.combustNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroCombustNm"), ref this.resources);
			this.placementNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlacementNm2"), ref this.resources);
			this.placementNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlacementNm"), ref this.resources);
			this.nakshatraNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNakshatraNm3"), ref this.resources);
			this.nakshatraNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNakshatraNm"), ref this.resources);
			this.ayanamsaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAyanamsaNm"), ref this.resources);
			this.dbMiscStrings = AppState.ExpandLocalizedSections(this.resources.GetString("DBMiscStrNm"), ref this.resources);
			this.yogaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYogaNm"), ref this.resources);
			this.karanNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroKaranNm"), ref this.resources);
			this.yoginiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYoginiNm"), ref this.resources);
			this.ganNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroGanNm"), ref this.resources);
			this.nadiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNadiNm"), ref this.resources);
			this.varanNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVaranNm"), ref this.resources);
			this.vashyaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVashyaNm"), ref this.resources);
			this.vargaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVargaNm"), ref this.resources);
			this.yoniNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYoniNm"), ref this.resources);
			this.alphabetNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAlphabetNm"), ref this.resources);
			this.yunjaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYunjaNm"), ref this.resources);
			this.hansakNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroHansakNm"), ref this.resources);
			this.payaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPayaNm"), ref this.resources);
			this.mahNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroMahNm"), ref this.resources);
			this.dayNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroDayNm"), ref this.resources);
			this.dayNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroDayNm3"), ref this.resources);
			// dayNames2 is read from the key DayNm2, without the Astro prefix that the
			// neighbouring day keys carry. Keep the exact key string when editing, since the field
			// name does not follow it.
			this.dayNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("DayNm2"), ref this.resources);
			this.hourNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroHourNm"), ref this.resources);
			this.ayanNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAyanNm"), ref this.resources);
			this.sexNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSexNm"), ref this.resources);
			this.golaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroGolaNm"), ref this.resources);
			this.seasonNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSeasonNm"), ref this.resources);
			// taraNames is filled from the key AstroTaraNm1, not AstroTaraNm.
			this.taraNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroTaraNm1"), ref this.resources);
			this.chaughariaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroChaughariaNm"), ref this.resources);
			this.pakshaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPakshaNm"), ref this.resources);
			this.miscStrings = AppState.ExpandLocalizedSections(this.resources.GetString("AstroMiscStr"), ref this.resources);
			this.aspectNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAspectNm"), ref this.resources);
			this.vargaBhedShadNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVargaBhedShadNm"), ref this.resources);
			this.vargaBhedDasaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVargaBhedDasaNm"), ref this.resources);
			this.vargaBhedShodaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroVargaBhedShodaNm"), ref this.resources);
			// The labels for one to fifteen are fixed digit strings that never go through the
			// resource manager, so they read the same in every language.
			string[] numbers = new string[]
			{
				"1",
				"2",
				"3",
				"4",
				"5",
				"6",
				"7",
				"8",
				"9",
				"10",
				"11",
				"12",
				"13",
				"14",
				"15"
			};
			this.numberStrings = numbers;
			this.charKarakaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroCharKarakaNm"), ref this.resources);
			this.sthirKarakaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSthirKarakaNm"), ref this.resources);
			this.baladiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroBaladiNm"), ref this.resources);
			this.deeptadiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroDeeptadiNm"), ref this.resources);
			this.sayanadiNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSayanadiNm"), ref this.resources);
			this.upagrahaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroUpagrahaNm"), ref this.resources);
			this.upagrahaNames2 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroUpagrahaNm2"), ref this.resources);
			this.placementNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroPlacementNm3"), ref this.resources);
			this.ratnaAreaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstRatnaAreaNm"), ref this.resources);
			this.favStoneNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstFavStoneNm"), ref this.resources);
			this.planetMantraNames = AppState.ExpandLocalizedSections(this.resources.GetString("DBPlanetMantraNm"), ref this.resources);
			this.cerealNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstCerealsNm"), ref this.resources);
			this.itemNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstItemNm"), ref this.resources);
			this.liquidNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstLiquidsNm"), ref this.resources);
			this.remedyMetalNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRemMetalNm"), ref this.resources);
			this.remedyFingerNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRemFingerNm"), ref this.resources);
			this.remedyTimeNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroRemTimeNm"), ref this.resources);
			this.planetMantraSmallNames = AppState.ExpandLocalizedSections(this.resources.GetString("DBPlanetMantraSmallNm"), ref this.resources);
			this.donateItemNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroItemToDonateNm"), ref this.resources);
			this.sadesatiResultNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSadesatiResultNm"), ref this.resources);
			this.sadesatiAreaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroSadesatiAreaNm"), ref this.resources);
			this.kaalSarpYogaNames = AppState.ExpandLocalizedSections(this.resources.GetString("DBKaalSarpYogaNm"), ref this.resources);
			this.godNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstGodNm"), ref this.resources);
			this.otherStoneNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstOtherStoneNm"), ref this.resources);
			this.favMetalNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstFavMetalNm"), ref this.resources);
			this.favColorNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstFavColorNm"), ref this.resources);
			this.favDirectionNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstFavDirectionNm"), ref this.resources);
			this.favTimeNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroAstFavTimeNm"), ref this.resources);
			this.longevityStrings = AppState.ExpandLocalizedSections(this.resources.GetString("LongevityStrNm"), ref this.resources);
			this.yesNoNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroYesNoNm"), ref this.resources);
			this.nekMandaNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNekMandaNm"), ref this.resources);
			this.grahaRasiNames = AppState.ExpandLocalizedSections(this.resources.GetString("DBGrahaRasi"), ref this.resources);
			this.numPlanetNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumPlanetNm"), ref this.resources);
			this.monthNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroMonthNm3"), ref this.resources);
			this.numFavStoneNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumFavStoneNm"), ref this.resources);
			this.numOtherFavStoneNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumOtherFavStoneNm"), ref this.resources);
			this.numGodNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumGodNm"), ref this.resources);
			this.numFavMetalNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumFavMetalNm"), ref this.resources);
			this.numFavColorNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNumFavColorNm"), ref this.resources);
			this.houseNames = AppState.ExpandLocalizedSections(this.resources.GetString("AstroHouseNm"), ref this.resources);
			// DrawChart expands this same AstroNakshatraNm28 key again on its own and does not use
			// this cached array.
			this.nakshatraNames28 = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNakshatraNm28"), ref this.resources);
			this.dbMahNames3 = AppState.ExpandLocalizedSections(this.resources.GetString("DBMahNm3"), ref this.resources);
			// Only the first entry of the expanded AstroMunthaNm array is kept. If the expansion
			// returns an empty array, indexing [0] throws and the fields below this line keep
			// their old values.
			this.munthaName = AppState.ExpandLocalizedSections(this.resources.GetString("AstroMunthaNm"), ref this.resources)[0];
		}

		/// <summary>
		/// Order matters here. The resource manager must be in place before LoadLabels reads it,
		/// and the font set must exist before DrawChart reads styles.Font10Size and Font10Family.
		/// IsDirty and IsRefreshing are both cleared, so a language change resets those flags
		/// whatever their prior state.
		/// </summary>
		private void ApplyLanguage()
		{
			this.resources = AppState.GetResourceManagerByCode(this.language);
			this.styles = AppState.BuildChartFontSet();
			this.IsDirty = false;
			this.IsRefreshing = false;
			this.LoadLabels();
		}

		/// <summary>
		/// Rebuilds the whole chart from scratch: it sets the rohini-chakra image as the border
		/// background, removes every canvas child, draws the grid and then writes 16 labels. The
		/// dimensions are hardcoded to 250 and do not use the width, height or scale fields kept by
		/// the setters below.
		/// </summary>
		public void DrawChart()
		{
			string imagePath = AppState.InstallDirectory + "\\DataBase\\Images\\";
			ImageBrush imageBrush = new ImageBrush();
			imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + "rohini-chakra.jpg"));
			this.ChartBorder.Background = imageBrush;
			// Clearing first means repeated calls do not stack duplicate grids or labels. It also
			// drops any lines PlotPlanet_Retro added, so those must be plotted again after each
			// redraw.
			this.ChartCanvas.Children.Clear();
			this.ChartCanvas.Width = 250.0;
			this.ChartCanvas.Height = 250.0;
			double left = Conversions.ToDouble(0);
			double top = Conversions.ToDouble(0);
			double right = 170.0;
			double bottom = 240.0;
			double cellWidth = 0.0;
			double cellHeight = 0.0;
			double subCellHeight = 0.0;
			// The initial 170 and 240 for right and bottom are replaced here by the canvas size
			// set just above, so every coordinate below is derived from 250.
			right = this.ChartCanvas.Width;
			bottom = this.ChartCanvas.Height;
			// With 250 units, cellWidth and cellHeight are both 83.33 and subCellHeight is 27.78.
			// Corner cells are split into three bands of that height, and every label panel is one
			// cell wide and one band high.
			cellWidth = (right - left) / 3.0;
			cellHeight = (bottom - top) / 3.0;
			subCellHeight = cellHeight / 3.0;
			// The outer frame is drawn first: top, right, left and bottom edges in that order.
			Line line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top,
				X2 = right,
				Y2 = top
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = right,
				Y1 = top,
				X2 = right,
				Y2 = bottom
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top,
				X2 = left,
				Y2 = bottom
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = right,
				Y1 = bottom,
				X2 = left,
				Y2 = bottom
			};
			this.ChartCanvas.Children.Add(line);
			// Two vertical lines at one and two cell widths and two horizontal lines at one and
			// two cell heights cut the square into the three-by-three grid. No label is ever
			// placed in the center cell.
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth,
				Y1 = top,
				X2 = left + cellWidth,
				Y2 = bottom
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth * 2.0,
				Y1 = top,
				X2 = left + cellWidth * 2.0,
				Y2 = bottom
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + cellHeight,
				X2 = right,
				Y2 = top + cellHeight
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + cellHeight * 2.0,
				X2 = right,
				Y2 = top + cellHeight * 2.0
			};
			this.ChartCanvas.Children.Add(line);
			// The remaining eight lines split only the four corner cells into three bands each.
			// They sit at 27.78 and 55.56 in the top row and at 194.44 and 222.22 in the bottom
			// row. The middle-row side cells and the top and bottom center cells stay whole, and
			// their single label sits in the middle band.
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + subCellHeight,
				X2 = left + cellWidth,
				Y2 = top + subCellHeight
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + subCellHeight * 2.0,
				X2 = left + cellWidth,
				Y2 = top + subCellHeight * 2.0
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + cellHeight * 2.0 + subCellHeight,
				X2 = left + cellWidth,
				Y2 = top + cellHeight * 2.0 + subCellHeight
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left,
				Y1 = top + cellHeight * 2.0 + subCellHeight * 2.0,
				X2 = left + cellWidth,
				Y2 = top + cellHeight * 2.0 + subCellHeight * 2.0
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth * 2.0,
				Y1 = top + subCellHeight,
				X2 = right,
				Y2 = top + subCellHeight
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth * 2.0,
				Y1 = top + subCellHeight * 2.0,
				X2 = right,
				Y2 = top + subCellHeight * 2.0
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth * 2.0,
				Y1 = top + cellHeight * 2.0 + subCellHeight,
				X2 = right,
				Y2 = top + cellHeight * 2.0 + subCellHeight
			};
			this.ChartCanvas.Children.Add(line);
			line = new Line
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1.0,
				X1 = left + cellWidth * 2.0,
				Y1 = top + cellHeight * 2.0 + subCellHeight * 2.0,
				X2 = right,
				Y2 = top + cellHeight * 2.0 + subCellHeight * 2.0
			};
			this.ChartCanvas.Children.Add(line);
			// CallRohiniwaas writes a starting position into rohiniIndex through the ref
			// parameter. The label walk below begins at that entry of the 28-name table.
			int rohiniIndex = 0;
			new Mundane().CallRohiniwaas(ref rohiniIndex);
			// A freshly expanded array is used rather than the nakshatraNames28 field. DrawChart
			// therefore depends on this.resources being set, but not on LoadLabels having run.
			string[] names = AppState.ExpandLocalizedSections(this.resources.GetString("AstroNakshatraNm28"), ref this.resources);
			short index = 0;
			string label = "";
			// The walk uses each of the 28 names exactly once. Twelve labels join two consecutive
			// names with a hyphen and four labels hold one name, since 12 × 2 + 4 = 28. Every step
			// is reduced by FloorModulo with 28. For example, with rohiniIndex 30 the first label
			// is names[2]-names[3], and from a start of 27 the first pair is names[27]-names[0].
			index = (short)AngleTimeUtils.FloorModulo((double)rohiniIndex, 28.0);
			label = names[(int)index];
			// index is a short cast from the double that FloorModulo returns. Indexing names with
			// it requires the expanded array to hold at least 28 entries, because the walk reaches
			// every position up to 27.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			// Each label is a TextBlock centred inside a StackPanel that is one cell wide and one
			// band high, then positioned on the canvas by its top-left corner.
			TextBlock textBlock = new TextBlock();
			textBlock.Text = label;
			// The colour comes from the static AppState.ChartFontSetDisplay, while the size and
			// family come from this.styles, so colour and font are configured in two different
			// places.
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			StackPanel stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			// First label: top center cell, middle band.
			Canvas.SetTop(stackPanel, top + subCellHeight);
			Canvas.SetLeft(stackPanel, left + cellWidth);
			this.ChartCanvas.Children.Add(stackPanel);
			// From here the labels move clockwise around the eight outer cells. Inside the
			// top-right corner the order is bottom band with two names, top band with one name,
			// then middle band with two names.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + subCellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + subCellHeight);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			// Right column middle cell, middle band, two names.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight + subCellHeight);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			// Bottom-right corner, filled in the order top band, bottom band with a single name,
			// then middle band.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0 + subCellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0 + subCellHeight);
			Canvas.SetLeft(stackPanel, left + cellWidth * 2.0);
			this.ChartCanvas.Children.Add(stackPanel);
			// Bottom center cell, middle band.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0 + subCellHeight);
			Canvas.SetLeft(stackPanel, left + cellWidth);
			this.ChartCanvas.Children.Add(stackPanel);
			// Bottom-left corner, in the same order as the bottom-right: top band, bottom band
			// with a single name, middle band.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0 + subCellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight * 2.0 + subCellHeight);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			// Left column middle cell, middle band.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + cellHeight + subCellHeight);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			// The top-left corner closes the ring: bottom band, then top band with one name, then
			// middle band. The middle band takes the last two names, so the walk ends on the entry
			// just before its starting index.
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + subCellHeight * 2.0);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = names[(int)index];
			index += 1;
			index = (short)AngleTimeUtils.FloorModulo((double)index, 28.0);
			label = label + "-" + names[(int)index];
			textBlock = new TextBlock();
			textBlock.Text = label;
			textBlock.Foreground = new SolidColorBrush(AppState.ChartFontSetDisplay.Color10);
			textBlock.FontSize = this.styles.Font10Size;
			textBlock.FontFamily = this.styles.Font10Family;
			stackPanel = new StackPanel();
			textBlock.HorizontalAlignment = HorizontalAlignment.Center;
			textBlock.VerticalAlignment = VerticalAlignment.Center;
			stackPanel.Width = cellWidth;
			stackPanel.Height = subCellHeight;
			stackPanel.HorizontalAlignment = HorizontalAlignment.Center;
			stackPanel.Children.Add(textBlock);
			Canvas.SetTop(stackPanel, top + subCellHeight);
			Canvas.SetLeft(stackPanel, left);
			this.ChartCanvas.Children.Add(stackPanel);
		}

		public int GetSelectedIndex()
		{
			return this.selectedIndex;
		}

		public void SetSelectedIndex(int value)
		{
			this.selectedIndex = value;
		}

		/// <summary>
		/// Draws lines from a planet's stored point to one or three stored endpoints. The case is
		/// chosen by rohini_wa and, for most values, by GlobalFunction.ActiveSet.PlanetSpeed at
		/// that same index. The planetTable row whose No equals Planet gives the start point in
		/// columns 1 and 2 and, in column 3, endpoints written as x,y pairs separated by '#'. For
		/// example, "10,20#30,40#50,60" gives the endpoints (10,20), (30,40) and (50,60). Each line
		/// gets a Uid from 150 to 158 so that RemoveLines can find it.
		/// </summary>
		private void PlotPlanet_Retro(int Planet, byte rohini_wa)
		{
			// The filter string is built by concatenation, so Planet becomes a numeric literal
			// compared against the No column.
			DataRow[] rows = this.planetTable.Select("No=" + Planet);
			double x1 = Conversions.ToDouble(rows[0].ItemArray[1]);
			double y1 = Conversions.ToDouble(rows[0].ItemArray[2]);
			double x2 = 0.0;
			double y2 = 0.0;
			Line line;
			// Values 1, 2, 8 and 9 skip the speed test entirely. When a row is found, they draw to
			// all three endpoints in Palette1[4] with Uids 150, 151 and 152.
			if (rohini_wa == 2 || rohini_wa == 1 || rohini_wa == 8 || rohini_wa == 9)
			{
				if (rows.Length != 0)
				{
					// Each coordinate is read by splitting the column text again. The segment at a
					// given position before '#' selects the endpoint, and the parts before and
					// after ',' are its x and y.
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
					line = new Line
					{
						Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[4]),
						StrokeThickness = 1.0,
						X1 = x1,
						Y1 = y1,
						X2 = x2,
						Y2 = y2,
						Uid = Convert.ToString(Convert.ToInt32(150))
					};
					this.ChartCanvas.Children.Add(line);
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
					line = new Line
					{
						Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[4]),
						StrokeThickness = 1.0,
						X1 = x1,
						Y1 = y1,
						X2 = x2,
						Y2 = y2,
						Uid = Convert.ToString(Convert.ToInt32(151))
					};
					this.ChartCanvas.Children.Add(line);
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[2].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[2].Split(new char[] { ',' })[1]);
					line = new Line
					{
						Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[4]),
						StrokeThickness = 1.0,
						X1 = x1,
						Y1 = y1,
						X2 = x2,
						Y2 = y2,
						Uid = Convert.ToString(Convert.ToInt32(152))
					};
					this.ChartCanvas.Children.Add(line);
				}
			}
			else if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 0.0)
			{
				if (rows.Length != 0)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[2].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[2].Split(new char[] { ',' })[1]);
					line = new Line
					{
						Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[3]),
						StrokeThickness = 1.0,
						X1 = x1,
						Y1 = y1,
						X2 = x2,
						Y2 = y2,
						Uid = Convert.ToString(Convert.ToInt32(153))
					};
					this.ChartCanvas.Children.Add(line);
				}
			}
			else if (rohini_wa == 3)
			{
				if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 0.52)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
				}
				else
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
				}
				// Value 3 uses Uid 154; values 4 to 7 use 155 to 158 in turn, all drawn in
				// Palette1[9].
				line = new Line
				{
					Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[9]),
					StrokeThickness = 1.0,
					X1 = x1,
					Y1 = y1,
					X2 = x2,
					Y2 = y2,
					Uid = Convert.ToString(Convert.ToInt32(154))
				};
				this.ChartCanvas.Children.Add(line);
			}
			else if (rohini_wa == 4)
			{
				if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 1.0)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
				}
				else
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
				}
				line = new Line
				{
					Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[9]),
					StrokeThickness = 1.0,
					X1 = x1,
					Y1 = y1,
					X2 = x2,
					Y2 = y2,
					Uid = Convert.ToString(Convert.ToInt32(155))
				};
				this.ChartCanvas.Children.Add(line);
			}
			else if (rohini_wa == 5)
			{
				if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 0.0833)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
				}
				else
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
				}
				line = new Line
				{
					Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[9]),
					StrokeThickness = 1.0,
					X1 = x1,
					Y1 = y1,
					X2 = x2,
					Y2 = y2,
					Uid = Convert.ToString(Convert.ToInt32(156))
				};
				this.ChartCanvas.Children.Add(line);
			}
			else if (rohini_wa == 6)
			{
				if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 1.0)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
				}
				else
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
				}
				line = new Line
				{
					Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[9]),
					StrokeThickness = 1.0,
					X1 = x1,
					Y1 = y1,
					X2 = x2,
					Y2 = y2,
					Uid = Convert.ToString(Convert.ToInt32(157))
				};
				this.ChartCanvas.Children.Add(line);
			}
			else if (rohini_wa == 7)
			{
				// Value 7 is the last case. Value 0, and any value above 9, with a non-negative
				// speed falls through every branch and draws nothing.
				if (GlobalFunction.ActiveSet.PlanetSpeed[(int)rohini_wa] < 0.033)
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[1].Split(new char[] { ',' })[1]);
				}
				else
				{
					x2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[0]);
					y2 = Conversions.ToDouble(rows[0].ItemArray[3].ToString().Split(new char[] { '#' })[0].Split(new char[] { ',' })[1]);
				}
				line = new Line
				{
					Stroke = new SolidColorBrush(AppState.ChartFontSetDisplay.Palette1[9]),
					StrokeThickness = 1.0,
					X1 = x1,
					Y1 = y1,
					X2 = x2,
					Y2 = y2,
					Uid = Convert.ToString(Convert.ToInt32(158))
				};
				this.ChartCanvas.Children.Add(line);
			}
		}

		/// <summary>
		/// Removes every canvas child whose Uid is a non-empty integer string of at least 100, such
		/// as the 150–158 lines from PlotPlanet_Retro. Children with the default empty Uid are
		/// kept, which covers the grid lines and label panels DrawChart creates, since it never
		/// sets a Uid. Every non-empty Uid on the canvas must parse as an integer, because
		/// Conversions.ToInteger runs on it.
		/// </summary>
		private void RemoveLines()
		{
			for (int i = 0; i < this.ChartCanvas.Children.Count; i++)
			{
				string uid = this.ChartCanvas.Children[i].Uid.ToString();
				bool isPlotted = Operators.CompareString(uid, "", false) != 0 && Conversions.ToInteger(uid) >= 100;
				if (isPlotted)
				{
					// After RemoveAt the later children shift down one place, so i is set to -1
					// and the loop's increment restarts the scan at 0. No child is skipped, but
					// each removal rescans from the start.
					this.ChartCanvas.Children.RemoveAt(i);
					i = -1;
				}
			}
		}

		/// <summary>
		/// Switches the view to a map: place 0 shows india.jpg and any other value shows world.jpg,
		/// both from the same image folder DrawChart uses. The canvas is then emptied, which
		/// removes the grid, labels and plotted lines alike.
		/// </summary>
		private void DrawFavorableLocation(byte place)
		{
			string imageName = "";
			bool isIndia = place == 0;
			if (isIndia)
			{
				imageName = "india.jpg";
			}
			else
			{
				imageName = "world.jpg";
			}
			string imagePath = AppState.InstallDirectory + "\\DataBase\\Images\\";
			ImageBrush imageBrush = new ImageBrush();
			imageBrush.ImageSource = new BitmapImage(new Uri(imagePath + imageName));
			this.ChartBorder.Background = imageBrush;
			this.ChartCanvas.Children.Clear();
		}

		public double GetWidth()
		{
			return this.width;
		}

		/// <summary>
		/// scaleX is the ratio to the 250-unit base, so SetWidth(375) gives 1.5. DrawChart does not
		/// read it.
		/// </summary>
		public void SetWidth(double value)
		{
			this.width = value;
			this.scaleX = this.width / 250.0;
		}

		public double GetHeight()
		{
			return this.height;
		}

		/// <summary>
		/// Sets height, resets baseHeight to the same value and derives scaleY from the 250 base,
		/// so 180 gives 0.72. A value passed to SetBaseHeight before this call does not survive,
		/// because this overwrites it.
		/// </summary>
		public void SetHeight(double value)
		{
			this.height = value;
			this.baseHeight = this.height;
			this.scaleY = this.height / 250.0;
		}

		public double GetChartRotation()
		{
			return this.chartRotation;
		}

		public void SetChartRotation(double value)
		{
			this.chartRotation = value;
		}

		public double GetChartOffset()
		{
			return this.chartOffset;
		}

		public void SetChartOffset(double value)
		{
			this.chartOffset = value;
		}

		public double GetBaseHeight()
		{
			return this.baseHeight;
		}

		/// <summary>
		/// Only changes baseHeight; height and scaleY are left untouched, and a later SetHeight
		/// replaces this value.
		/// </summary>
		public void SetBaseHeight(double value)
		{
			this.baseHeight = value;
		}

		/// <summary>
		/// Mirrored into GlobalFunction.gPackageType by SetPackageType.
		/// </summary>
		private byte packageType;

		/// <summary>
		/// The label arrays from here on are each assigned once per LoadLabels call, from the
		/// resource key named in that method. They stay null until SetLanguage has run.
		/// </summary>
		private string[] planetNames;

		private string[] planetNames3;

		private string[] planetNames2;

		private string[] rasiNames3;

		private string[] rasiNames2;

		private string[] rasiNames;

		private string[] retroNames;

		private string[] combustNames;

		private string[] placementNames;

		private string[] placementNames2;

		private string[] placementNames3;

		private string[] nakshatraNames3;

		private string[] nakshatraNames;

		private string[] hourNames;

		private string[] taraNames;

		private string[] chaughariaNames;

		private string[] ayanamsaNames;

		private string[] dbMiscStrings;

		private string[] yogaNames;

		private string[] karanNames;

		private string[] yoginiNames;

		private string[] ganNames;

		private string[] nadiNames;

		private string[] varanNames;

		private string[] vashyaNames;

		private string[] vargaNames;

		private string[] miscStrings;

		private string[] nakshatraNames28;

		private string[] dbMahNames3;

		private string[] yoniNames;

		private string[] alphabetNames;

		private string[] yunjaNames;

		private string[] hansakNames;

		private string[] payaNames;

		private string[] mahNames;

		private string[] dayNames;

		private string[] dayNames3;

		private string[] dayNames2;

		private string[] ayanNames;

		private string[] sexNames;

		private string[] golaNames;

		private string[] seasonNames;

		private string[] pakshaNames;

		private string[] aspectNames;

		private string[] vargaBhedShadNames;

		private string[] vargaBhedDasaNames;

		private string[] vargaBhedShodaNames;

		/// <summary>
		/// Holds the literal digits 1 to 15, not resource text.
		/// </summary>
		private string[] numberStrings;

		private string[] charKarakaNames;

		private string[] sthirKarakaNames;

		private string[] baladiNames;

		private string[] deeptadiNames;

		private string[] sayanadiNames;

		private string[] upagrahaNames;

		private string[] upagrahaNames2;

		private string[] ratnaAreaNames;

		private string[] favStoneNames;

		private string[] planetMantraNames;

		private string[] cerealNames;

		private string[] itemNames;

		private string[] liquidNames;

		private string[] remedyMetalNames;

		private string[] remedyFingerNames;

		private string[] remedyTimeNames;

		private string[] planetMantraSmallNames;

		private string[] donateItemNames;

		private string[] sadesatiResultNames;

		private string[] sadesatiAreaNames;

		private string[] kaalSarpYogaNames;

		private string[] godNames;

		private string[] otherStoneNames;

		private string[] favMetalNames;

		private string[] favColorNames;

		private string[] favDirectionNames;

		private string[] favTimeNames;

		private string[] longevityStrings;

		private string[] yesNoNames;

		private string[] nekMandaNames;

		private string[] grahaRasiNames;

		private string[] numPlanetNames;

		private string[] monthNames3;

		private string[] numFavStoneNames;

		private string[] numOtherFavStoneNames;

		private string[] numGodNames;

		private string[] numFavMetalNames;

		private string[] numFavColorNames;

		private string[] houseNames;

		private string[] spareNames;

		/// <summary>
		/// Holds only the first element of the expanded AstroMunthaNm resource.
		/// </summary>
		private string munthaName;

		/// <summary>
		/// Language code handed to AppState.GetResourceManagerByCode in ApplyLanguage.
		/// </summary>
		private byte language;

		private byte chartVariant;

		/// <summary>
		/// Font set built by AppState.BuildChartFontSet in ApplyLanguage. DrawChart reads
		/// Font10Size and Font10Family from it for every label.
		/// </summary>
		private ThemeStyles styles;

		/// <summary>
		/// Set in ApplyLanguage and passed by ref to each ExpandLocalizedSections call, so that
		/// helper is able to replace the reference this field holds.
		/// </summary>
		private ResourceManager resources;

		/// <summary>
		/// Rows are looked up by the No column. Columns 1 and 2 hold the start point, and column 3
		/// holds the '#'-separated x,y endpoints that PlotPlanet_Retro reads.
		/// </summary>
		private DataTable planetTable;

		private int selectedIndex;

		private ThemeStyles alternateStyles;

		public bool IsDrawn;

		/// <summary>
		/// Reset to false, together with IsRefreshing, whenever ApplyLanguage runs.
		/// </summary>
		public bool IsDirty;

		public bool IsRefreshing;

		private double chartRotation;

		private double chartOffset;

		private double layoutValue1;

		private double layoutValue2;

		private double layoutValue3;

		private double layoutValue4;

		private double layoutValue5;

		private double layoutValue6;

		private double layoutValue7;

		private double layoutValue8;

		/// <summary>
		/// The width default of 250 matches scaleX 1.0. The height default of 180, however, leaves
		/// scaleY at 1.0 and baseHeight at 250 until SetHeight recalculates them.
		/// </summary>
		private double width = 250.0;

		private double height = 180.0;

		private double scaleX = 1.0;

		private double scaleY = 1.0;

		private double baseScaleX = 1.0;

		private double baseScaleY = 1.0;

		private double baseHeight = 250.0;
	}
}
