/*
 * Draws one nested chart design into this control's ChartCanvas. It asks AppState to load the
 * design rows for a chart and category into ChartDesignTableAlt, so that call must come before any
 * read of the table. Each row's stored coordinates are scaled from the design's ChartW/ChartH size
 * to the requested width and height, and the row becomes a line, rectangle, ellipse, Bezier path
 * or background image on a new child Canvas placed at left/top. Once the panel is added, the scale
 * factors, the first row's PopulationName and chartValue go to the DrawChart overload that takes
 * the scale factors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace SolvoTix
{
    /// <summary>
    /// LeoChart.xaml 的交互逻辑
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Builds and places one panel from the loaded design rows; chartValue is not used here and
        /// is only forwarded. The lineShape, rectShape, ellipseShape and pathShape fields are
        /// overwritten for each matching row, so after the call they hold only the last shape of
        /// each kind.
        /// </summary>
        private void DrawChart(string categoryName, string chartName, double left, double top, double width, double height, double chartValue)
        {
            Canvas chartPanel = new Canvas();
            // Refills the shared AppState.ChartDesignTableAlt using this control's ChartKind and
            // ChartMode; every later read in this method depends on this load.
            AppState.LoadChartDesignByName(chartName, categoryName, ChartKind, ChartMode);
            double scaleX = 1;
            double scaleY = 1;
            double lineScale = 1;
            // With no rows, the scales stay 1 and the panel gets no size, position or children,
            // but it is still added to ChartCanvas; only the forwarding call at the end is
            // skipped.
            if (AppState.ChartDesignTableAlt.Rows.Count > 0)
            {
                // Scales come from row 0 alone, so all rows share one design size. For example,
                // ChartW 200 and width 100 give scaleX 0.5. A ChartW of 0 yields an infinite or
                // NaN scale rather than an exception, because this is floating-point division.
                scaleX = width / Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[0]["ChartW"]);
                scaleY = height / Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[0]["ChartH"]);
                // A null background leaves the panel transparent, and its empty areas are not
                // hit-testable, unless an "Img-" row sets a background below.
                chartPanel.Background = null;
                // Math.Abs keeps the panel size non-negative, but scaleX and scaleY keep the sign
                // of width and height, so a negative size mirrors the shape coordinates.
                chartPanel.Width = Math.Abs(width);
                chartPanel.Height = Math.Abs(height);
                Canvas.SetTop(chartPanel, top);
                Canvas.SetLeft(chartPanel, left);
                // Stroke thickness follows the smaller of the two scales so lines never thicken
                // more than the tighter axis allows. For example, scaleX 0.5 and scaleY 0.8 give
                // lineScale 0.5, and a LineWidth of 4 draws at 2.
                lineScale = scaleX;
                if (scaleX > scaleY)
                {
                    lineScale = scaleY;
                }
                // These corner values are overwritten on every row and are only meaningful for the
                // row being drawn.
                double x1 = 0;
                double x2 = 0;
                double y1 = 0;
                double y2 = 0;
                for (int i = 0; i < AppState.ChartDesignTableAlt.Rows.Count; i++)
                {
                    // Design coordinates pass through Convert.ToInt32 before scaling, so they are
                    // whole numbers first. A DBNull or non-integer text value in X1, X2, Y1 or Y2
                    // throws here, even for rows whose ObjectName matches no branch.
                    x1 = Convert.ToInt32(AppState.ChartDesignTableAlt.Rows[i]["X1"]) * scaleX;
                    x2 = Convert.ToInt32(AppState.ChartDesignTableAlt.Rows[i]["X2"]) * scaleX;
                    y1 = Convert.ToInt32(AppState.ChartDesignTableAlt.Rows[i]["Y1"]) * scaleY;
                    y2 = Convert.ToInt32(AppState.ChartDesignTableAlt.Rows[i]["Y2"]) * scaleY;
                    // ObjectName is compared case-sensitively, and "line" is the only lowercase
                    // name. A row whose name matches no branch and does not start with "Img-" is
                    // skipped silently.
                    if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new Line();
                        // The element name is ObjectName plus ObjectSeq, for example "line3".
                        // FrameworkElement.Name rejects strings that are not valid identifiers, so
                        // ObjectSeq must keep the result valid.
                        lineShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        // For every shape except Poly, the Polygon column holds a rotation angle
                        // in degrees. Applied as a LayoutTransform, the rotation also changes the
                        // layout size of the element.
                        lineShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        lineShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        lineShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        // Line endpoints are used exactly as scaled, with no ordering, unlike the
                        // boxed shapes below.
                        lineShape.X1 = x1;
                        lineShape.Y1 = y1;
                        lineShape.X2 = x2;
                        lineShape.Y2 = y2;
                        chartPanel.Children.Add(lineShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        // Boxed shapes take their top-left from the smaller coordinate and their
                        // size from the absolute span. For example, x1 50 and x2 10 give left 10
                        // and width 40, so the two corners may be stored in either order.
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(rectShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(rectShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, y2);
                        }
                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = Math.Abs(x2 - x1);
                        rectShape.Height = Math.Abs(y2 - y1);
                        chartPanel.Children.Add(rectShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        // The same LineColor drives both fill and stroke, so a filled rectangle's
                        // outline matches its interior.
                        rectShape.Fill = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(rectShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(rectShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, y2);
                        }
                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = Math.Abs(x2 - x1);
                        rectShape.Height = Math.Abs(y2 - y1);
                        chartPanel.Children.Add(rectShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // A Circle takes its size from the horizontal span only. With x from 10 to
                        // 50 and y from 0 to 20, it draws 40 by 40, with its top still at the
                        // smaller y.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(ellipseShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(ellipseShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        // Height repeats the x span on purpose so the ellipse stays round
                        // regardless of Y1 and Y2.
                        ellipseShape.Height = Math.Abs(x2 - x1);
                        chartPanel.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        // FCircle is Circle plus a fill in LineColor, so it is also sized from the
                        // x span alone.
                        ellipseShape.Fill = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(ellipseShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(ellipseShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(x2 - x1); 
                        chartPanel.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // Unlike Circle, Oval uses both spans, so x 10..50 and y 0..20 give a 40
                        // by 20 ellipse.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(ellipseShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(ellipseShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(y2 - y1);
                        chartPanel.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();
                        // FOval is Oval plus a fill in LineColor, with the same per-axis sizing.
                        ellipseShape.Fill = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        if (x1 < x2)
                        {
                            Canvas.SetLeft(ellipseShape, x1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, x2);
                        }
                        if (y1 < y2)
                        {
                            Canvas.SetTop(ellipseShape, y1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, y2);
                        }
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(y2 - y1);
                        
                        chartPanel.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        // For Poly rows, Polygon holds comma-separated numbers instead of an
                        // angle: the first control point's x and y, then the second's. Fewer than
                        // four parts throws IndexOutOfRangeException. For example, "10,20,30,40"
                        // with scaleX 0.5 and scaleY 2 gives control points (5,40) and (15,80).
                        // Unlike the endpoints, these values are not rounded to whole numbers.
                        string[] controlPoints = AppState.ChartDesignTableAlt.Rows[i]["Polygon"].ToString().Split(',');
                        double controlX1 = Convert.ToDouble(controlPoints[0]) * scaleX;
                        double controlX2 = Convert.ToDouble(controlPoints[2]) * scaleX;
                        double controlY1 = Convert.ToDouble(controlPoints[1]) * scaleY;
                        double controlY2 = Convert.ToDouble(controlPoints[3]) * scaleY;
                        pathShape = new Path();
                        pathShape.Name = AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTableAlt.Rows[i]["ObjectSeq"].ToString();

                        PathFigure figure = new PathFigure();
                        // The curve starts at the row's first scaled corner and ends at the
                        // second, so X1/Y1 and X2/Y2 act as endpoints here.
                        figure.StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1));

                        // A single cubic Bezier segment bends between the endpoints through the
                        // two control points; no rotation is applied to Poly rows.
                        BezierSegment curve = new BezierSegment();
                        curve.Point1 = new Point(controlX1, controlY1);
                        curve.Point2 = new Point(controlX2, controlY2);
                        curve.Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2));

                        figure.Segments.Add(curve);

                        // The path is given only a stroke, never a fill, so just the curve line
                        // shows.
                        PathGeometry geometry = new PathGeometry();
                        geometry.Figures.Add(figure);
                        pathShape.Stroke = GetColorBrush(AppState.ChartDesignTableAlt.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTableAlt.Rows[i]["LineWidth"].ToString()) * lineScale;
                        pathShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTableAlt.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = geometry;
                        chartPanel.Children.Add(pathShape);
                    }
                    else if (AppState.ChartDesignTableAlt.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // The file path is imageFolder followed by ImgName, passed to the Uri
                        // constructor. The Uri constructor throws UriFormatException unless the
                        // combined string is an absolute URI, so imageFolder must supply an
                        // absolute prefix.
                        ImageBrush imageBrush = new ImageBrush();
                        imageBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(imageFolder + AppState.ChartDesignTableAlt.Rows[i]["ImgName"].ToString()));
                        
                        // The image becomes the panel background, stretched by the brush's default
                        // Fill stretch, and the row's coordinates are ignored. When several "Img-"
                        // rows exist, the last one wins.
                        chartPanel.Background = imageBrush;
                    }
                }
            }
            // The panel is added only after all its children are built, and it is added even when
            // no design rows were loaded.
            ChartCanvas.Children.Add(chartPanel);
            if (AppState.ChartDesignTableAlt.Rows.Count > 0)
            {
                // Only row 0's PopulationName is forwarded. The overload gets the same left, top,
                // width and height plus both scale factors, so it works in the coordinate space
                // used for the shapes above.
                DrawChart(scaleX, scaleY, AppState.ChartDesignTableAlt.Rows[0]["PopulationName"].ToString(), left, top, width, height, chartValue);
            }

        }
    }
}
