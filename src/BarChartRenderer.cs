/*
 * Draws bar and column charts onto the renderer's canvas as WPF polygons, one for each point of
 * each series' polyline. RenderBars reads the layout from renderMode and the category step from
 * the renderer, then passes each point to one of four drawing helpers. Column layouts put the
 * category on X and the value on Y, and bar layouts swap the axes. The series value named opacity
 * is used as the fraction of the available width that a bar fills. Columns carry a tooltip with
 * the value to two decimals, and bars carry none.
 */
using System;

internal sealed partial class BarChartRenderer : ChartBase
{

    /// <summary>
    /// Defaults to ColumnGrouped, value 0, until SetRenderMode is called.
    /// </summary>
    private RenderMode renderMode;
    /// <summary>
    /// Overwritten by each column drawn and then copied into that column's tooltip, so after a
    /// render it holds the last column's text.
    /// </summary>
    private string tooltipText = "";

    public RenderMode GetRenderMode() { return this.renderMode; }
    public void SetRenderMode(RenderMode mode) { this.renderMode = mode; }

    /// <summary>
    /// This method clears nothing itself, so each call adds a fresh set of polygons to the canvas.
    /// </summary>
    public void RenderBars(ChartRenderer renderer)
    {
        int seriesCount = this.GetSeries().Count;
        double barWidth;

        switch (GetRenderMode())
        {
            case RenderMode.ColumnGrouped:
                // A single series is drawn at the full step times opacity, not the 70% group used
                // for several series. With XStep 40 and opacity 0.8 a bar here is 32 wide, against
                // 22.4 through DrawGroupedColumn.
                if (seriesCount == 1)
                {
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetXStep() * series.GetOpacity();
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawColumn(series.GetPolyline().Points[index], renderer, series, barWidth, 0);
                        }
                    }
                }
                else
                {
                    // seriesIndex follows list order and picks which slot the series takes within
                    // each group.
                    int seriesIndex = 0;
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawGroupedColumn(series.GetPolyline().Points[index], renderer, series, seriesCount, seriesIndex);
                        }
                        seriesIndex++;
                    }
                }
                break;

            case RenderMode.ColumnOverlapped:
                // Overlapped and stacked layouts draw only when there are two or more series, so a
                // single series draws nothing.
                if (seriesCount > 1)
                {
                    int step = 0;
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetXStep() * series.GetOpacity();
                        // Each later series is half as wide as the one before it and is added
                        // after it, so it sits on top. With XStep 40 and opacity 0.8 the widths
                        // are 32, 16 and 8.
                        barWidth /= Math.Pow(2, step);
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawColumn(series.GetPolyline().Points[index], renderer, series, barWidth, 0);
                        }
                        step++;
                    }
                }
                break;
            case RenderMode.ColumnStacked:
                if (seriesCount > 1)
                {
                    // baselines is sized from the first series and keeps the running total of
                    // values beneath each point, and previous holds the series just drawn. With Y
                    // values [3,5], [2,4] and [1,1], the second series starts at 3 and 5 and the
                    // third at 5 and 9, so the tops reach 6 and 10. Each series must have no more
                    // points than the one before it.
                    System.Collections.Generic.List<System.Windows.Point> previous = new System.Collections.Generic.List<System.Windows.Point>();
                    double[] baselines = new double[this.GetSeries()[0].GetPolyline().Points.Count];
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetXStep() * series.GetOpacity();
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            if (previous.Count > 0)
                            {
                                baselines[index] += previous[index].Y;
                            }
                            this.DrawColumn(series.GetPolyline().Points[index], renderer, series, barWidth, baselines[index]);
                        }
                        previous.Clear();
                        previous.AddRange(series.GetPolyline().Points);
                    }
                }
                break;
            case RenderMode.BarGrouped:
                if (seriesCount == 1)
                {
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetYStep() * series.GetOpacity();
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawBar(series.GetPolyline().Points[index], renderer, series, barWidth, 0);
                        }
                    }
                }
                else
                {
                    int seriesIndex = 0;
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawGroupedBar(series.GetPolyline().Points[index], renderer, series, seriesCount, seriesIndex);
                        }
                        seriesIndex++;
                    }
                }
                break;
            case RenderMode.BarOverlapped:
                if (seriesCount > 1)
                {
                    int step = 0;
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetYStep() * series.GetOpacity();
                        barWidth /= Math.Pow(2, step);
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            this.DrawBar(series.GetPolyline().Points[index], renderer, series, barWidth, 0);
                        }
                        step++;
                    }
                }
                break;
            case RenderMode.BarStacked:
                if (seriesCount > 1)
                {
                    // The same running total as the stacked columns, taken from X because bars
                    // grow along X.
                    System.Collections.Generic.List<System.Windows.Point> previous = new System.Collections.Generic.List<System.Windows.Point>();
                    double[] baselines = new double[this.GetSeries()[0].GetPolyline().Points.Count];
                    foreach (SeriesStyle series in this.GetSeries())
                    {
                        barWidth = renderer.GetYStep() * series.GetOpacity();
                        for (int index = 0; index < series.GetPolyline().Points.Count; index++)
                        {
                            if (previous.Count > 0)
                            {
                                baselines[index] += previous[index].X;
                            }
                            this.DrawBar(series.GetPolyline().Points[index], renderer, series, barWidth, baselines[index]);
                        }
                        previous.Clear();
                        previous.AddRange(series.GetPolyline().Points);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// The column is centred half a step left of point.X and spans baseline to baseline + point.Y,
    /// so a stacked column starts where the lower ones end. Each corner goes to TransDlgPos, and
    /// the result becomes a vertex.
    /// </summary>
    private void DrawColumn(System.Windows.Point point, ChartRenderer renderer, SeriesStyle series, double width, double baseline)
    {
        System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
        polygon.Fill = series.GetFillBrush();
        polygon.Stroke = series.GetStrokeBrush();
        polygon.StrokeThickness = series.GetStrokeThickness2();
        double center = point.X - (0.5 * renderer.GetXStep());
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - width / 2, baseline))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center + width / 2, baseline))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center + width / 2, baseline + point.Y))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - width / 2, baseline + point.Y))));
        tooltipText = string.Format("{0:f2}", point.Y);
        System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
        toolTip.Content = tooltipText;
        toolTip.Background = System.Windows.Media.Brushes.LightYellow;
        toolTip.Foreground = System.Windows.Media.Brushes.Maroon;
        System.Windows.Controls.ToolTipService.SetInitialShowDelay(toolTip, 0);
        polygon.ToolTip = toolTip;
        renderer.GetDrawCanvas().Children.Add(polygon);
    }
    /// <summary>
    /// Splits 70% of the step into one equal slot per series and centres a bar, opacity times the
    /// slot wide, inside its slot. With XStep 40, two series and opacity 0.8: group 28, slot 14,
    /// bar 11.2 and padding 1.4. Measured from the centre, the first bar spans −12.6 to −1.4 and
    /// the second 1.4 to 12.6.
    /// </summary>
    private void DrawGroupedColumn(System.Windows.Point point, ChartRenderer renderer, SeriesStyle series, int seriesCount, int seriesIndex)
    {
        System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
        polygon.Fill = series.GetFillBrush();
        polygon.Stroke = series.GetStrokeBrush();
        polygon.StrokeThickness = series.GetStrokeThickness2();
        double groupWidth = 0.7 * renderer.GetXStep();
        double slotWidth = groupWidth / seriesCount;
        double barWidth = series.GetOpacity() * slotWidth;
        double padding = (slotWidth - barWidth) / 2;
        double center = point.X - (0.5 * renderer.GetXStep());
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - groupWidth / 2 + padding + seriesIndex * slotWidth, 0))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - groupWidth / 2 + padding + seriesIndex * slotWidth + barWidth, 0))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - groupWidth / 2 + padding + seriesIndex * slotWidth + barWidth, point.Y))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(center - groupWidth / 2 + padding + seriesIndex * slotWidth, point.Y))));

        tooltipText = string.Format("{0:f2}", point.Y);
        System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
        toolTip.Content = tooltipText;
        toolTip.Background = System.Windows.Media.Brushes.LightYellow;
        toolTip.Foreground = System.Windows.Media.Brushes.Maroon;
        System.Windows.Controls.ToolTipService.SetInitialShowDelay(toolTip, 0);
        polygon.ToolTip = toolTip;
        renderer.GetDrawCanvas().Children.Add(polygon);
    }
    /// <summary>
    /// DrawColumn with the axes swapped: the bar is centred at point.Y minus half a YStep and spans
    /// X from baseline to baseline + point.X. No tooltip is attached.
    /// </summary>
    private void DrawBar(System.Windows.Point point, ChartRenderer renderer, SeriesStyle series, double width, double baseline)
    {
        System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
        polygon.Fill = series.GetFillBrush();
        polygon.Stroke = series.GetStrokeBrush();
        polygon.StrokeThickness = series.GetStrokeThickness2();
        double center = point.Y - (0.5 * renderer.GetYStep());
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(baseline, center - width / 2))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(baseline, center + width / 2))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(baseline + point.X, center + width / 2))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(baseline + point.X, center - width / 2))));
        renderer.GetDrawCanvas().Children.Add(polygon);
    }
    /// <summary>
    /// Uses the same slot arithmetic as DrawGroupedColumn along Y, with bars running from X = 0 to
    /// point.X and no tooltip.
    /// </summary>
    private void DrawGroupedBar(System.Windows.Point point, ChartRenderer renderer, SeriesStyle series, int seriesCount, int seriesIndex)
    {
        System.Windows.Shapes.Polygon polygon = new System.Windows.Shapes.Polygon();
        polygon.Fill = series.GetFillBrush();
        polygon.Stroke = series.GetStrokeBrush();
        polygon.StrokeThickness = series.GetStrokeThickness2();
        double groupWidth = 0.7 * renderer.GetYStep();
        double slotWidth = groupWidth / seriesCount;
        double barWidth = series.GetOpacity() * slotWidth;
        double padding = (slotWidth - barWidth) / 2;
        double center = point.Y - (0.5 * renderer.GetYStep());
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(0, center - groupWidth / 2 + padding + seriesIndex * slotWidth))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(0, center - groupWidth / 2 + padding + seriesIndex * slotWidth + barWidth))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(point.X, center - groupWidth / 2 + padding + seriesIndex * slotWidth + barWidth))));
        polygon.Points.Add(renderer.TransDlgPos((new System.Windows.Point(point.X, center - groupWidth / 2 + padding + seriesIndex * slotWidth))));
        renderer.GetDrawCanvas().Children.Add(polygon);
    }

    /// <summary>
    /// Normal and Vertical (the screen and print controls) draw grouped columns; Horizontal draws
    /// grouped bars, with the value on X and the category on Y.
    /// </summary>
    public enum RenderMode
    {
        ColumnGrouped,
        ColumnOverlapped,
        ColumnStacked,
        BarGrouped,
        BarOverlapped,
        BarStacked,
        /// <summary>
        /// The aliases share their targets' values, so RenderBars and any comparison cannot tell an
        /// alias from the mode it names.
        /// </summary>
        Normal = ColumnGrouped,
        Vertical = ColumnGrouped,
        Horizontal = BarGrouped
    }
}
