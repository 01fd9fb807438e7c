/*
 * Turns the stored design rows of one chart into WPF shapes on ChartCanvas. DrawChart loads the
 * rows through AppState, reads the design size from the first row and scales every row's corners
 * from that size to the control's inner size. Each row's ObjectName picks the kind of element:
 * lines, plain or filled rectangles, circles and ovals, Bezier curves, a background image, or a
 * RenderChart call for any other name. After all rows are placed, the overload of DrawChart that
 * takes the population name of the first row runs, so it sees a canvas that is already filled.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : UserControl
    {
        /// <summary>
        /// Loads the stored design rows for chartName and designPrefix, scales each from the design
        /// size to the inner size and adds it to ChartCanvas. If no row is found, nothing is drawn
        /// and the canvas keeps whatever it held before.
        /// </summary>
        private void DrawChart(byte mode, string chartName, string designPrefix, byte chartType, double maxScale)
        {
            // Fills AppState.ChalitDesignTable, which every later step reads by row index and
            // column name; the rest of the method only reads it, so the table must be loaded
            // before any other step.
            AppState.LoadChartDesignByPrefix(chartName, designPrefix);
            // Both ratios start at 1 but are overwritten before use, because every step that reads
            // them sits inside the row-count check below.
            double RateX = 1;
            double Ratey = 1;
            // With no rows the canvas is neither cleared nor redrawn, and the overload at the end
            // of the method is not called.
            if (AppState.ChalitDesignTable.Rows.Count > 0)
            {
                // The first row stores the design frame for all rows: chartX and chartY are kept
                // in fields, and ChartW and ChartH set the size that the ratios scale from.
                chartX = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartX"]);
                chartY = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartY"]);
                BaseWidth = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartW"]);
                BaseHeight = Convert.ToDouble(AppState.ChalitDesignTable.Rows[0]["ChartH"]);
                // Scale factor from design units to pixels, for example innerWidth 800 over
                // BaseWidth 400 gives RateX 2. A BaseWidth or BaseHeight of 0 yields Infinity or
                // NaN through double division rather than an exception, and every placed
                // coordinate then inherits it.
                RateX = innerWidth / BaseWidth;
                Ratey = innerHeight / BaseHeight;
                // Only the children are removed; a Background set by an earlier Img- row stays in
                // place until another image row replaces it.
                ChartCanvas.Children.Clear();
                // These hold the last scaled corners after the loop, and the RenderChart branch
                // reads whatever values were computed for its own row.
                double dX1 = 0;
                double dX2 = 0;
                double dY1 = 0;
                double dY2 = 0;
                double dX = 0;
                double dY = 0;
                // Rows are drawn in table order, so later rows are added on top of earlier ones in
                // the canvas's z-order.
                for (int i = 0; i < AppState.ChalitDesignTable.Rows.Count; i++)
                {
                    // The offset is added before scaling, so with X1 10, offsetX 5 and RateX 2 the
                    // corner lands at (10 + 5) * 2 = 30.
                    dX1 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X1"]) + offsetX) * RateX;
                    dX2 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X2"]) + offsetX) * RateX;
                    dY1 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y1"]) + offsetY) * Ratey;
                    dY2 = (Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y2"]) + offsetY) * Ratey;
                    // Extents use the raw difference without the offset, since the offset cancels;
                    // Math.Abs makes them non-negative whichever corner was stored first, so X1 30
                    // and X2 10 with RateX 2 gives a width of 40.
                    dX = Math.Abs(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X2"]) - Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["X1"])) * RateX;
                    dY = Math.Abs(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y2"]) - Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Y1"])) * Ratey;
                    // The names are compared exactly and with case, so "Line" or "rect" fall
                    // through to the RenderChart branch.
                    if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        // The shape fields are reused: each matching row replaces the reference,
                        // so after the loop they point at the last shape of that kind.
                        lineShape = new Line();
                        // WPF requires Name to be a valid identifier, so an ObjectSeq that does
                        // not form one makes this setter throw and stops the whole loop.
                        this.lineShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // For shapes other than Poly, the Polygon column is read as a single
                        // number, the rotation angle in degrees.
                        this.lineShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.lineShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.lineShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        // The dash pattern comes from AppState.GetDashArray, which maps the stored
                        // LineStyle text to the stroke's dash array.
                        this.lineShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // A line keeps its corners as stored, so it may run in any direction and
                        // needs no Canvas.SetLeft or SetTop.
                        this.lineShape.X1 = dX1;
                        this.lineShape.Y1 = dY1;
                        this.lineShape.X2 = dX2;
                        this.lineShape.Y2 = dY2;
                        this.ChartCanvas.Children.Add(this.lineShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        // An outline rectangle: no Fill is set, so only the stroke is drawn.
                        rectShape = new System.Windows.Shapes.Rectangle();
                        this.rectShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // The left edge is the smaller of the two scaled X values, so a rectangle
                        // drawn from right to left is still placed at its true left edge; the next
                        // test does the same for the top.
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.rectShape, dX1); }
                        else
                        { Canvas.SetLeft(this.rectShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.rectShape, dY1); }
                        else
                        { Canvas.SetTop(this.rectShape, dY2); }
                        // LayoutTransform rotation is applied before layout, so the canvas uses
                        // the rotated bounds when it arranges the shape.
                        this.rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // Width and height are the absolute extents worked out above, never
                        // negative.
                        this.rectShape.Width = dX;
                        this.rectShape.Height = dY;
                        this.ChartCanvas.Children.Add(this.rectShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        // Same placement as the Rect branch, with the fill added.
                        rectShape = new System.Windows.Shapes.Rectangle();
                        this.rectShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // Fill and Stroke both come from LineColor, so a filled rectangle has the
                        // same color inside and on its border.
                        this.rectShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.rectShape, dX1); }
                        else
                        { Canvas.SetLeft(this.rectShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.rectShape, dY1); }
                        else
                        { Canvas.SetTop(this.rectShape, dY2); }
                        this.rectShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.rectShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.rectShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.rectShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        this.rectShape.Width = dX;
                        this.rectShape.Height = dY;
                        this.ChartCanvas.Children.Add(this.rectShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // A circle takes both Width and Height from the horizontal extent dX; the
                        // vertical extent dY is ignored, so a 40 by 20 box gives a circle 40
                        // across.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.ellipseShape, dX1); }
                        else
                        { Canvas.SetLeft(this.ellipseShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.ellipseShape, dY1); }
                        else
                        { Canvas.SetTop(this.ellipseShape, dY2); }
                        this.ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // The same dX on both sides keeps the shape round whatever the stored Y
                        // values are.
                        this.ellipseShape.Width = dX;
                        this.ellipseShape.Height = dX;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        // Filled version of Circle: Fill and Stroke both use LineColor, and its
                        // size is also taken from dX only.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        this.ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.ellipseShape, dX1); }
                        else
                        { Canvas.SetLeft(this.ellipseShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.ellipseShape, dY1); }
                        else
                        { Canvas.SetTop(this.ellipseShape, dY2); }
                        this.ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        this.ellipseShape.Width = dX;
                        this.ellipseShape.Height = dX;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // Unlike Circle, an oval uses both extents, so a 40 by 20 box gives an
                        // ellipse 40 wide and 20 high.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.ellipseShape, dX1); }
                        else
                        { Canvas.SetLeft(this.ellipseShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.ellipseShape, dY1); }
                        else
                        { Canvas.SetTop(this.ellipseShape, dY2); }
                        this.ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        // Height uses dY here, while the Circle branches use dX.
                        this.ellipseShape.Width = dX;
                        this.ellipseShape.Height = dY;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        // Filled version of Oval, with Fill and Stroke both taken from LineColor.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        this.ellipseShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        this.ellipseShape.Fill = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        if (dX1 < dX2)
                        { Canvas.SetLeft(this.ellipseShape, dX1); }
                        else
                        { Canvas.SetLeft(this.ellipseShape, dX2); }
                        if (dY1 < dY2)
                        { Canvas.SetTop(this.ellipseShape, dY1); }
                        else
                        { Canvas.SetTop(this.ellipseShape, dY2); }
                        this.ellipseShape.LayoutTransform = new RotateTransform(Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["Polygon"]));
                        this.ellipseShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.ellipseShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.ellipseShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        this.ellipseShape.Width = dX;
                        this.ellipseShape.Height = dY;
                        this.ChartCanvas.Children.Add(this.ellipseShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        // For Poly rows, X1,Y1 and X2,Y2 are the curve's end points and the
                        // Polygon column holds the two control points.
                        double nX1 = 0;
                        double nX2 = 0;
                        double nY1 = 0;
                        double nY2 = 0;
                        string[] Polygon = AppState.ChalitDesignTable.Rows[i]["Polygon"].ToString().Split(new char[] { ',' });
                        // Control points are shifted and scaled in the same way as the end points,
                        // so the curve keeps its shape at any size.
                        nX1 = (Convert.ToDouble(Polygon[0]) + offsetX) * RateX;
                        nX2 = (Convert.ToDouble(Polygon[2]) + offsetX) * RateX;
                        nY1 = (Convert.ToDouble(Polygon[1]) + offsetY) * Ratey;
                        nY2 = (Convert.ToDouble(Polygon[3]) + offsetY) * Ratey;
                        // No Canvas.SetLeft or SetTop is needed, because the geometry already
                        // holds canvas coordinates.
                        pathShape = new System.Windows.Shapes.Path();
                        this.pathShape.Name = AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString() + AppState.ChalitDesignTable.Rows[i]["ObjectSeq"].ToString();
                        // One figure with one cubic Bezier segment runs from (dX1, dY1) through
                        // the control pulls at (nX1, nY1) and (nX2, nY2) to (dX2, dY2).
                        PathFigure connectorPathFigure = new PathFigure();
                        connectorPathFigure.StartPoint = new Point(Convert.ToDouble(dX1), Convert.ToDouble(dY1));
                        BezierSegment connectorBezierSegment = new BezierSegment();
                        connectorBezierSegment.Point1 = new Point(nX1, nY1);
                        connectorBezierSegment.Point2 = new Point(nX2, nY2);
                        connectorBezierSegment.Point3 = new Point(Convert.ToDouble(dX2), Convert.ToDouble(dY2));
                        connectorPathFigure.Segments.Add(connectorBezierSegment);
                        PathGeometry connectorGeometry = new PathGeometry();
                        connectorGeometry.Figures.Add(connectorPathFigure);
                        // No rotation is applied to Poly shapes, since their Polygon column holds
                        // points rather than an angle.
                        this.pathShape.Stroke = GetColorBrush(AppState.ChalitDesignTable.Rows[i]["LineColor"].ToString());
                        this.pathShape.StrokeThickness = Convert.ToDouble(AppState.ChalitDesignTable.Rows[i]["LineWidth"].ToString());
                        this.pathShape.StrokeDashArray = AppState.GetDashArray(AppState.ChalitDesignTable.Rows[i]["LineStyle"].ToString());
                        this.pathShape.Data = connectorGeometry;
                        this.ChartCanvas.Children.Add(this.pathShape);
                    }
                    else if (AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // An image row sets the canvas background instead of adding a child; if
                        // there are several image rows, the last one wins.
                        ImageBrush imageBrush = new ImageBrush();
                        // The Uri(string) constructor needs an absolute URI, so imageFolder plus
                        // ImgName must form a full path or URI, or a UriFormatException is thrown.
                        imageBrush.ImageSource = new BitmapImage(new Uri(imageFolder + AppState.ChalitDesignTable.Rows[i]["ImgName"].ToString()));
                        this.ChartCanvas.Background = imageBrush;
                    }
                    else
                    {
                        // Legend entries get the already scaled corner values, together with
                        // mode, chartName and maxScale, so they are placed in the same space as
                        // the shapes.
                        RenderChart(mode, AppState.ChalitDesignTable.Rows[i]["ObjectName"].ToString(), chartName, dX1, dY1, dX2, dY2, maxScale);
                    }
                }
                // Calls the four-argument overload of DrawChart, not this method, with the
                // population name from the first row; it runs once, after every design row has
                // been placed.
                DrawChart(mode, chartType, maxScale, AppState.ChalitDesignTable.Rows[0]["PopulationName"].ToString());

            }
        }
    }
}
