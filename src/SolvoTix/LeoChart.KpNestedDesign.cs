/*
 * Renders one saved chart design as WPF shapes inside a rectangle of ChartCanvas. It first loads
 * the design's rows into the shared AppState.DesignTableLegacy. It then scales each row's stored
 * coordinates from the design's own space into the target width and height, and builds a Line,
 * Rectangle, Ellipse, Bezier Path or image background depending on the row's ObjectName. All
 * shapes go into one child Canvas placed at (left, top), and DrawChart is called afterwards with
 * the same factors. The shape fields assigned here belong to the partial class, so other parts of
 * LeoChart can see the last shape built of each kind.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;


namespace SolvoTix
{
    /// <summary>
    /// LeoChart.xaml 的互動邏輯
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Draws one chart design into a new canvas sized to width by height at (left, top), adds
        /// it to ChartCanvas, then hands the same scale factors to DrawChart so the labels line up
        /// with the shapes.
        /// </summary>
        private void RenderChart(byte mode, string designName, string chartName, double left, double top, double width, double height, double ratio)
        {
            // Main Area
            Canvas ca = new Canvas();
            // A fresh brush is made on every call. A later "Img-" row replaces this background,
            // because it assigns ca.Background again.
            if (HasBackground)
            {
                ca.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
            }

            // Every later read goes to the shared AppState.DesignTableLegacy rather than to a
            // local copy, so this load has to come first. Nothing between here and the DrawChart
            // call may reload that table, or the PopulationName read at the end would come from a
            // different design.
            AppState.LoadDesignByNameForChart(chartName, designName, ChartKind, ChartMode);

            // 一開始平均分割圖型
            double lfactor = 1;
            // Both factors stay 1 when the design has no rows, and those defaults are what
            // DrawChart then receives.
            double tfactor = 1;

            if (AppState.DesignTableLegacy.Rows.Count > 0)
            {
                // Stored coordinates are in the design's own ChartW by ChartH space, and each axis
                // gets its own factor, so aspect ratio is not kept. For example, ChartW 400 and
                // width 200 give lfactor 0.5, so a stored X of 300 lands at 150.
                lfactor = width / Convert.ToDouble(AppState.DesignTableLegacy.Rows[0]["ChartW"]);
                tfactor = height / Convert.ToDouble(AppState.DesignTableLegacy.Rows[0]["ChartH"]);
                // Math.Abs keeps the canvas size non-negative, because WPF rejects negative Width
                // and Height. The factors above still use the signed width and height.
                ca.Width = Math.Abs(width);
                ca.Height = Math.Abs(height);
                // The child canvas is placed in ChartCanvas coordinates, so every shape below is
                // positioned relative to (left, top) and not to ChartCanvas's origin.
                Canvas.SetTop(ca, top);
                Canvas.SetLeft(ca, left);


                // These four hold the scaled corners of the current row and are overwritten on
                // every pass.
                double x1 = 0;
                double x2 = 0;
                double y1 = 0;
                double y2 = 0;
                for (int i = 0; i < AppState.DesignTableLegacy.Rows.Count; i++)
                {
                    // Each stored coordinate is converted to an integer before it is multiplied by
                    // its axis factor, so the scaled result can still be fractional. X values use
                    // lfactor and Y values use tfactor. For example, Y1 80 with tfactor 1.5 gives
                    // 120.
                    x1 = Convert.ToInt32(AppState.DesignTableLegacy.Rows[i]["X1"]) * lfactor;
                    x2 = Convert.ToInt32(AppState.DesignTableLegacy.Rows[i]["X2"]) * lfactor;
                    y1 = Convert.ToInt32(AppState.DesignTableLegacy.Rows[i]["Y1"]) * tfactor;
                    y2 = Convert.ToInt32(AppState.DesignTableLegacy.Rows[i]["Y2"]) * tfactor;
                    // The match is exact and case-sensitive: "line" is lower case while the other
                    // kinds are capitalised. A row whose ObjectName matches none of the branches
                    // adds nothing and is skipped.
                    if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        // lineShape is a class field, not a local, so each line row replaces the
                        // reference and only the last line stays reachable through it.
                        lineShape = new Line();
                        // The element name joins kind and sequence, so "line" with ObjectSeq 4
                        // becomes "line4".
                        lineShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        // For every kind except "Poly", the Polygon column holds a single number
                        // that is used as the rotation angle in degrees. LayoutTransform rotates
                        // the shape before layout, so the rotated bounds take part in measuring.
                        lineShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        lineShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        // LineStyle is turned into a dash pattern by AppState.GetDashArray.
                        // LineWidth and LineColor are likewise read as text and then converted.
                        lineShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());

                        // A Line needs no Canvas.SetLeft or SetTop, because its endpoints are
                        // already coordinates inside ca.
                        lineShape.X1 = x1;
                        lineShape.Y1 = y1;
                        lineShape.X2 = x2;
                        lineShape.Y2 = y2;
                        ca.Children.Add(lineShape);
                    }
                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        // A Rectangle is placed by its top-left corner and has a non-negative
                        // size, so the smaller of each coordinate pair becomes the position and
                        // the gap becomes the size. For example, x1 150 and x2 50 give left 50 and
                        // width 100, whichever order the points were stored in.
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
                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        // The width and height come from the already-scaled coordinates, so a
                        // rectangle stretches unevenly when lfactor and tfactor differ.
                        rectShape.Width = Math.Abs(x2 - x1);
                        rectShape.Height = Math.Abs(y2 - y1);
                        ca.Children.Add(rectShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new Rectangle();
                        rectShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        // A filled rectangle uses LineColor for both Fill and Stroke, so its
                        // border and interior are the same colour; no separate fill-colour column
                        // is read.
                        rectShape.Fill = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());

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

                        rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        rectShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = Math.Abs(x2 - x1);
                        rectShape.Height = Math.Abs(y2 - y1);
                        ca.Children.Add(rectShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // "Circle" places its corner the same way as Rect but sizes itself
                        // differently, as described below.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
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
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        // The height takes the horizontal span, not y2 - y1, so the ellipse is
                        // always round and as tall as it is wide. For example, x1 10, x2 60, y1 0
                        // and y2 20 give a 50 by 50 circle whose top is at 0.
                        ellipseShape.Height = Math.Abs(x2 - x1);
                        ca.Children.Add(ellipseShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        // Same as "Circle", with a solid fill in LineColor. Its height is likewise
                        // the horizontal span.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());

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
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(x2 - x1);
                        ca.Children.Add(ellipseShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // "Oval" differs from "Circle" only in using the vertical span for the
                        // height, so the ellipse fills the whole box defined by the two corners.
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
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
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(y2 - y1);
                        ca.Children.Add(ellipseShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse();
                        ellipseShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());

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
                        ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["Polygon"]));
                        ellipseShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = Math.Abs(x2 - x1);
                        ellipseShape.Height = Math.Abs(y2 - y1);
                        ca.Children.Add(ellipseShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        // For "Poly", the Polygon column is not an angle but a comma-separated
                        // list. Its first four numbers are the two Bezier control points as
                        // x,y,x,y. Fewer than four values makes the indexing below throw.
                        string[] ary = AppState.DesignTableLegacy.Rows[i]["Polygon"].ToString().Split(',');

                        // The control points get the same per-axis factors as the endpoints. For
                        // example, "10,20,30,40" with lfactor 0.5 and tfactor 2 gives control
                        // points (5,40) and (15,80).
                        double x_pos = Convert.ToDouble(ary[0]) * lfactor;
                        double x3_pos = Convert.ToDouble(ary[2]) * lfactor;
                        double y_pos = Convert.ToDouble(ary[1]) * tfactor;
                        double y3_pos = Convert.ToDouble(ary[3]) * tfactor;

                        // The Path is not given Canvas.SetLeft or SetTop, because its geometry
                        // carries absolute coordinates inside ca. It also gets no rotation, since
                        // the Polygon column is used here for the control points.
                        pathShape = new Path();
                        pathShape.Name = AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString() + AppState.DesignTableLegacy.Rows[i]["ObjectSeq"].ToString();
                        PathFigure pf01 = new PathFigure();
                        // This is a single cubic curve from the scaled (x1,y1) to (x2,y2), bent by
                        // the two control points; it is not a closed polygon.
                        pf01.StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1));
                        BezierSegment bs01 = new BezierSegment();
                        bs01.Point1 = new Point(x_pos, y_pos);
                        bs01.Point2 = new Point(x3_pos, y3_pos);
                        bs01.Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2));
                        pf01.Segments.Add(bs01);
                        PathGeometry pg01 = new PathGeometry();
                        pg01.Figures.Add(pf01);

                        pathShape.Stroke = GetColorBrush(AppState.DesignTableLegacy.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(AppState.DesignTableLegacy.Rows[i]["LineWidth"].ToString());
                        pathShape.StrokeDashArray = AppState.GetDashArray(AppState.DesignTableLegacy.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = pg01;
                        ca.Children.Add(pathShape);
                    }

                    else if (AppState.DesignTableLegacy.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        ImageBrush myBrush = new ImageBrush();
                        // The folder and file name are joined by plain concatenation, so
                        // imageFolder must end with a separator. new Uri(string) also throws
                        // UriFormatException unless the joined path is absolute.
                        myBrush.ImageSource = new BitmapImage(new Uri(imageFolder + AppState.DesignTableLegacy.Rows[i]["ImgName"].ToString()));
                        // The image is stretched over the whole child canvas as its background.
                        // This replaces the HasBackground brush, and when several image rows
                        // exist, the last one wins.
                        ca.Background = myBrush;

                    }
                }
            }

            // The shape canvas joins ChartCanvas before DrawChart runs. Any element that DrawChart
            // later adds to ChartCanvas comes after it among the children and so draws above these
            // shapes.
            ChartCanvas.Children.Add(ca);
            // mode, ratio and the original signed width and height are passed through unchanged.
            // PopulationName is read from the first design row, alongside the same lfactor and
            // tfactor used for the shapes, so DrawChart works in the same scaled space.
            DrawChart(mode, lfactor, tfactor, AppState.DesignTableLegacy.Rows[0]["PopulationName"].ToString(), left, top, width, height, ratio);
        }
    }
}
