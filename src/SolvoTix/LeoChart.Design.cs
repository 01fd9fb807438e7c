/*
 * Redraws the chart canvas from a table of design rows that AppState loads for the given chart
 * name, kind, mode and mirroring. Row 0 supplies the chart's base size, which is compared with
 * innerWidth and innerHeight to get the scale factors for the X axis, the Y axis and stroke
 * thickness. Each row then becomes a WPF shape added to ChartCanvas, a background image, or a call
 * to another DrawChart overload. When every row is placed, RenderChart is called with factor and
 * the population name from row 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        private void DrawChart(string chartName, double posX, double posY, double factor)
        {
            // Reset before the load so the flag only reads true if LoadChartDesignTables sets it
            // through the ref argument on this call.
            KpRequested = false;
            AppState.LoadChartDesignTables(chartName, ChartKind, ChartMode, IsMirrored, ref KpRequested);
            double scaleX = 1;
            double scaleY = 1;
            double scale = 1;

            // With no design rows, nothing else runs: the canvas keeps its old children and
            // background, and RenderChart is not called.
            if (AppState.ChartDesignTable.Rows.Count > 0)
            {
                chartX = Convert.ToDouble(AppState.ChartDesignTable.Rows[0]["ChartX"]);
                chartY = Convert.ToDouble(AppState.ChartDesignTable.Rows[0]["ChartY"]);
                BaseWidth = Convert.ToDouble(AppState.ChartDesignTable.Rows[0]["ChartW"]);
                BaseHeight = Convert.ToDouble(AppState.ChartDesignTable.Rows[0]["ChartH"]);
                // Each axis is scaled on its own, so shapes stretch to fill the inner area. For
                // example, innerWidth 600 with ChartW 300 gives scaleX 2, and innerHeight 400 with
                // ChartH 400 gives scaleY 1. A ChartW or ChartH of zero makes the double division
                // yield infinity or NaN rather than throw.
                scaleX = innerWidth / BaseWidth;
                scaleY = innerHeight / BaseHeight;
                // Stroke thickness uses the smaller factor, so in the example above scale is 1 and
                // a LineWidth of 2 stays 2 pixels thick even though X is stretched twice. The old
                // shapes are cleared only after the new scale is known.
                scale = scaleX <= scaleY ? scaleX : scaleY; ChartCanvas.Children.Clear();
                // Only an image background from an earlier Img- row is removed; any other brush
                // set on the canvas is left in place.
                if (ChartCanvas.Background is ImageBrush) { ChartCanvas.Background = null; }
                double x1 = 0d, x2 = 0d, y1 = 0d, y2 = 0d, width = 0d, height = 0d;
                // Shapes are added in row order, so later rows draw on top of earlier ones.
                for (int i = 0; i < AppState.ChartDesignTable.Rows.Count; i++)
                {
                    // Each corner is offset in design units first and then scaled per axis. With
                    // offsetX 10 and scaleX 2, an X1 of 50 lands at (50 + 10) * 2 = 120.
                    x1 = (Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["X1"]) + offsetX) * scaleX;
                    x2 = (Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["X2"]) + offsetX) * scaleX;
                    y1 = (Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["Y1"]) + offsetY) * scaleY;
                    y2 = (Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["Y2"]) + offsetY) * scaleY;
                    // Width and height come from the raw difference, so the offsets cancel out. X1
                    // 80 and X2 50 with scaleX 2 give width 60 whichever corner comes first.
                    width = Math.Abs(Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["X2"]) - Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["X1"])) * scaleX;
                    height = Math.Abs(Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["Y2"]) - Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["Y1"])) * scaleY;
                    // ObjectName matching is exact and case-sensitive; this type is lowercase
                    // while the other shape types start with a capital.
                    if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        // The element name joins ObjectName and ObjectSeq, for example "line" and
                        // 3 give "line3". The shape fields are reassigned on each row, so after
                        // the loop each one holds the last shape of its kind.
                        lineShape = new Line
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString(),
                            Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString()),
                            StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale,
                            StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString()),
                            X1 = x1,
                            Y1 = y1,
                            X2 = x2,
                            Y2 = y2
                        }; ChartCanvas.Children.Add(lineShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new Rectangle
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString()
                        };
                        // Placing the shape at the smaller of each pair of coordinates lets rows
                        // store their corners in either order and still give a positive-size box.
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = width; rectShape.Height = height; ChartCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        // The filled variant paints both Fill and Stroke from LineColor, so its
                        // outline matches its interior.
                        rectShape = new Rectangle
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString(),
                            Fill = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString())
                        };
                        if (x1 < x2) { Canvas.SetLeft(rectShape, x1); } else { Canvas.SetLeft(rectShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(rectShape, y1); } else { Canvas.SetTop(rectShape, y2); }
                        rectShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = width; rectShape.Height = height; ChartCanvas.Children.Add(rectShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        ellipseShape = new Ellipse
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString()
                        };
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        // A circle takes its diameter from the horizontal extent only; the height
                        // computed from Y1 and Y2 is ignored here. A stretched scaleX therefore
                        // changes its size while scaleY does not.
                        ellipseShape.Width = width; ellipseShape.Height = width; ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new Ellipse
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString(),
                            Fill = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString())
                        };
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = width; ellipseShape.Height = width; ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        ellipseShape = new Ellipse
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString()
                        };
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        // Unlike Circle, an oval keeps the separate scaled width and height, so it
                        // can be elongated.
                        ellipseShape.Width = width; ellipseShape.Height = height; ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new Ellipse
                        {
                            Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString(),
                            Fill = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString())
                        };
                        if (x1 < x2) { Canvas.SetLeft(ellipseShape, x1); } else { Canvas.SetLeft(ellipseShape, x2); }
                        if (y1 < y2) { Canvas.SetTop(ellipseShape, y1); } else { Canvas.SetTop(ellipseShape, y2); }
                        ellipseShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                        ellipseShape.Width = width; ellipseShape.Height = height; ChartCanvas.Children.Add(ellipseShape);
                    }
                    else
                    {
                        // Rows that are none of the basic shapes are Bezier curves, background
                        // images, or names handed on to another DrawChart overload.
                        double ctrlX1, ctrlX2, ctrlY1, ctrlY2;
                        string[] polygon;
                        if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() == "Poly")
                        {
                            ctrlX1 = 0d; ctrlX2 = 0d; ctrlY1 = 0d; ctrlY2 = 0d;
                            // The Polygon column must hold at least four comma-separated numbers:
                            // control point 1 X and Y, then control point 2 X and Y. Fewer entries
                            // throw IndexOutOfRangeException, and any extra entries are ignored.
                            polygon = AppState.ChartDesignTable.Rows[i]["Polygon"].ToString().Split(',');
                            // Control points get the same offset and per-axis scaling as the row's
                            // corners, so the curve keeps its shape relative to its end points.
                            ctrlX1 = (Convert.ToDouble(polygon[0]) + offsetX) * scaleX;
                            ctrlX2 = (Convert.ToDouble(polygon[2]) + offsetX) * scaleX;
                            ctrlY1 = (Convert.ToDouble(polygon[1]) + offsetY) * scaleY;
                            ctrlY2 = (Convert.ToDouble(polygon[3]) + offsetY) * scaleY;
                            pathShape = new Path
                            {
                                Name = AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChartDesignTable.Rows[i]["ObjectSeq"].ToString()
                            };
                            // The curve runs from (X1, Y1) to (X2, Y2) as one cubic Bezier segment
                            // whose bend is set by the two control points.
                            var figure = new PathFigure
                            {
                                StartPoint = new Point(Convert.ToDouble(x1), Convert.ToDouble(y1))
                            };
                            var bezier = new BezierSegment
                            {
                                Point1 = new Point(ctrlX1, ctrlY1),
                                Point2 = new Point(ctrlX2, ctrlY2),
                                Point3 = new Point(Convert.ToDouble(x2), Convert.ToDouble(y2))
                            };
                            figure.Segments.Add(bezier);
                            var geometry = new PathGeometry();
                            geometry.Figures.Add(figure);
                            pathShape.Stroke = GetColorBrush(AppState.ChartDesignTable.Rows[i]["LineColor"].ToString());
                            pathShape.StrokeThickness = Convert.ToDouble(AppState.ChartDesignTable.Rows[i]["LineWidth"].ToString()) * scale;
                            pathShape.StrokeDashArray = AppState.GetDashArray(AppState.ChartDesignTable.Rows[i]["LineStyle"].ToString());
                            pathShape.Data = geometry;
                            ChartCanvas.Children.Add(pathShape);
                        }
                        else if (AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                        {
                            // The image name is appended directly to imageFolder, so any separator
                            // must already be in one of them. The Uri constructor throws
                            // UriFormatException if the result is not an absolute URI. Each Img-
                            // row replaces the background set by an earlier one.
                            var imageBrush = new ImageBrush
                            {
                                ImageSource = new BitmapImage(new Uri(imageFolder + AppState.ChartDesignTable.Rows[i]["ImgName"].ToString()))
                            };
                            ChartCanvas.Background = imageBrush;
                        }
                        else
                        {
                            // Any other object name is passed on with the already scaled corner
                            // coordinates and the original chart name. No shape is added here for
                            // that row.
                            DrawChart(AppState.ChartDesignTable.Rows[i]["ObjectName"].ToString(), chartName, x1, y1, x2, y2, factor);
                        }
                    }
                }
                // This runs once after every row has been drawn, using factor and the population
                // name from row 0.
                RenderChart(factor, AppState.ChartDesignTable.Rows[0]["PopulationName"].ToString());
            }
        }
    }
}
