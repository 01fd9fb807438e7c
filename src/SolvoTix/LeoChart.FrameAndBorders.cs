/*
 * Draws a chart's decorative frame and border, and sizes the inner area where the chart itself
 * goes. DrawFrameDesign reads the FrameDesign rows for the current caption and draws them on
 * OverlayCanvas as scaled lines, rectangles, ellipses, Bézier curves or a background image.
 * LoadBorderChart and LoadShapedBorder follow the same steps: pick a border name from StyleMaster,
 * paint its PNG on BorderCanvas or pass the name to SetCaption, then use the BorderDesign row to
 * place ChartCanvas inside the border. LoadBorderChart then puts a MundaneChart in that area, and
 * LoadShapedBorder hands the sizes to BuildChart. All three clear OverlayCanvas of drawn shapes
 * first and share the colorScheme, imageFolder and inner-size fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Each call starts by removing the shapes drawn before and then redraws them all, so
        /// calling it again with the same caption replaces the frame rather than stacking a second
        /// copy.
        /// </summary>
        private void DrawFrameDesign()
        {
            // A background means the print font set is used; otherwise the display set is used.
            // DrawFrameDesign, LoadBorderChart and LoadShapedBorder all make this same choice
            // first.
            if (HasBackground)
            {
                colorScheme = AppState.ChartFontSetPrint;
            }
            else
            {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            // Single quotes in caption are doubled so the name stays inside the SQL literal, and a
            // null caption becomes an empty string. Rows come back ordered by ObjectSeq, and later
            // children of a WPF Canvas draw on top, so a higher ObjectSeq paints over a lower one.
            string query = "Select * from FrameDesign where DesignName like '" + ("" + caption).Replace("'", "''") + "' order by ObjectSeq";
            System.Data.DataTable dt = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            double scaleX, scaleY, strokeScale;
            scaleX = 1.0;
            scaleY = 1.0;
            strokeScale = 1.0;

            // With no matching rows, nothing below runs, and the overlay and border canvases keep
            // whatever they held before.
            if (dt.Rows.Count > 0)
            {
                // The first row also holds the frame's origin and design size, but it is still
                // drawn as a shape in the loop below like every other row.
                chartX = Convert.ToDouble(dt.Rows[0]["FrameX"]);
                chartY = Convert.ToDouble(dt.Rows[0]["FrameY"]);
                BaseWidth = Convert.ToDouble(dt.Rows[0]["FrameW"]);
                BaseHeight = Convert.ToDouble(dt.Rows[0]["FrameH"]);

                // Design coordinates are stretched to the chart size on each axis separately. For
                // example, ChartWidth 600 over FrameW 300 gives scaleX 2, and ChartHeight 400 over
                // FrameH 400 gives scaleY 1.
                scaleX = ChartWidth / BaseWidth;
                scaleY = ChartHeight / BaseHeight;
                // Stroke widths use the smaller of the two scales, so lines stay in proportion on
                // the tighter axis. With scaleX 2 and scaleY 1, a LineWidth of 3 draws 3 pixels
                // wide.
                strokeScale = scaleX;
                if (scaleX > scaleY)
                {
                    strokeScale = scaleY;
                }
                BorderCanvas.Width = ChartWidth;
                BorderCanvas.Height = ChartHeight;

                // Removes every child whose exact type is not Canvas, so nested canvases stay and
                // earlier shapes go. Setting i to -1 makes the loop restart from index 0 after
                // each removal, because removing a child shifts the indexes that follow it. A
                // class derived from Canvas is removed, because the type match is exact.
                for (int i = 0; i < OverlayCanvas.Children.Count; i++)
                {
                    if (OverlayCanvas.Children[i].GetType() != typeof(Canvas))
                    {
                        OverlayCanvas.Children.RemoveAt(i);
                        i = -1;
                    }
                }
                OverlayCanvas.Background = null;
                // The overlay gets a white background, which an "Img-" row further down may
                // replace with an image.
                OverlayCanvas.Background = new SolidColorBrush(Colors.White);
                Canvas.SetTop(OverlayCanvas, chartY);
                Canvas.SetLeft(OverlayCanvas, chartX);
                OverlayCanvas.Width = ChartWidth;
                OverlayCanvas.Height = ChartHeight;
                double startX, endX, startY, endY, w, h;
                startX = 0.0;
                endX = 0.0;
                startY = 0.0;
                endY = 0.0;
                w = 0.0;
                h = 0.0;
                // Each row's end points are scaled on their own axis. w and h are the absolute
                // spans, so they do not depend on the point order. For example, X1 50, X2 10 and
                // scaleX 2 give startX 100, endX 20 and w 80.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    startX = Convert.ToDouble(dt.Rows[i]["X1"]) * scaleX;
                    endX = Convert.ToDouble(dt.Rows[i]["X2"]) * scaleX;
                    startY = Convert.ToDouble(dt.Rows[i]["Y1"]) * scaleY;
                    endY = Convert.ToDouble(dt.Rows[i]["Y2"]) * scaleY;
                    w = Math.Abs(Convert.ToDouble(dt.Rows[i]["X2"]) - Convert.ToDouble(dt.Rows[i]["X1"])) * scaleX;
                    h = Math.Abs(Convert.ToDouble(dt.Rows[i]["Y2"]) - Convert.ToDouble(dt.Rows[i]["Y1"])) * scaleY;
                    // ObjectName is matched exactly and with case: "line" is lowercase while the
                    // other kinds start with a capital letter. A row whose name matches none of
                    // these branches draws nothing.
                    if (dt.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new System.Windows.Shapes.Line();
                        // The element name joins the kind and the sequence, for example "line"
                        // with ObjectSeq 4 gives "line4".
                        lineShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        lineShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        lineShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        lineShape.X1 = startX;
                        lineShape.Y1 = startY;
                        lineShape.X2 = endX;
                        lineShape.Y2 = endY;
                        OverlayCanvas.Children.Add(lineShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new System.Windows.Shapes.Rectangle();
                        rectShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        // A Canvas places a shape by its top-left corner, so the smaller of each
                        // pair of coordinates is used. Rows may therefore give their corners in
                        // any order; with the example above, the left edge is 20.
                        if (startX < endX)
                        {
                            Canvas.SetLeft(rectShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(rectShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, endY);
                        }
                        rectShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = w;
                        rectShape.Height = h;
                        OverlayCanvas.Children.Add(rectShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        // A filled rectangle uses LineColor for both its fill and its outline, so
                        // it draws as one solid colour.
                        rectShape = new System.Windows.Shapes.Rectangle();
                        rectShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        rectShape.Fill = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        if (startX < endX)
                        {
                            Canvas.SetLeft(rectShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(rectShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, endY);
                        }
                        rectShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = w;
                        rectShape.Height = h;
                        OverlayCanvas.Children.Add(rectShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // Height is set from w as well as width, so a Circle is always round and
                        // as wide as the row's horizontal span; Y1 and Y2 only set its top edge.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        if (startX < endX)
                        {
                            Canvas.SetLeft(ellipseShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(ellipseShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, endY);
                        }
                        ellipseShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w;
                        ellipseShape.Height = w;
                        OverlayCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        if (startX < endX)
                        {
                            Canvas.SetLeft(ellipseShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(ellipseShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, endY);
                        }
                        ellipseShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w;
                        ellipseShape.Height = w;
                        OverlayCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // An Oval uses the scaled width and height separately, so it fits the full
                        // bounding box that the two corners describe.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        if (startX < endX)
                        {
                            Canvas.SetLeft(ellipseShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(ellipseShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, endY);
                        }
                        ellipseShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w;
                        ellipseShape.Height = h;
                        OverlayCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        if (startX < endX)
                        {
                            Canvas.SetLeft(ellipseShape, startX);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, endX);
                        }
                        if (startY < endY)
                        {
                            Canvas.SetTop(ellipseShape, startY);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, endY);
                        }
                        ellipseShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = w;
                        ellipseShape.Height = h;
                        OverlayCanvas.Children.Add(ellipseShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        double x, y, x1, y1;
                        x = 0.0;
                        y = 0.0;
                        x1 = 0.0;
                        y1 = 0.0;
                        string[] parts;
                        // The Polygon column is split on commas, and its first four values are
                        // read as x,y of the first control point and then x,y of the second. If
                        // there are fewer than four values, indexing parts throws.
                        parts = dt.Rows[i]["Polygon"].ToString().Split(',');
                        x = Convert.ToDouble(parts[0]) * scaleX;
                        x1 = Convert.ToDouble(parts[2]) * scaleX;
                        y = Convert.ToDouble(parts[1]) * scaleY;
                        y1 = Convert.ToDouble(parts[3]) * scaleY;
                        pathShape = new System.Windows.Shapes.Path();
                        pathShape.Name = dt.Rows[i]["ObjectName"].ToString() + dt.Rows[i]["ObjectSeq"].ToString();
                        System.Windows.Media.PathFigure pf;
                        pf = new System.Windows.Media.PathFigure();
                        // The figure is one cubic Bézier from the scaled (X1,Y1) to the scaled
                        // (X2,Y2), pulled toward the two control points, which are scaled the same
                        // way. The figure is not closed or filled, so only its stroke shows.
                        pf.StartPoint = new System.Windows.Point(Convert.ToDouble(startX), Convert.ToDouble(startY));
                        System.Windows.Media.BezierSegment bzs;
                        bzs = new System.Windows.Media.BezierSegment();
                        bzs.Point1 = new System.Windows.Point(x, y);
                        bzs.Point2 = new System.Windows.Point(x1, y1);
                        bzs.Point3 = new System.Windows.Point(Convert.ToDouble(endX), Convert.ToDouble(endY));
                        pf.Segments.Add(bzs);
                        System.Windows.Media.PathGeometry pg;
                        pg = new System.Windows.Media.PathGeometry();
                        pg.Figures.Add(pf);
                        pathShape.Stroke = GetColorBrush(dt.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(dt.Rows[i]["LineWidth"].ToString()) * strokeScale;
                        pathShape.StrokeDashArray = AppState.GetDashArray(dt.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = pg;
                        OverlayCanvas.Children.Add(pathShape);
                    }
                    else if (dt.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // An "Img-" row adds no child. It replaces the overlay's white background
                        // with an image, stretched by the brush's default setting.
                        System.Windows.Media.ImageBrush bu;
                        bu = new System.Windows.Media.ImageBrush();
                        // The file path is imageFolder followed by ImgName. imageFolder changes in
                        // the two border loaders only when the scheme starts with "Black";
                        // otherwise it keeps its current value.
                        bu.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageFolder + dt.Rows[i]["ImgName"].ToString()));
                        OverlayCanvas.Background = bu;
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: the border name found here decides which BorderDesign row is read,
        /// and that row's inner rectangle decides where ChartCanvas goes and how big the
        /// MundaneChart is.
        /// </summary>
        internal void LoadBorderChart()
        {
            // ChartCanvas loses its background and children before the optional print fill, so a
            // chart without a background ends up with none.
            ChartCanvas.Background = null;
            ChartCanvas.Children.Clear();

            if (HasBackground)
            {
                colorScheme = AppState.ChartFontSetPrint;
            }
            else
            {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            string query = "";
            string extension = "";
            string borderType = "";
            if (HasBackground)
            {
                // When printing with a background, the inner chart area is filled with the print
                // font set's colour.
                ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
            }
            // The border name comes from the StyleMaster entry for the current style, limited to
            // rows whose DisplayFlag is at least the app's level, and quotes in the style name are
            // doubled.
            query = "select distinct BorderName from StyleMaster where Style Like '" + ("" + AppState.ChartStyleName).Replace("'", "''") + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            // If the query returns null, Convert.ToString gives an empty string, and the next
            // check maps that to "None".
            borderName = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(query, "LeoMaster", true));
            // A name ending in ".png" marks an image border. Replace strips every ".png" in the
            // name, and the bare name is used for both the file path and the BorderDesign lookup.
            if (borderName.EndsWith(".png"))
            {
                borderName = borderName.Replace(".png", "");
                extension = ".png";
            }
            // An empty name becomes "None", which still has a BorderDesign row but draws no image.
            if (borderName == "" || borderType == "None")
            {
                borderName = "None";
                extension = ".png";
            }
            // This is the same removal pass as in DrawFrameDesign: every child except exact Canvas
            // instances leaves the overlay.
            for (int i = 0; i < OverlayCanvas.Children.Count; i++)
            {
                if (OverlayCanvas.Children[i].GetType() != typeof(Canvas))
                {
                    OverlayCanvas.Children.RemoveAt(i);
                    i = -1;
                }
            }
            OverlayCanvas.Background = null;
            BorderCanvas.Background = null;
            // A scheme starting with "Black" switches imageFolder to the black-and-white image
            // set, which later "Img-" rows in DrawFrameDesign read from.
            if (ColorScheme.StartsWith("Black"))
            {
                imageFolder = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartImage\\";
            }
            // When the border is an image, it is painted as the BorderCanvas background, using the
            // black-and-white folder for "Black" schemes. A name without ".png" has no image and
            // goes to SetCaption instead.
            if (extension != "")
            {
                if (borderName != "None")
                {
                    string imgpath;
                    imgpath = AppState.InstallDirectory + "\\Database\\Images\\Charts\\ChartsBorder\\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black"))
                    {
                        imgpath = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartsBorder\\" + borderName + ".png";
                    }
                    ChartCanvas.Children.Clear();
                    System.Windows.Media.ImageBrush ib;
                    ib = new System.Windows.Media.ImageBrush();
                    ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imgpath));
                    BorderCanvas.Background = ib;
                }
            }
            else
            {
                SetCaption(borderName);
            }
            // This looks up the border's geometry by its bare name, which may be "None".
            query = "Select * from BorderDesign where BorderName like '" + borderName.Replace("'", "''") + "'";
            System.Data.DataTable dt = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            double scaleX, scaleY, borderW, borderH;
            scaleX = 1.0;
            scaleY = 1.0;
            // The first BorderDesign row is required: if no row matches, Rows[0] throws. Any
            // further rows are ignored.
            borderW = Convert.ToDouble(dt.Rows[0]["BorderW"]);
            borderH = Convert.ToDouble(dt.Rows[0]["BorderH"]);
            // The border's design size is scaled to the chart on each axis separately, and
            // BorderCanvas is sized to match so the image fills it.
            scaleX = ChartWidth / borderW;
            scaleY = ChartHeight / borderH;
            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;
            offsetX = 0.0;
            offsetY = 0.0;
            // The inner rectangle is scaled the same way. For example, with BorderW 500 and
            // ChartWidth 1000, scaleX is 2, so InnerX 40 and InnerW 420 place ChartCanvas 80 from
            // the left and make it 840 wide. innerWidth and innerHeight are kept in fields for use
            // elsewhere in the class.
            innerWidth = Convert.ToDouble(dt.Rows[0]["InnerW"]) * scaleX;
            innerHeight = Convert.ToDouble(dt.Rows[0]["InnerH"]) * scaleY;
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(dt.Rows[0]["InnerY"]) * scaleY);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(dt.Rows[0]["InnerX"]) * scaleX);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;
            ChartCanvas.Children.Clear();
            // The inner chart is sized to the scaled inner rectangle. It is set up fully before
            // DrawChart is called and before it is added to the canvas.
            MundaneChart chart = new MundaneChart();
            chart.SetPackageType(PackageType);
            chart.SetLanguage(ChartKind2);
            chart.SetChartVariant(KpMode);
            chart.SetWidth(innerWidth);
            chart.SetHeight(innerHeight);
            chart.IsDrawn = HasBackground;
            chart.DrawChart();
            ChartCanvas.Children.Add(chart);
        }

        /// <summary>
        /// This works like LoadBorderChart, but the border shape from AppState changes both the
        /// fill and the border name. The chart is then built by BuildChart instead of an inline
        /// MundaneChart.
        /// </summary>
        internal void LoadShapedBorder()
        {
            ChartCanvas.Background = null;
            ChartCanvas.Children.Clear();

            if (HasBackground)
            {
                colorScheme = AppState.ChartFontSetPrint;
            }
            else
            {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            string query = "";
            string extension = "";
            string borderType = "";
            // The shape type is read before the name lookup, because "None" and "Circle" both
            // change the border name chosen below.
            borderType = AppState.GetLoshuBorderType();
            // The print-colour fill is applied only to rectangular borders, so a circular border's
            // corners stay clear.
            if (borderType == "Rect" && HasBackground)
            {
                ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
            }
            query = "select distinct BorderName from StyleMaster where Style Like '" + ("" + AppState.ChartStyleName).Replace("'", "''") + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            borderName = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(query, "LeoMaster", true));
            if (borderName.EndsWith(".png"))
            {
                borderName = borderName.Replace(".png", "");
                extension = ".png";
            }
            if (borderName == "" || borderType == "None")
            {
                borderName = "None";
                extension = ".png";
            }
            else if (borderType == "Circle")
            {
                borderName = "Circle-" + borderName;
            }
            for (int i = 0; i < OverlayCanvas.Children.Count; i++)
            {
                if (OverlayCanvas.Children[i].GetType() != typeof(Canvas))
                {
                    OverlayCanvas.Children.RemoveAt(i);
                    i = -1;
                }
            }
            OverlayCanvas.Background = null;
            BorderCanvas.Background = null;
            if (ColorScheme.StartsWith("Black"))
            {
                imageFolder = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartImage\\";
            }
            // The image, or SetCaption, is chosen here the same way as in LoadBorderChart, but
            // with the name that may now carry the "Circle-" prefix.
            if (extension != "")
            {
                if (borderName != "None")
                {
                    string imgpath;
                    imgpath = AppState.InstallDirectory + "\\Database\\Images\\Charts\\ChartsBorder\\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black"))
                    {
                        imgpath = AppState.InstallDirectory + "\\Database\\Images\\Charts\\BWChart\\ChartsBorder\\" + borderName + ".png";
                    }
                    ChartCanvas.Children.Clear();
                    System.Windows.Media.ImageBrush ib;
                    ib = new System.Windows.Media.ImageBrush();
                    ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imgpath));
                    BorderCanvas.Background = ib;
                }
            }
            else
            {
                SetCaption(borderName);
            }
            // The geometry row for the shaped name must exist, because Rows[0] is read without a
            // check.
            query = "Select * from BorderDesign where BorderName like '" + borderName.Replace("'", "''") + "'";
            System.Data.DataTable dt = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            double scaleX, scaleY, borderW, borderH, scaledHeight;
            scaleX = 1.0;
            scaleY = 1.0;
            borderW = Convert.ToDouble(dt.Rows[0]["BorderW"]);
            borderH = Convert.ToDouble(dt.Rows[0]["BorderH"]);
            scaleX = ChartWidth / borderW;
            scaleY = ChartHeight / borderH;
            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;
            offsetX = 0.0;
            offsetY = 0.0;
            innerWidth = Convert.ToDouble(dt.Rows[0]["InnerW"]) * scaleX;
            innerHeight = Convert.ToDouble(dt.Rows[0]["InnerH"]) * scaleY;
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(dt.Rows[0]["InnerY"]) * scaleY);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(dt.Rows[0]["InnerX"]) * scaleX);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;
            // Unlike innerHeight, which is scaled by ChartHeight, this height is scaled by
            // referenceHeight. For example, InnerH 300 with BorderH 400 and referenceHeight 800
            // gives 600.
            scaledHeight = Convert.ToDouble(dt.Rows[0]["InnerH"]) * (referenceHeight / borderH);
            // BuildChart receives the on-screen inner size together with the height scaled by
            // referenceHeight.
            BuildChart(innerWidth, innerHeight, scaledHeight);
        }

    }
}
