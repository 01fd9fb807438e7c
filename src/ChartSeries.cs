/*
 * Holds one plotted line's look, namely its brush, thickness, dash style, name and point marker,
 * and pushes that look onto the WPF Polyline it owns. The setters only store values, and nothing
 * reaches the polyline until ApplyStyle runs, so callers set the style first and call ApplyStyle
 * afterwards. The polyline is created with the object and is the element a chart can place in its
 * visual tree.
 */
#pragma warning disable 1591

public partial class ChartSeries
{
    public global::System.Windows.Media.Brush GetBrush()
    {
        return this.brush;
    }

    public void SetBrush(global::System.Windows.Media.Brush value)
    {
        this.brush = value;
    }

    public global::System.Windows.Shapes.Polyline GetPolyline()
    {
        return this.polyline;
    }

    public void SetPolyline(global::System.Windows.Shapes.Polyline value)
    {
        this.polyline = value;
    }

    public double GetStrokeThickness()
    {
        return this.strokeThickness;
    }

    public void SetStrokeThickness(double value)
    {
        this.strokeThickness = value;
    }

    public global::ChartSeries.LineStyle GetLineStyle()
    {
        return this.lineStyle;
    }

    public void SetLineStyle(global::ChartSeries.LineStyle value)
    {
        this.lineStyle = value;
    }

    public string GetName()
    {
        return this.name;
    }

    public void SetName(string nw)
    {
        this.name = nw;
    }

    public global::PointMarker GetAnnotation()
    {
        return this.annotation;
    }

    public void SetAnnotation(global::PointMarker value)
    {
        this.annotation = value;
    }

    public ChartSeries()
    {
        // Black is the starting stroke, so a series drawn without SetBrush is still visible; the
        // marker is created here so GetAnnotation returns an object unless SetAnnotation later
        // passes null.
        this.SetBrush(global::System.Windows.Media.Brushes.Black);
        this.annotation = new global::PointMarker();
    }

    /// <summary>
    /// Copies the brush, the thickness and the dash pattern onto the polyline. A dash array already
    /// on the polyline is cleared when the style switches back to solid.
    /// </summary>
    public void ApplyStyle()
    {
        this.GetPolyline().Stroke = this.GetBrush();
        this.GetPolyline().StrokeThickness = this.GetStrokeThickness();
        global::ChartSeries.LineStyle style = this.GetLineStyle();
        switch (style)
        {
            case global::ChartSeries.LineStyle.Dash:
                // WPF reads dash values as multiples of StrokeThickness: with thickness 2, {4, 3}
                // draws 8-unit dashes with 6-unit gaps.
                this.GetPolyline().StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
                {
                    4.0,
                    3.0
                });
                return;
            case global::ChartSeries.LineStyle.Dot:
                this.GetPolyline().StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
                {
                    1.0,
                    2.0
                });
                return;
            case global::ChartSeries.LineStyle.DashDot:
                this.GetPolyline().StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
                {
                    4.0,
                    2.0,
                    1.0,
                    2.0
                });
                return;
            case global::ChartSeries.LineStyle.Hidden:
                // Hidden keeps the line in place but swaps the brush just assigned above for
                // Transparent; any dash array from an earlier style stays on the polyline.
                this.GetPolyline().Stroke = global::System.Windows.Media.Brushes.Transparent;
                return;
            default:
                this.GetPolyline().StrokeDashArray = new global::System.Windows.Media.DoubleCollection();
                return;
        }
    }

    private global::System.Windows.Media.Brush brush;

    /// <summary>
    /// Created eagerly so GetPolyline and ApplyStyle work on a new series; SetPolyline replaces it,
    /// and the replacement gets no style until ApplyStyle runs again.
    /// </summary>
    private global::System.Windows.Shapes.Polyline polyline = new global::System.Windows.Shapes.Polyline();

    private double strokeThickness = 1.0;

    private global::ChartSeries.LineStyle lineStyle;

    private string name = "Default Name";

    private global::PointMarker annotation;

    /// <summary>
    /// Solid, the unset value, keeps the plain stroke.
    /// </summary>
    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        Hidden
    }
}
