/// <summary>
/// Holds the fill and stroke brushes, stroke thickness and a width fraction that BarChartRenderer
/// reads for each series it draws. Fill and stroke start black, thickness starts at 1.0, and the
/// value named opacity starts at 0.8, which the renderer multiplies into bar width.
/// </summary>
public sealed class SeriesStyle : ChartSeries
{
    private System.Windows.Media.Brush fillBrush = System.Windows.Media.Brushes.Black;
    private System.Windows.Media.Brush strokeBrush = System.Windows.Media.Brushes.Black;
    private double strokeThickness = 1.0;
    private double opacity = 0.8;
    public SeriesStyle()
    {
    }
    public System.Windows.Media.Brush GetFillBrush()
    {
        return this.fillBrush;
    }
    public void SetFillBrush(System.Windows.Media.Brush brush)
    {
        this.fillBrush = brush;
    }
    public System.Windows.Media.Brush GetStrokeBrush()
    {
        return this.strokeBrush;
    }
    public void SetStrokeBrush(System.Windows.Media.Brush brush)
    {
        this.strokeBrush = brush;
    }
    public double GetStrokeThickness2()
    {
        return this.strokeThickness;
    }
    public void SetStrokeThickness2(double thickness)
    {
        this.strokeThickness = thickness;
    }
    public double GetOpacity()
    {
        return this.opacity;
    }
    public void SetOpacity(double value)
    {
        this.opacity = value;
    }
}
