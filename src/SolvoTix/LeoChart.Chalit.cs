/*
 * Builds a Chalit chart inside the control's canvases. RefreshChart turns a one-letter style code
 * into a style name, looks up that style's border in StyleMaster and its geometry in BorderDesign,
 * then places and sizes ChartCanvas inside the border. DrawChartObjects loads the design rows for
 * that style and scales each row's design coordinates into the inner area. It adds WPF shapes for
 * known object names, passes other names to RenderObjects and finishes with RenderHouses.
 * RefreshChart calls DrawChartObjects last, after it has set offsetX, offsetY, imageFolder and the
 * ChartCanvas placement, which the drawing reads through shared fields.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Redraws the whole chart from scratch: reloads data, resets the label position tables,
        /// picks the border image and border geometry, then draws the design objects into the inner
        /// area.
        /// </summary>
        internal void RefreshChart()
        {
            // Data is loaded before any drawing so the later render calls read current values.
            LoadData();
            // The arrays are recreated rather than cleared, giving 13 rows and 12 rows of two
            // ints, all zero, for the new drawing.
            FirstLabelPositions = new int[13, 02];
            HouseLabelPositions = new int[12, 02];
            // Background and children are cleared first so nothing from the previous drawing
            // survives if a later step draws less.
            ChartCanvas.Background = null;
            ChartCanvas.Children.Clear();
            // Any code not listed below, including null, leaves the default "North Indian".
            string style = "North Indian";
            if (StyleCode == "N") style = "North Indian";
            else if (StyleCode == "S") style = "South Indian";
            else if (StyleCode == "B") style = "Bengali";
            else if (StyleCode == "O") style = "Oriya";
            else if (StyleCode == "W") style = "Western";
            else if (StyleCode == "L") style = "Sri Lankan";
            // A chart drawn with a background uses the print font set, and one drawn without it
            // uses the display set.
            if (HasBackground) colorScheme = AppState.ChartFontSetPrint; else colorScheme = AppState.ChartFontSetDisplay;
            // The border type for the style decides the branches below: "Rect" can give a solid
            // background, "None" suppresses the border, and "Circle" selects the circular border
            // variants.
            string sss = ""; string ext = ""; string cont = ""; cont = AppState.GetChalitBorderType(style);
            // The solid fill is only applied for rectangular borders on charts with a background;
            // an "Img-" design row drawn later replaces it.
            if ((cont == "Rect") && HasBackground) { ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32); }
            // Single quotes in the style name are doubled so the name stays one SQL string
            // literal; a null style name becomes an empty pattern.
            sss = "select distinct BorderName from StyleMaster where Style Like '" + (AppState.ChartStyleName ?? "").Replace("'", "''") + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            borderName = (Convert.ToString(DBModule.GetExecuteScalar(sss, "LeoMaster", true)));
            // A stored name such as "Gold.png" becomes "Gold" with ext ".png", which later marks
            // it as an image border instead of a caption.
            if (borderName.EndsWith(".png")) { borderName = borderName.Replace(".png", ""); ext = ".png"; }
            // An empty name or a "None" border type both map to "None" with ext set, so the image
            // branch below loads no image and SetCaption is skipped.
            if (borderName == "" || cont == "None") { borderName = "None"; ext = ".png"; }
            else if (cont == "Circle") { borderName = "Circle-" + borderName; }
            // After each removal the index is set to -1 so the scan restarts at 0, because
            // removing shifts the remaining children; only child Canvas elements are kept.
            for (int i = 0; i < OverlayCanvas.Children.Count; i++) { if (OverlayCanvas.Children[i].GetType() != typeof(Canvas)) { OverlayCanvas.Children.RemoveAt(i); i = -1; } }
            OverlayCanvas.Background = null; BorderCanvas.Background = null;
            // For black schemes the design images come from the BWChart folder; otherwise
            // imageFolder keeps the value it already holds.
            if (ColorScheme.StartsWith("Black")) {imageFolder = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartImage\\"; }
            // Image borders are loaded from ChartsBorder, or its BWChart copy for black schemes,
            // and painted as the BorderCanvas background; names without a ".png" extension are
            // shown as a caption instead.
            if (ext != "") { if (borderName != "None") { chartLabel = AppState.InstallDirectory + "\\Database\\Images\\Charts\\ChartsBorder\\" + borderName + ".png"; if (ColorScheme.StartsWith("Black")) { chartLabel = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartsBorder\\" + borderName + ".png"; } ChartCanvas.Children.Clear(); ImageBrush imgb = new ImageBrush(); imgb.ImageSource = new BitmapImage(new Uri(chartLabel)); BorderCanvas.Background = imgb; } }
            else { SetCaption(borderName); }
            // The border name is quoted the same way as the style name above; the resulting
            // geometry row is read even when the name is "None".
            sss = "Select * from BorderDesign where BorderName like '" + borderName.Replace("'", "''") + "'";
            DataTable dtd = DBModule.GetDataTable(sss, "ChartMaster", false);
            // The first row must exist. The ratios map border design units to device units: with
            // ChartWidth 400 and BorderW 200, ratW is 2, so every horizontal border value is
            // doubled.
            double ratW = 01;double ratH = 01;double brdW = Convert.ToDouble(dtd.Rows[0]["BorderW"]);double brdH = Convert.ToDouble(dtd.Rows[0]["BorderH"]);ratW = ChartWidth / brdW;ratH = ChartHeight / brdH;
            // Offsets are zeroed here and added to every design coordinate during drawing, so the
            // current drawing adds no shift.
            BorderCanvas.Width = ChartWidth; BorderCanvas.Height = ChartHeight;offsetX = 00; offsetY = 00;innerWidth = Convert.ToDouble(dtd.Rows[0]["InnerW"]) * ratW;innerHeight = Convert.ToDouble(dtd.Rows[0]["InnerH"]) * ratH;
            // The inner rectangle of the border design is scaled by the same ratios; an InnerX of
            // 20 with ratW 2 puts ChartCanvas 40 units from the left.
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(dtd.Rows[0]["InnerY"]) * ratH); Canvas.SetLeft(ChartCanvas, Convert.ToDouble(dtd.Rows[0]["InnerX"]) * ratW); ChartCanvas.Width = innerWidth; ChartCanvas.Height = innerHeight;
            // Text height scales against referenceHeight instead of ChartHeight: InnerH 150,
            // BorderH 200 and referenceHeight 400 give 300 however large the chart is drawn.
            double textHeight = Convert.ToDouble(dtd.Rows[0]["InnerH"]) * (referenceHeight / brdH);
            DrawChartObjects(style, innerWidth, innerHeight, textHeight);
        }
        /// <summary>
        /// Draws each row of the loaded design table onto ChartCanvas in row order, so later rows
        /// paint over earlier ones. width and height are the inner area in device units, and
        /// textHeight is passed through unchanged to RenderObjects and RenderHouses.
        /// </summary>
        private void DrawChartObjects(string style, double width, double height, double textHeight)
        {
            // The flag is cleared before the call so that only the loader, through the ref
            // argument, can set it for this drawing.
            KpRequested = false;
            AppState.LoadChalitDesignTables(style, ChartKind, ChartMode, IsMirrored, ref KpRequested);
            // The loader fills the Chalit house tables; the rows below are read as ChalitDesignTable.
            AppState.ChalitDesignTable = AppState.ChalitHouseDesignTable;
            // These factors stay at 1 when the table is empty, and in that case nothing is drawn
            // at all.
            double xFact = 1; double yFact = 1; double xyFact = 1;
            if (AppState.ChalitDesignTable.Rows.Count > 0)
            {
                // Row 0 also carries the design's base size and chart origin, which are kept in
                // fields for later use.
                chartX = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartX"]); chartY = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartY"]); BaseWidth = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartW"]); BaseHeight = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartH"]);
                // With width 300 on base 150 and height 240 on base 160, xFact is 2 and yFact 1.5;
                // xyFact takes the smaller, 1.5, so stroke widths grow no more than the tighter
                // axis.
                xFact = width / BaseWidth; yFact = height / BaseHeight; xyFact = xFact; if (xFact > yFact) { xyFact = yFact; }
                // Children are cleared again so the rows below are the only shapes in ChartCanvas.
                ChartCanvas.Children.Clear(); double x1 = 0, x2 = 0, y1 = 0, y2 = 0, w1 = 0, h1 = 0;
                for (int i = 0; i < AppState.ChalitDesignTable.Rows.Count; i++)
                {
                    // Each coordinate gets the offset and then its axis factor: X1 of 50 with
                    // xFact 2 and no offset becomes 100.
                    x1 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X1"]) + offsetX) * xFact;
                    x2 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X2"]) + offsetX) * xFact;
                    y1 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y1"]) + offsetY) * yFact;
                    y2 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y2"]) + offsetY) * yFact;
                    // Sizes use raw differences, so the offsets cancel and only the factor
                    // applies; Abs keeps the size positive when the end point lies left of or
                    // above the start.
                    w1 = Math.Abs(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X2"]) - Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X1"])) * xFact;
                    h1 = Math.Abs(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y2"]) - Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y1"])) * yFact;
                    // Object names are matched exactly and case-sensitively; each shape is named
                    // from ObjectName plus ObjectSeq.
                    if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new Line();
                        lineShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        lineShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        lineShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        lineShape.X1 = x1; lineShape.Y1 = y1; lineShape.X2 = x2; lineShape.Y2 = y2;
                        ChartCanvas.Children.Add(lineShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // The smaller scaled coordinate becomes the top-left corner, so rows may
                        // list their corners in either order.
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = w1; rectShape.Height = h1;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // Filled variants use LineColor for both fill and stroke, so outline and
                        // interior match.
                        rectShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = w1; rectShape.Height = h1;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // A circle's diameter comes from the horizontal extent only, so with
                        // unequal xFact and yFact it keeps its round shape rather than stretching.
                        ellipseShape.Width = w1; ellipseShape.Height = w1;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w1; ellipseShape.Height = w1;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // Unlike Circle, an oval takes both w1 and h1 and stretches with the two
                        // axis factors.
                        ellipseShape.Width = w1; ellipseShape.Height = h1;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w1; ellipseShape.Height = h1;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        double p1 = 0, p2 = 0, p3 = 0, p4 = 0;
                        // The Polygon column must hold at least four comma-separated numbers:
                        // items 0 and 1 are the first control point, items 2 and 3 the second.
                        string[] poly = AppState.ChalitDesignTable.Rows[i]["Polygon"].ToString().Split(',');
                        p1 = (Convert.ToDouble(poly[0]) + offsetX) * xFact; p2 = (Convert.ToDouble(poly[2]) + offsetX) * xFact;
                        p3 = (Convert.ToDouble(poly[1]) + offsetY) * yFact; p4 = (Convert.ToDouble(poly[3]) + offsetY) * yFact;
                        pathShape = new Path();
                        pathShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        PathFigure pF1 = new PathFigure();
                        // One cubic Bezier runs from (X1,Y1) to (X2,Y2), bent by the two scaled
                        // control points from the Polygon column.
                        pF1.StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1));
                        BezierSegment bs1 = new BezierSegment();
                        bs1.Point1 = new Point(p1, p3);
                        bs1.Point2 = new Point(p2, p4);
                        bs1.Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
                        pF1.Segments.Add(bs1);
                        PathGeometry pg1 = new PathGeometry();
                        pg1.Figures.Add(pF1);
                        pathShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString()) * xyFact;
                        pathShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = pg1;
                        ChartCanvas.Children.Add(pathShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // The image path is imageFolder plus ImgName, so it depends on the folder
                        // chosen in RefreshChart.
                        ImageBrush imgb = new ImageBrush();
                        imgb.ImageSource = new BitmapImage(new Uri(imageFolder + AppState.ChalitDesignTable.Rows[i]["ImgName"].ToString()));
                        // An image row sets the canvas background, so a later image row replaces
                        // an earlier one, and shapes added before or after draw on top.
                        ChartCanvas.Background = imgb;
                    }
                    else
                    {
                        // Other object names are drawn by RenderObjects, using the same scaled
                        // corners and the unscaled text height.
                        RenderObjects(AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString(), style, x1, y1, x2, y2, textHeight);
                    }
                }
                // Houses are drawn after every design row, so they sit above the shapes;
                // PopulationName is read from the first row only.
                RenderHouses(textHeight, AppState.ChalitDesignTable.Rows[0]["PopulationName"].ToString());
            }
        }
    }
}
