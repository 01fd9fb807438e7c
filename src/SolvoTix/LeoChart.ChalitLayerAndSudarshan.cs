/*
 * Draws a chart inside a bordered WPF canvas. RefreshChartBorder clears the chart, picks the
 * colour set and loads the border image named for the current style. It then reads the border's
 * full and inner sizes from BorderDesign, scales and places ChartCanvas inside BorderCanvas, and
 * calls DrawChartObjects2. DrawChartObjects2 sets BaseWidth and BaseHeight, scales each
 * ChartDesign row into the inner area and draws it, then calls DrawPopulation. BuildHouseLayer
 * adds a separate canvas of sign numbers and entry labels per house, positioned from
 * ChalitPopulationTableFallback rows, and divides by BaseHeight.
 */
using LeoCalc;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Shapes;
using SDP = System.Drawing.Point;
using Line = System.Windows.Shapes.Line;
namespace SolvoTix
{
	public sealed partial class LeoChart : UserControl, IComponentConnector
	{
		/// <summary>
		/// Builds a canvas placed at (left, top) with size |width| by |height|. For each of the 12
		/// houses it adds one sign-number label plus a label for every entry 1..EntryCount whose
		/// HouseCodes value equals that house's sign, then adds the canvas to ChartCanvas. OriginX
		/// and OriginY are overwritten in place with their offset and scaled values, and those are
		/// what ComputeTextPosition receives.
		/// </summary>
		private void BuildHouseLayer(double scaleX, double scaleY, string layerName, double left, double top, double width, double height, double maxScale)
		{
			LoadData();
			Canvas layer = new Canvas();
			layer.Width = Math.Abs(width);
			layer.Height = Math.Abs(height);
			Canvas.SetLeft(layer, left);
			Canvas.SetTop(layer, top);
			DataRow[] rows;
			double fontScale = 1.0;
			double textScale = 1.0;
			// maxScale becomes a ratio against BaseHeight, and fontScale is capped at it: maxScale
			// 600 with BaseHeight 400 gives 1.5, so a scaleX of 2 yields a fontScale of 1.5.
			maxScale = maxScale / this.BaseHeight;
			fontScale = scaleX;
			if (scaleX > maxScale)
			{
				fontScale = maxScale;
			}
			this.OriginX = this.offsetX + ((this.OriginX) * scaleX);
			this.OriginY = this.offsetY + ((this.OriginY) * scaleY);
			TextBlock label;
			string relation;
			int posX = 0;
			int posY = 0;
			double[] position = null;
			string labelText = "";
			this.FirstLabelPositions = new int[13, 2];
			this.HouseLabelPositions = new int[12, 2];
			double averageScale = scaleX;
			if (scaleY > scaleX)
			{
				averageScale = scaleY;
			}
			// The mean of both scales drives every font size below, and each result is truncated
			// to int: scaleX 1.2 and scaleY 0.8 give 1.0, so a size of 13.0 stays 13.
			averageScale = (scaleX + scaleY) / 2.0d;
			// This base label size is used only when a house finds no table row; matched rows
			// replace it with their own FontSize plus the same terms.
			double labelFontSize = this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset;
			this.ScaledFontSize = (int)this.ChartSetInfo.Font10Size;
			// Chart kinds other than 0 and 11 start the sign font 5 points smaller, before
			// sizeOffset and scaling are applied.
			if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
			{
				this.ScaledFontSize = (int)(this.ChartSetInfo.Font10Size - 5.0d);
			}
			this.ScaledFontSize += this.sizeOffset;
			double secondaryFontSize = this.ChartSetInfo.Font7Size + this.sizeOffset;
			this.ScaledFontSize = (int)(this.ScaledFontSize * averageScale);
			labelFontSize = (int)(labelFontSize * averageScale);
			secondaryFontSize = (int)(secondaryFontSize * averageScale);
			// EntryCount fixes how many HouseCodes and Labels slots (1..EntryCount) are placed: 12
			// in 'Q' mode or when OptUNP is set, 10 in 'R' mode, otherwise 9.
			if (this.ChartMode == Convert.ToChar(81) || GlobalFunction.OptUNP) // 'Q'
			{
				this.EntryCount = 12;
			}
			else if (this.ChartMode == 82) // 'R'
			{
				this.EntryCount = 10;
			}
			else
			{
				this.EntryCount = 9;
			}
			this.HouseIndex = 0;
			while (this.HouseIndex < 13)
			{
				this.Labels[this.HouseIndex] = this.BaseLabels[this.HouseIndex];
				this.HouseIndex++;
			}
			this.Labels[10] = this.BaseLabels[10];
			this.ChartType = this.ChartKind;
			// In '>' mode, sign numbers come from HoraryHouses: index 1 for the first house and
			// index HouseIndex + 2 for later ones. Otherwise the first sign is HouseCodes[0], and
			// each later sign is the previous one plus one, wrapping from 12 to 1.
			if (Convert.ToChar(this.ChartMode) == 62) // '>'
			{
				this.currentSign = this.HoraryHouses[1];
			}
			else
			{
				this.currentSign = this.HouseCodes[0];
			}
			this.CurrentHouse = this.currentSign;
			this.RetryCount = 0;
			this.houseCounter = 0;
			this.HouseNumber = this.HoraryHouses[1];
			this.HouseIndex = 0;
			// HouseIndex 0..11 maps to table HouseNo 1..12 for the sign label and for plain
			// entries.
			while (this.HouseIndex < 12)
			{
				// BaseCount counts the entries sitting in this sign, plus one for the sign label
				// itself. Two entries give 3, and this population selects the layout rows.
				this.BaseCount = 0;
				this.EntryIndex = 1;
				while (this.EntryIndex <= this.EntryCount)
				{
					if (this.HouseCodes[this.EntryIndex] == this.currentSign)
					{
						this.BaseCount++;
					}
					this.EntryIndex++;
				}
				this.EntryIndex = 0;
				this.BaseCount++;
				// EntryIndex is reused here as a retry offset, raising the Population searched
				// from BaseCount up to BaseCount + 14. The first non-empty match wins. If none
				// matches, rows stays empty and the label falls back to (0, 0) with centred text.
				do
				{
					rows = AppState.ChalitPopulationTableFallback.Select("HouseNo=" + (this.HouseIndex + 1) + " and Population=" + (this.BaseCount + this.EntryIndex), "PopulationNo ASC");
					if (rows.Length != 0)
					{
						break;
					}
					this.EntryIndex++;
				}
				while (this.EntryIndex < 15);
				// currentSign indexes NumberLabels and Palette2 as sign - 1, so it must lie in
				// 1..12.
				labelText = this.NumberLabels[this.currentSign - 1];
				posX = 0;
				posY = 0;
				if (rows.Length > 0)
				{
					// FontSize 12 with fontScale 1.5 gives a textScale of 1.8. The font size is
					// (FontSize + Font10Size - ChartSizeValue + sizeOffset) * averageScale, so (12
					// + 10 - 2 + 0) * 1.0 = 20, which becomes 16 after the 0.8 factor for other
					// chart kinds.
					textScale = Convert.ToDouble(rows[0]["FontSize"]) / 10.0d * fontScale;
					labelFontSize = (Convert.ToInt32(rows[0]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * averageScale;
					this.ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[0]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * averageScale);
					if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
					{
						this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
					}
					// Design X and Y, alignment, text scale, text length, the scaled origin and
					// the row width go in. Elements 0 and 1 of the returned array become the
					// canvas left and top.
					position = this.ComputeTextPosition(Convert.ToInt32(rows[0]["X"]), Convert.ToInt32(rows[0]["Y"]), rows[0]["Align"].ToString(), textScale, labelText.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]));
					posX = Convert.ToInt32(position[0]);
					posY = Convert.ToInt32(position[1]);
				}
				// Each house's sign label position is recorded here. It stays (0, 0) when no
				// layout row matched.
				this.HouseLabelPositions[this.HouseIndex, 0] = posX;
				this.HouseLabelPositions[this.HouseIndex, 1] = posY;
				label = new TextBlock();
				// The "tx" prefix separates sign labels from entry labels, whose Uid is the bare
				// house index.
				label.Uid = "tx" + this.HouseIndex;
				label.Text = this.NumberLabels[this.currentSign - 1];
				if (rows.Length > 0)
				{
					this.ApplyTextLayout(rows[0]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[0]["Width"]), Convert.ToDouble(rows[0]["Height"]), Convert.ToInt32(rows[0]["Angle"]), ref label);
				}
				else
				{
					label.TextAlignment = TextAlignment.Center;
				}
				// Sign labels take their colour from Palette2 by sign; entry labels use Palette1
				// by entry index.
				label.Foreground = new SolidColorBrush(this.colorScheme.Palette2[this.currentSign - 1]);
				label.FontFamily = this.ChartSetInfo.Font25Family;
				label.FontSize = this.ScaledFontSize;
				Canvas.SetLeft(label, posX);
				Canvas.SetTop(label, posY);
				layer.Children.Add(label);
				// rowIndex counts entries of this house and picks which matched row an in-house
				// entry uses. plusCount and minusCount start at -1, so the first '+' or '-' entry
				// takes row 0 of its boundary slot.
				this.RetryCount = 0;
				int targetHouse = 0;
				int rowIndex = 0;
				int savedRowIndex = 0;
				int plusCount = -1;
				int minusCount = -1;
				this.EntryIndex = 1;
				while (this.EntryIndex <= this.EntryCount)
				{
					if (this.HouseCodes[this.EntryIndex] == this.currentSign)
					{
						this.RetryCount = 0;
						// Row 0 of the house's rows belongs to the sign label, so the first entry
						// uses row 1. rowIndex also rises for '+' and '-' entries: with plain,
						// '+', plain, the plain entries use rows 1 and 3.
						rowIndex++;
						relation = "";
						// GetRelation code 0 marks an entry '-' and code 2 marks it '+'. Any other
						// code leaves it placed inside its own house.
						this.DirectionCode = this.GetRelation(this.EntryIndex);
						if (this.DirectionCode == 0)
						{
							relation = relation + "-";
						}
						else if (this.DirectionCode == 2)
						{
							relation = relation + "+";
						}
						if (relation == "+")
						{
							plusCount++;
							// '+' bodies use the next house's layout in 13–24: FloorModulo(HouseIndex
							// + 1, 12) + 13. House index 0 gives 14, index 10 gives 24 and index 11 gives 13.
							targetHouse = Convert.ToInt32(AngleTimeUtils.FloorModulo(this.HouseIndex + 1, 12.0d) + 13.0d);
							do
							{
								rows = AppState.ChalitPopulationTableFallback.Select("HouseNo=" + targetHouse + " and Population=" + (this.BaseCount + this.RetryCount), "PopulationNo ASC");
								if (rows.Length != 0)
								{
									break;
								}
								this.RetryCount++;
							}
							while (this.RetryCount < 15);
							// '+' and '-' entries index their slot's rows by their own counter.
							// The in-house count is saved here and restored after the label is
							// placed.
							savedRowIndex = rowIndex;
							rowIndex = plusCount;
						}
						else if (relation == "-")
						{
							minusCount++;
							// '-' entries use their own house's slot in 13–24, so index 0 gives 13
							// and index 11 gives 24. Each slot 13 + k is shared between house k's
							// '-' entries and house k-1's '+' entries, with k-1 taken as 11 when k
							// is 0.
							targetHouse = Convert.ToInt32(AngleTimeUtils.FloorModulo(this.HouseIndex + 1 - 1, 12.0d) + 13.0d);
							do
							{
								rows = AppState.ChalitPopulationTableFallback.Select("HouseNo=" + targetHouse + " and Population=" + (this.BaseCount + this.RetryCount), "PopulationNo ASC");
								if (rows.Length != 0)
								{
									break;
								}
								this.RetryCount++;
							}
							while (this.RetryCount < 15);
							savedRowIndex = rowIndex;
							rowIndex = minusCount;
						}
						else
						{
							savedRowIndex = rowIndex;
							// In-house entries look up the same HouseNo as the sign label
							// (HouseIndex + 1), with RetryCount reset per entry at the top of this
							// branch.
							targetHouse = Convert.ToInt32(AngleTimeUtils.FloorModulo(this.HouseIndex, 12.0d) + 1.0d);
							do
							{
								rows = AppState.ChalitPopulationTableFallback.Select("HouseNo=" + targetHouse + " and Population=" + (this.BaseCount + this.RetryCount), "PopulationNo ASC");
								if (rows.Length != 0)
								{
									break;
								}
								this.RetryCount++;
							}
							while (this.RetryCount < 15);
						}
						labelText = this.Labels[this.EntryIndex];
						posX = 0;
						posY = 0;
						// The matched rows must hold more than rowIndex rows for this population;
						// otherwise the indexer below throws.
						if (rows.Length > 0)
						{
							textScale = Convert.ToDouble(rows[rowIndex]["FontSize"]) / 10.0d * fontScale;
							labelFontSize = (Convert.ToInt32(rows[rowIndex]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * averageScale;
							this.ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[rowIndex]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * averageScale);
							if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
							{
								this.ScaledFontSize = (int)(this.ScaledFontSize * 0.8);
							}
							position = this.ComputeTextPosition(Convert.ToInt32(rows[rowIndex]["X"]), Convert.ToInt32(rows[rowIndex]["Y"]), rows[rowIndex]["Align"].ToString(), textScale, labelText.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[rowIndex]["Width"]));
							posX = Convert.ToInt32(position[0]);
							posY = Convert.ToInt32(position[1]);
						}
						// Entry positions are stored by entry number 1..EntryCount, so slot 0 of
						// this 13-row array is never written here.
						this.FirstLabelPositions[this.EntryIndex, 0] = posX;
						this.FirstLabelPositions[this.EntryIndex, 1] = posY;
						label = new TextBlock();
						label.Uid = this.HouseIndex.ToString();
						label.Text = this.Labels[this.EntryIndex];
						label.Uid = this.HouseIndex.ToString();
						label.FontFamily = this.ChartSetInfo.Font10Family;
						label.FontSize = labelFontSize;
						if (rows.Length > 0)
						{
							this.ApplyTextLayout(rows[rowIndex]["Align"].ToString(), scaleX, scaleY, Convert.ToDouble(rows[rowIndex]["Width"]), Convert.ToDouble(rows[rowIndex]["Height"]), Convert.ToInt32(rows[rowIndex]["Angle"]), ref label);
						}
						else
						{
							label.TextAlignment = TextAlignment.Center;
						}
						label.Foreground = new SolidColorBrush(this.colorScheme.Palette1[this.EntryIndex]);
						Canvas.SetLeft(label, posX);
						Canvas.SetTop(label, posY);
						layer.Children.Add(label);
						rowIndex = savedRowIndex;
					}
					this.EntryIndex++;
				}
				// CurrentHouse and HouseNumber advance cyclically, so 12 becomes 13 and then wraps
				// to 1.
				this.CurrentHouse++;
				if (this.CurrentHouse > 12)
				{
					this.CurrentHouse -= 12;
				}
				this.HouseNumber++;
				if (this.HouseNumber > 12)
				{
					this.HouseNumber -= 12;
				}
				if (Convert.ToChar(this.ChartMode) == 62) // '>'
				{
					// Past the end of HoraryHouses the sign becomes 0. It is consumed only if
					// another house remains to be drawn.
					if (this.HouseIndex + 2 < this.HoraryHouses.Length)
					{
						this.currentSign = this.HoraryHouses[this.HouseIndex + 2];
					}
					else
					{
						this.currentSign = 0;
					}
				}
				else
				{
					this.currentSign = this.CurrentHouse;
				}
				this.HouseIndex++;
			}
			// The layer joins ChartCanvas only after all its labels are added.
			this.ChartCanvas.Children.Add(layer);
		}

		/// <summary>
		/// Resets the chart and rebuilds its frame. It picks the colour set, resolves the border
		/// image for the current style, sizes BorderCanvas to ChartWidth by ChartHeight, fits
		/// ChartCanvas into the border's inner rectangle, and then redraws the design through
		/// DrawChartObjects2.
		/// </summary>
		internal void RefreshChartBorder()
		{
			this.ChartCanvas.Background = null;
			this.ChartCanvas.Children.Clear();
			// The print colour set is used when a background is present; otherwise the display set
			// is used. Labels draw their palettes from this choice.
			if (this.HasBackground == true)
			{
				this.colorScheme = AppState.ChartFontSetPrint;
			}
			else
			{
				this.colorScheme = AppState.ChartFontSetDisplay;
			}
			string query = "";
			string extension = "";
			string borderType = "";
			borderType = AppState.GetSudarshanBorderType();
			if (borderType == "Rect" && this.HasBackground == true)
			{
				this.ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
			}
			// The style name is escaped before it goes into the LIKE pattern, and only styles at
			// or above the current display flag level match.
			query = "select distinct BorderName from StyleMaster where Style Like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
			this.borderName = Convert.ToString(DBModule.GetExecuteScalar(query, "LeoMaster", true));
			// A ".png" suffix marks the border as an image file, and an empty extension instead
			// sends the name to SetCaption. An empty name or border type "None" forces "None" with
			// an extension, so neither an image nor a caption is set. Type "Circle" turns a name X
			// into "Circle-X".
			if (this.borderName.EndsWith(".png"))
			{
				this.borderName = this.borderName.Replace(".png", "");
				extension = ".png";
			}
			if (this.borderName == "" || borderType == "None")
			{
				this.borderName = "None";
				extension = ".png";
			}
			else if (borderType == "Circle")
			{
				this.borderName = "Circle-" + this.borderName;
			}
			// Removes every non-Canvas child. Resetting index to -1 restarts the scan from 0 after
			// each removal, because later children shift down. The loop ends on a full pass that
			// finds only Canvas children.
			for (int index = 0; index < this.OverlayCanvas.Children.Count; index++)
			{
				if (this.OverlayCanvas.Children[index].GetType() != typeof(Canvas))
				{
					this.OverlayCanvas.Children.RemoveAt(index);
					index = -1;
				}
			}
			this.OverlayCanvas.Background = null;
			this.BorderCanvas.Background = null;
			// Black colour schemes switch imageFolder to the black-and-white chart images, which
			// "Img-" design rows load. Other schemes keep the folder's current value.
			if (this.ColorScheme.StartsWith("Black"))
			{
				this.imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartImage\";
			}
			if (extension != "")
			{
				if (this.borderName != "None")
				{
					// The border image path is built under the install directory, with a separate
					// black-and-white border folder for Black schemes.
					query = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + this.borderName + ".png";
					if (this.ColorScheme.StartsWith("Black"))
					{
						query = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartsBorder\" + this.borderName + ".png";
					}
					this.ChartCanvas.Children.Clear();
					ImageBrush borderBrush = new ImageBrush();
					borderBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(query));
					this.BorderCanvas.Background = borderBrush;
				}
			}
			else
			{
				this.SetCaption(this.borderName);
			}
			// BorderDesign must hold a row for the resolved name, including "None", because
			// Rows[0] is read without a count check.
			query = "Select * from BorderDesign where BorderName like '" + EscapeSqlText(this.borderName) + "'";
			DataTable borderTable = DBModule.GetDataTable(query, "ChartMaster", false);
			double scaleX = 1.0;
			double scaleY = 1.0;
			double tmpBorderW = Convert.ToDouble(borderTable.Rows[0]["BorderW"]);
			double tmpBorderH = Convert.ToDouble(borderTable.Rows[0]["BorderH"]);
			// The scale maps border design units to the control size: a ChartWidth of 600 over a
			// BorderW of 300 gives 2. The inner rectangle's position and size use the same
			// factors.
			scaleX = this.ChartWidth / tmpBorderW;
			scaleY = this.ChartHeight / tmpBorderH;
			this.BorderCanvas.Width = this.ChartWidth;
			this.BorderCanvas.Height = this.ChartHeight;
			// Offsets are reset to zero and added in design units by DrawChartObjects2 before it
			// scales.
			this.offsetX = 0.0d;
			this.offsetY = 0.0d;
			this.innerWidth = Convert.ToDouble(borderTable.Rows[0]["InnerW"]) * scaleX;
			this.innerHeight = Convert.ToDouble(borderTable.Rows[0]["InnerH"]) * scaleY;
			Canvas.SetTop(this.ChartCanvas, Convert.ToDouble(borderTable.Rows[0]["InnerY"]) * scaleY);
			Canvas.SetLeft(this.ChartCanvas, Convert.ToDouble(borderTable.Rows[0]["InnerX"]) * scaleX);
			this.ChartCanvas.Width = this.innerWidth;
			this.ChartCanvas.Height = this.innerHeight;
			// textHeight is the inner height at the reference size rather than the current one.
			// InnerH 250 with referenceHeight 600 and BorderH 300 gives 500.
			double textHeight = Convert.ToDouble(borderTable.Rows[0]["InnerH"]) * (this.referenceHeight / tmpBorderH);
			this.DrawChartObjects2(this.innerWidth, this.innerHeight, textHeight);
		}

		/// <summary>
		/// Draws the style's Sudarshan design into ChartCanvas. It records the design's origin and
		/// base size, scales every row from that base size to the inner area, and draws the
		/// population text last.
		/// </summary>
		private void DrawChartObjects2(double width, double height, double textHeight)
		{
			// This is a two-step lookup: StyleMaster supplies the design name, which must return
			// at least one row, and ChartDesign supplies that design's objects.
			string query = "Select DesignName from StyleMaster where Chart like 'Miscellaneous' and DesignName like 'Sudarshan%' and Style like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
			DataTable styleTable = DBModule.GetDataTable(query, "LeoMaster", true);
			query = "Select * from ChartDesign where ChartStyle like 'Miscellaneous' and DesignName like '" + EscapeSqlText(styleTable.Rows[0]["DesignName"].ToString()) + "'";
			DataTable designTable = DBModule.GetDataTable(query, "ChartMaster", false);
			double scaleX = 1.0;
			double scaleY = 1.0;
			double strokeScale = 1.0;
			// When the design has no rows, nothing is cleared or drawn and the base sizes keep
			// their earlier values.
			if (designTable.Rows.Count > 0)
			{
				this.chartX = Convert.ToDouble(designTable.Rows[0]["ChartX"]);
				this.chartY = Convert.ToDouble(designTable.Rows[0]["ChartY"]);
				this.BaseWidth = Convert.ToDouble(designTable.Rows[0]["ChartW"]);
				this.BaseHeight = Convert.ToDouble(designTable.Rows[0]["ChartH"]);
				// innerWidth 500 over ChartW 250 gives scaleX 2, and innerHeight 450 over ChartH
				// 300 gives scaleY 1.5. Stroke widths use the smaller value, 1.5, so lines do not
				// thicken along the stretched axis.
				scaleX = this.innerWidth / this.BaseWidth;
				scaleY = this.innerHeight / this.BaseHeight;
				strokeScale = scaleX;
				if (scaleX > scaleY)
				{
					strokeScale = scaleY;
				}
				this.ChartCanvas.Children.Clear();
				double x1 = 0.0;
				double x2 = 0.0;
				double y1 = 0.0;
				double y2 = 0.0;
				double objectWidth = 0.0;
				double objectHeight = 0.0;
				for (int i = 0; i < designTable.Rows.Count; i++)
				{
					// Offsets are added in design units before scaling, so an offset of 10 with
					// scale 2 moves shapes 20 pixels.
					x1 = (Convert.ToDouble(designTable.Rows[i]["X1"]) + this.offsetX) * scaleX;
					x2 = (Convert.ToDouble(designTable.Rows[i]["X2"]) + this.offsetX) * scaleX;
					y1 = (Convert.ToDouble(designTable.Rows[i]["Y1"]) + this.offsetY) * scaleY;
					y2 = (Convert.ToDouble(designTable.Rows[i]["Y2"]) + this.offsetY) * scaleY;
					// Sizes use absolute differences, and left and top use the smaller corner, so
					// rows with swapped corners still draw correctly.
					objectWidth = Math.Abs(Convert.ToDouble(designTable.Rows[i]["X2"]) - Convert.ToDouble(designTable.Rows[i]["X1"])) * scaleX;
					objectHeight = Math.Abs(Convert.ToDouble(designTable.Rows[i]["Y2"]) - Convert.ToDouble(designTable.Rows[i]["Y1"])) * scaleY;
					// A "line" keeps its endpoints as given, so its direction is preserved.
					if (designTable.Rows[i]["ObjectName"].ToString() == "line")
					{
						this.lineShape = new Line();
						this.lineShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						this.lineShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.lineShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.lineShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.lineShape.X1 = x1;
						this.lineShape.Y1 = y1;
						this.lineShape.X2 = x2;
						this.lineShape.Y2 = y2;
						this.ChartCanvas.Children.Add(this.lineShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "Rect")
					{
						this.rectShape = new Rectangle();
						this.rectShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						if (x1 < x2)
						{
							Canvas.SetLeft(this.rectShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.rectShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.rectShape, y1);
						}
						else
						{
							Canvas.SetTop(this.rectShape, y2);
						}
						this.rectShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.rectShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.rectShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.rectShape.Width = objectWidth;
						this.rectShape.Height = objectHeight;
						this.ChartCanvas.Children.Add(this.rectShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "FRect")
					{
						this.rectShape = new Rectangle();
						this.rectShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						// Filled rectangles use the line colour for both fill and stroke.
						this.rectShape.Fill = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						if (x1 < x2)
						{
							Canvas.SetLeft(this.rectShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.rectShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.rectShape, y1);
						}
						else
						{
							Canvas.SetTop(this.rectShape, y2);
						}
						this.rectShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.rectShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.rectShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.rectShape.Width = objectWidth;
						this.rectShape.Height = objectHeight;
						this.ChartCanvas.Children.Add(this.rectShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "Circle")
					{
						this.ellipseShape = new Ellipse();
						this.ellipseShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						if (x1 < x2)
						{
							Canvas.SetLeft(this.ellipseShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.ellipseShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.ellipseShape, y1);
						}
						else
						{
							Canvas.SetTop(this.ellipseShape, y2);
						}
						this.ellipseShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						// A "Circle" takes its diameter from the X span only and ignores the Y
						// span, while "Oval" uses both spans.
						this.ellipseShape.Width = objectWidth;
						this.ellipseShape.Height = objectWidth;
						this.ChartCanvas.Children.Add(this.ellipseShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "FCircle")
					{
						this.ellipseShape = new Ellipse();
						this.ellipseShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						this.ellipseShape.Fill = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						if (x1 < x2)
						{
							Canvas.SetLeft(this.ellipseShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.ellipseShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.ellipseShape, y1);
						}
						else
						{
							Canvas.SetTop(this.ellipseShape, y2);
						}
						this.ellipseShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.ellipseShape.Width = objectWidth;
						this.ellipseShape.Height = objectWidth;
						this.ChartCanvas.Children.Add(this.ellipseShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "Oval")
					{
						this.ellipseShape = new Ellipse();
						this.ellipseShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						if (x1 < x2)
						{
							Canvas.SetLeft(this.ellipseShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.ellipseShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.ellipseShape, y1);
						}
						else
						{
							Canvas.SetTop(this.ellipseShape, y2);
						}
						this.ellipseShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.ellipseShape.Width = objectWidth;
						this.ellipseShape.Height = objectHeight;
						this.ChartCanvas.Children.Add(this.ellipseShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "FOval")
					{
						this.ellipseShape = new Ellipse();
						this.ellipseShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						this.ellipseShape.Fill = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						if (x1 < x2)
						{
							Canvas.SetLeft(this.ellipseShape, x1);
						}
						else
						{
							Canvas.SetLeft(this.ellipseShape, x2);
						}
						if (y1 < y2)
						{
							Canvas.SetTop(this.ellipseShape, y1);
						}
						else
						{
							Canvas.SetTop(this.ellipseShape, y2);
						}
						this.ellipseShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.ellipseShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.ellipseShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.ellipseShape.Width = objectWidth;
						this.ellipseShape.Height = objectHeight;
						this.ChartCanvas.Children.Add(this.ellipseShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString() == "Poly")
					{
						double controlX1 = 0.0;
						double controlX2 = 0.0;
						double controlY1 = 0.0;
						double controlY2 = 0.0;
						// The Polygon field holds comma-separated numbers, and the first four are
						// two control points as x, y, x, y. They shape a cubic Bezier curve from
						// (x1, y1) to (x2, y2). Extra values are ignored, and fewer than four make
						// the index throw.
						string[] points = designTable.Rows[i]["Polygon"].ToString().Split(new char[1]
						{
							','
						});
						controlX1 = (Convert.ToDouble(points[0]) + this.offsetX) * scaleX;
						controlX2 = (Convert.ToDouble(points[2]) + this.offsetX) * scaleX;
						controlY1 = (Convert.ToDouble(points[1]) + this.offsetY) * scaleY;
						controlY2 = (Convert.ToDouble(points[3]) + this.offsetY) * scaleY;
						this.pathShape = new System.Windows.Shapes.Path();
						this.pathShape.Name = designTable.Rows[i]["ObjectName"].ToString() + designTable.Rows[i]["ObjectSeq"].ToString();
						PathFigure pf = new PathFigure();
						pf.StartPoint = new System.Windows.Point(Convert.ToDouble(x1), Convert.ToDouble(y1));
						BezierSegment bs = new BezierSegment();
						bs.Point1 = new System.Windows.Point(controlX1, controlY1);
						bs.Point2 = new System.Windows.Point(controlX2, controlY2);
						bs.Point3 = new System.Windows.Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
						pf.Segments.Add(bs);
						PathGeometry pg = new PathGeometry();
						pg.Figures.Add(pf);
						this.pathShape.Stroke = this.GetColorBrush(designTable.Rows[i]["LineColor"].ToString());
						this.pathShape.StrokeThickness = Convert.ToDouble(designTable.Rows[i]["LineWidth"].ToString()) * strokeScale;
						this.pathShape.StrokeDashArray = AppState.GetDashArray(designTable.Rows[i]["LineStyle"].ToString());
						this.pathShape.Data = pg;
						this.ChartCanvas.Children.Add(this.pathShape);
					}
					else if (designTable.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
					{
						// An "Img-" row sets the whole canvas background from imageFolder plus
						// ImgName, so a later "Img-" row replaces an earlier one. Its coordinates
						// are not used.
						ImageBrush ib = new ImageBrush();
						ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(this.imageFolder + designTable.Rows[i]["ImgName"].ToString()));
						this.ChartCanvas.Background = ib;
					}
					else
					{
						// Any unrecognised ObjectName is a nested Miscellaneous design.
						this.DrawChart(designTable.Rows[i]["ObjectName"].ToString(), "Miscellaneous", x1, y1, x2, y2, textHeight);
					}
				}
				// Population text is drawn after every shape, using the first row's PopulationName
				// and the reference-size textHeight.
				this.DrawPopulation(textHeight, designTable.Rows[0]["PopulationName"].ToString());
			}
		}
	}
}
