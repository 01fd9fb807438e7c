/*
 * Draws a chart onto ChartCanvas from design data held in database tables. BuildChart finds the
 * style's Loshu design, turns each design row into a scaled WPF line, rectangle, ellipse, Bezier
 * path or background image, and then calls DrawPopulation. DrawPopulation places one text block
 * for each value of each of the nine houses that a numerology calculation produces from the active
 * date of birth. It positions and sizes these through ComputeTextPosition and ApplyTextLayout.
 * BaseWidth and BaseHeight are set by BuildChart and reused by DrawPopulation for scaling, and
 * InitializeComponent must have created ChartCanvas before either runs.
 */
namespace SolvoTix
{
using LeoCalc;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Turns any value into text with Convert.ToString and doubles every single quote, so it's
        /// becomes it''s and stays inside the quoted SQL literal it is concatenated into; a null or
        /// DBNull value becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Clears ChartCanvas and redraws it from the ChartDesign rows of the design chosen for the
        /// current chart style. Every coordinate is shifted by offsetX/offsetY and scaled from the
        /// design's base size to innerWidth/innerHeight. The house texts are drawn last, so they
        /// are added after, and therefore above, every shape.
        /// </summary>
        private void BuildChart(double left, double top, double height)
        {
            // Picks the Miscellaneous design whose name starts with Loshu for the current style
            // name and display level; the style name is escaped because it is placed inside a
            // quoted literal.
            string query = string.Concat(new object[]
            {
                "Select DesignName from StyleMaster where Chart like 'Miscellaneous' and DesignName like 'Loshu%' and Style like '",
                EscapeSql(AppState.ChartStyleName),
                "' and DisplayFlag>=",
                AppState.DisplayFlagLevel
            });
            System.Data.DataTable styleTable = LeoCalc.DBModule.GetDataTable(query, "LeoMaster", true);
            // Only the first matching style row is used, so when several Loshu designs qualify,
            // the database's row order decides which one is drawn.
            query = "Select * from ChartDesign where ChartStyle like 'Miscellaneous' and DesignName like '" + EscapeSql(styleTable.Rows[0]["DesignName"]) + "'";
            System.Data.DataTable designTable = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            double scaleX = 1d;
            double scaleY = 1d;
            double lineScale = 1d;
            // With no design rows nothing below runs: the canvas keeps its old children and no
            // house text is drawn.
            if (designTable.Rows.Count > 0)
            {
                // The design origin and base size come from the first row only; BaseWidth and
                // BaseHeight stay in fields because DrawPopulation scales with them too.
                this.chartX = Convert.ToDouble(designTable.Rows[0]["ChartX"]);
                this.chartY = Convert.ToDouble(designTable.Rows[0]["ChartY"]);
                this.BaseWidth = Convert.ToDouble(designTable.Rows[0]["ChartW"]);
                this.BaseHeight = Convert.ToDouble(designTable.Rows[0]["ChartH"]);
                // Example: innerWidth 400 over BaseWidth 200 gives scaleX 2, and innerHeight 300
                // over BaseHeight 200 gives scaleY 1.5.
                scaleX = this.innerWidth / this.BaseWidth;
                scaleY = this.innerHeight / this.BaseHeight;
                // Stroke widths use the smaller of the two axis scales, so with scaleX 2 and
                // scaleY 1.5 a LineWidth of 2 becomes a 3-unit stroke.
                lineScale = scaleX;
                if (scaleX > scaleY)
                {
                    lineScale = scaleY;
                }
                // Clearing first keeps a repeated build from stacking a second copy of every shape
                // on top of the first.
                this.ChartCanvas.Children.Clear();
                double x1 = 0d;
                double x2 = 0d;
                double y1 = 0d;
                double y2 = 0d;
                double shapeWidth = 0d;
                double shapeHeight = 0d;
                // Each row describes one object; its ObjectName picks which branch builds it, and
                // rows whose name matches no branch add nothing.
                for (int rowIndex = 0; rowIndex < designTable.Rows.Count; rowIndex++)
                {
                    // The offset is added before scaling: X1 10 with offsetX 5 and scaleX 2 lands
                    // at 30.
                    x1 = (Convert.ToDouble(designTable.Rows[rowIndex]["X1"]) + this.offsetX) * scaleX;
                    x2 = (Convert.ToDouble(designTable.Rows[rowIndex]["X2"]) + this.offsetX) * scaleX;
                    y1 = (Convert.ToDouble(designTable.Rows[rowIndex]["Y1"]) + this.offsetY) * scaleY;
                    y2 = (Convert.ToDouble(designTable.Rows[rowIndex]["Y2"]) + this.offsetY) * scaleY;
                    // Sizes use the raw coordinate difference, because the offset cancels out; X1
                    // 10 and X2 40 at scaleX 2 give a width of 60, whatever order the corners are
                    // given in.
                    shapeWidth = Math.Abs(Convert.ToDouble(designTable.Rows[rowIndex]["X2"]) - Convert.ToDouble(designTable.Rows[rowIndex]["X1"])) * scaleX;
                    shapeHeight = Math.Abs(Convert.ToDouble(designTable.Rows[rowIndex]["Y2"]) - Convert.ToDouble(designTable.Rows[rowIndex]["Y1"])) * scaleY;
                    // Matching is exact and case-sensitive, so line, Rect, FRect, Circle, FCircle,
                    // Oval and FOval must appear in the data with exactly this spelling.
                    if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "line")
                    {
                        // A line needs no canvas position because its endpoints are set directly
                        // in canvas coordinates.
                        this.lineShape = new System.Windows.Shapes.Line();
                        // The element name joins the object name and its sequence, such as Rect3.
                        this.lineShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        this.lineShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        // LineWidth is read as text and then parsed, so both numeric and text
                        // columns are accepted.
                        this.lineShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        // The dash pattern is looked up from the row's LineStyle text by
                        // AppState.GetDashArray.
                        this.lineShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.lineShape.X1 = x1;
                        this.lineShape.Y1 = y1;
                        this.lineShape.X2 = x2;
                        this.lineShape.Y2 = y2;
                        this.ChartCanvas.Children.Add(this.lineShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "Rect")
                    {
                        this.rectShape = new System.Windows.Shapes.Rectangle();
                        this.rectShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        // The smaller coordinate is used as the left and top edge, so a rectangle
                        // whose corners are stored right-to-left or bottom-to-top still lands in
                        // the same place.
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
                        this.rectShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.rectShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.rectShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.rectShape.Width = shapeWidth;
                        this.rectShape.Height = shapeHeight;
                        this.ChartCanvas.Children.Add(this.rectShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "FRect")
                    {
                        // The F variants differ from their outline forms only by a Fill brush,
                        // which uses the same LineColor as the stroke.
                        this.rectShape = new System.Windows.Shapes.Rectangle();
                        this.rectShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        this.rectShape.Fill = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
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
                        this.rectShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.rectShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.rectShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.rectShape.Width = shapeWidth;
                        this.rectShape.Height = shapeHeight;
                        this.ChartCanvas.Children.Add(this.rectShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "Circle")
                    {
                        // Circle and FCircle set Height from the horizontal extent as well, so
                        // they always come out round even when the two axis scales differ, unlike
                        // Oval.
                        this.ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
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
                        this.ellipseShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.ellipseShape.Width = shapeWidth;
                        this.ellipseShape.Height = shapeWidth;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "FCircle")
                    {
                        this.ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        this.ellipseShape.Fill = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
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
                        this.ellipseShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.ellipseShape.Width = shapeWidth;
                        this.ellipseShape.Height = shapeWidth;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "Oval")
                    {
                        // Oval and FOval keep the separate width and height, so they stretch with
                        // unequal axis scales.
                        this.ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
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
                        this.ellipseShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.ellipseShape.Width = shapeWidth;
                        this.ellipseShape.Height = shapeHeight;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "FOval")
                    {
                        this.ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        this.ellipseShape.Fill = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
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
                        this.ellipseShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.ellipseShape.Width = shapeWidth;
                        this.ellipseShape.Height = shapeHeight;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) == "Poly")
                    {
                        double controlX1 = 0d;
                        double controlX2 = 0d;
                        double controlY1 = 0d;
                        double controlY2 = 0d;
                        // The Polygon column holds comma-separated numbers, and the first four are
                        // read as two control points in x,y,x,y order; any further numbers are
                        // ignored.
                        string polygon = Convert.ToString(designTable.Rows[rowIndex]["Polygon"]);
                        string[] points = polygon.Split(new char[]
					{
						','
					});
                        // Control points are shifted and scaled exactly like X1/Y1/X2/Y2, so the
                        // curve keeps its shape relative to its endpoints at any size.
                        controlX1 = (Convert.ToDouble(points[0]) + this.offsetX) * scaleX;
                        controlX2 = (Convert.ToDouble(points[2]) + this.offsetX) * scaleX;
                        controlY1 = (Convert.ToDouble(points[1]) + this.offsetY) * scaleY;
                        controlY2 = (Convert.ToDouble(points[3]) + this.offsetY) * scaleY;
                        this.pathShape = new System.Windows.Shapes.Path();
                        this.pathShape.Name = Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]) + Convert.ToString(designTable.Rows[rowIndex]["ObjectSeq"]);
                        // The result is a single cubic Bezier curve from (x1,y1) to (x2,y2), bent
                        // by the two control points, and it is stroked but never filled.
                        System.Windows.Media.PathFigure pathFigure = new System.Windows.Media.PathFigure();
                        pathFigure.StartPoint = new System.Windows.Point(Convert.ToDouble(x1), Convert.ToDouble(y1));
                        System.Windows.Media.BezierSegment bezierSegment = new System.Windows.Media.BezierSegment();
                        bezierSegment.Point1 = new System.Windows.Point(controlX1, controlY1);
                        bezierSegment.Point2 = new System.Windows.Point(controlX2, controlY2);
                        bezierSegment.Point3 = new System.Windows.Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
                        pathFigure.Segments.Add(bezierSegment);
                        System.Windows.Media.PathGeometry pathGeometry = new System.Windows.Media.PathGeometry();
                        pathGeometry.Figures.Add(pathFigure);
                        this.pathShape.Stroke = this.GetColorBrush(Convert.ToString(designTable.Rows[rowIndex]["LineColor"]));
                        this.pathShape.StrokeThickness = Convert.ToDouble(Convert.ToString(designTable.Rows[rowIndex]["LineWidth"])) * lineScale;
                        this.pathShape.StrokeDashArray = AppState.GetDashArray(Convert.ToString(designTable.Rows[rowIndex]["LineStyle"]));
                        this.pathShape.Data = pathGeometry;
                        this.ChartCanvas.Children.Add(this.pathShape);
                    }
                    else if (Convert.ToString(designTable.Rows[rowIndex]["ObjectName"]).StartsWith("Img-"))
                    {
                        System.Windows.Media.ImageBrush imageBrush = new System.Windows.Media.ImageBrush();
                        // The folder and file name are joined as plain text, and the Uri(string)
                        // constructor accepts only an absolute URI, so imageFolder must supply a
                        // complete path prefix.
                        imageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(this.imageFolder + Convert.ToString(designTable.Rows[rowIndex]["ImgName"])));
                        this.ChartCanvas.Background = imageBrush;
                    }
                }
                // The population layout named on the first design row drives the house texts,
                // which are placed after all the shapes.
                this.DrawPopulation(height, Convert.ToString(designTable.Rows[0]["PopulationName"]));
            }
        }
        /// <summary>
        /// Computes the nine Loshu houses from the active date of birth and draws each house's
        /// comma-separated values as text blocks. Each value is placed by the ChartPopMaster row
        /// that matches its house number and the number of values in that house. Reads BaseWidth
        /// and BaseHeight, so BuildChart must have loaded a design first.
        /// </summary>
        private void DrawPopulation(double height, string populationName)
        {
            string[] houses = new string[9];
            LeoCalc.Numerology numerology = new LeoCalc.Numerology();
            // LoshuCalc fills one string for each house; index 0 is matched to HouseNo 1 in the
            // layout table.
            numerology.LoshuCalc(out houses, LeoCalc.GlobalFunction.ActiveSet.DOB);
            int textLeft = 0;
            int textTop = 0;
            double[] position = null;
            string text = "Su";
            // The label position arrays are replaced with fresh zeroed 9x2 arrays on every draw.
            this.FirstLabelPositions = new int[9, 2];
            this.HouseLabelPositions = new int[9, 2];
            this.ChartType = (int)this.ChartKind;
            System.Data.DataTable populationTable = new System.Data.DataTable();
            double scaleX = 1d;
            double scaleY = 1d;
            scaleX = this.innerWidth / this.BaseWidth;
            scaleY = this.innerHeight / this.BaseHeight;
            // The stored origin is turned into canvas coordinates by scaling it and adding the
            // offset; the result is written back into the same fields.
            this.OriginX = this.offsetX + this.OriginX * scaleX;
            this.OriginY = this.offsetY + this.OriginY * scaleY;
            // Font scale is the mean of the axis scales, for example 2 and 1.5 give 1.75.
            double scale = (scaleX + scaleY) / 2d;
            // Starting size: Font10Size, minus 5 when ChartKind2 is neither 0 nor 11, plus
            // sizeOffset, times scale, truncated. For example 14 + 2 at scale 0.75 gives 12.
            this.ScaledFontSize = (int)this.ChartSetInfo.Font10Size;
            if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
            {
                this.ScaledFontSize = (int)(this.ChartSetInfo.Font10Size - 5.0);
            }
            this.ScaledFontSize += this.sizeOffset;
            this.ScaledFontSize = (int)((double)this.ScaledFontSize * scale);
            string commandText = "";
            this.RetryCount = 0;
            // Only LanguageCode 0 rows of the named layout are read, in PopulationNo order; the
            // name is escaped because it sits inside a quoted literal.
            commandText = "Select * from ChartPopMaster where PopulationName like '" + EscapeSql(populationName) + "' and LanguageCode=0 order by PopulationNo";
            populationTable = LeoCalc.DBModule.GetDataTable(commandText, "ChartMaster", false);
            // Without layout rows no text at all is drawn.
            if (populationTable.Rows.Count > 0)
            {
                string[] values = null;
                this.HouseIndex = 0;
                while (this.HouseIndex < houses.Length)
                {
                    this.RetryCount = 0;
                    string houseText = houses[this.HouseIndex];
                    // Splitting an empty house string still yields one empty element, so such a
                    // house is looked up with Population 1 and gets one empty text block.
                    values = houseText.Split(new char[]
				{
					','
				});
                    // RetryCount holds the number of values in the current house, and that count
                    // picks the layout variant.
                    this.RetryCount = values.Length;
                    // Example: house 3 holding 3,3 has two values and selects the rows with
                    // HouseNo=3 and Population=2; value i then uses the i-th of those rows in
                    // PopulationNo order.
                    System.Data.DataRow[] rows = populationTable.Select(string.Concat(new object[]
				{
					"HouseNo=",
					this.HouseIndex + 1,
					" and Population=",
					this.RetryCount
				}), "PopulationNo ASC");
                    for (int iLoop = 0; iLoop < this.RetryCount; iLoop++)
                    {
                        // When no layout row matches, the font size and position are kept from the
                        // previous text, or 0,0 for the first, and the block is just centred.
                        if (rows.Length > 0)
                        {
                            // Per-item size is the row's FontSize plus (Font10Size minus
                            // ChartSizeValue plus sizeOffset), times scale, rounded by
                            // Convert.ToInt32. For example 10 + (14 - 12 + 0) at 1.75 gives 21,
                            // and 16 after the 0.8 reduction that the next lines apply for the
                            // other chart kinds.
                            this.ScaledFontSize = Convert.ToInt32((Convert.ToInt32(rows[iLoop]["FontSize"]) + (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset)) * scale);
                            if (this.ChartKind2 != 0 && this.ChartKind2 != 11)
                            {
                                this.ScaledFontSize = (int)((double)this.ScaledFontSize * 0.8);
                            }
                            position = this.ComputeTextPosition(Convert.ToInt32(rows[iLoop]["X"]), Convert.ToInt32(rows[iLoop]["Y"]), Convert.ToString(rows[iLoop]["Align"]), scale, text.Length, this.OriginX, this.OriginY, scaleX, scaleY, Convert.ToDouble(rows[iLoop]["Width"]));
                            textLeft = Convert.ToInt32(position[0]);
                            textTop = Convert.ToInt32(position[1]);
                        }
                        System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                        textBlock.Text = values[iLoop];
                        // Every house value uses the fifth colour of the scheme and the Font25
                        // family.
                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.colorScheme.Color5);
                        textBlock.FontFamily = this.ChartSetInfo.Font25Family;
                        textBlock.FontSize = (double)this.ScaledFontSize;
                        if (rows.Length > 0)
                        {
                            // Alignment, width, height and rotation come from the same layout row
                            // that gave the position.
                            this.ApplyTextLayout(Convert.ToString(rows[iLoop]["Align"]), scaleX, scaleY, Convert.ToDouble(rows[iLoop]["Width"]), Convert.ToDouble(rows[iLoop]["Height"]), Convert.ToInt32(rows[iLoop]["Angle"]), ref textBlock);
                        }
                        else
                        {
                            textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                        }
                        // Positions are rounded to whole pixels before they are applied to the
                        // canvas.
                        Canvas.SetLeft(textBlock, (double)textLeft);
                        Canvas.SetTop(textBlock, (double)textTop);
                        this.ChartCanvas.Children.Add(textBlock);
                    }
                    this.HouseIndex++;
                }
            }
        }
        /// <summary>
        /// Maps a layout row's design X/Y to a canvas point: x is scaled by scaleX, and y is scaled
        /// by scaleY and then raised by half of the scaled font adjustment.
        /// </summary>
        private double[] ComputeTextPosition(int x, int y, string align, double scale, int textLength, double originX, double originY, double scaleX, double scaleY, double width)
        {
            double[] position = new double[]
			{
				0.0,
				0.0
			};
            position[0] = (double)x * scaleX;
            // Example: y 40 at scaleY 0.5 gives 20; Font10Size 12, ChartSizeValue 10 and
            // sizeOffset 0 give an adjustment of 2, and half of it at scale 0.5 is 0.5, so the top
            // is 19.5.
            position[1] = (double)y * scaleY - (this.ChartSetInfo.Font10Size - AppState.ChartSizeValue + this.sizeOffset) / 2.0 * scale;
            return position;
        }
        /// <summary>
        /// Sets a text block's alignment, rotation and box size from a layout row. The width and
        /// height only take effect when the row supplies a usable width.
        /// </summary>
        private void ApplyTextLayout(string align, double scaleX, double scaleY, double width, double height, int angle, ref System.Windows.Controls.TextBlock textBlock)
        {
            // A width of 0 or NaN means no box: the text is centred and rotated but sized to its
            // content. CompareTo counts NaN as equal to NaN, which is why this test catches a NaN
            // width.
            if (width == 0.0 || double.NaN.CompareTo(width) == 0)
            {
                textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                textBlock.LayoutTransform = new System.Windows.Media.RotateTransform((double)angle);
                return;
            }
            // Left and Right are matched exactly; any other value, including empty, centres the
            // text.
            if (align == "Left")
            {
                textBlock.TextAlignment = System.Windows.TextAlignment.Left;
            }
            else if (align == "Right")
            {
                textBlock.TextAlignment = System.Windows.TextAlignment.Right;
            }
            else
            {
                textBlock.TextAlignment = System.Windows.TextAlignment.Center;
            }
            // LayoutTransform rotates before layout, so the canvas places the rotated box rather
            // than the upright one.
            textBlock.LayoutTransform = new System.Windows.Media.RotateTransform((double)angle);
            // For rotated text the design width and height are scaled by the opposite axes, scaleY
            // and scaleX. The box turns with the text, so its width then lies along the chart's
            // vertical axis when the angle is 90 degrees.
            if (angle != 0)
            {
                textBlock.Width = width * scaleY;
                // A height of 0 or less leaves Height unset, so the block grows to fit its text
                // vertically.
                if (height > 0.0)
                {
                    textBlock.Height = height * scaleX;
                    return;
                }
            }
            else
            {
                textBlock.Width = width * scaleX;
                if (height > 0.0)
                {
                    textBlock.Height = height * scaleY;
                }
            }
        }
        /// <summary>
        /// Maps the same Left/Right/other alignment strings onto a StackPanel's
        /// HorizontalAlignment, using Center for any unknown value.
        /// </summary>
        private void SetPanelAlignment(string align, ref System.Windows.Controls.StackPanel panel)
        {
            if (align == "Left")
            {
                panel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            }
            else if (align == "Right")
            {
                panel.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }
            else
            {
                panel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            }
        }
        /// <summary>
        /// Set by the first InitializeComponent call so that later calls do not build a second
        /// element tree.
        /// </summary>
        private bool initialized;

        // The tree is built in code, so no element of a markup file is connected.
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
        }

        /// <summary>
        /// Builds the visual tree in code: a Grid holding three overlaid canvases becomes the
        /// control's content. Children added later draw above earlier ones, so ChartCanvas, where
        /// all shapes and texts go, is on top of OverlayCanvas and BorderCanvas.
        /// </summary>
        public void InitializeComponent()
        {
            if (this.initialized)
            {
                return;
            }
            this.initialized = true;
            this.RootGrid = new System.Windows.Controls.Grid();
            this.BorderCanvas = new System.Windows.Controls.Canvas();
            this.OverlayCanvas = new System.Windows.Controls.Canvas();
            this.ChartCanvas = new System.Windows.Controls.Canvas();
            this.RootGrid.Children.Add(this.BorderCanvas);
            this.RootGrid.Children.Add(this.OverlayCanvas);
            this.RootGrid.Children.Add(this.ChartCanvas);
            this.Content = this.RootGrid;
        }
    }
}
