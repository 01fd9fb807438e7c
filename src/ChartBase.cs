using System.Collections.Generic;

/// <summary>
/// Base of BarChartRenderer: the series to draw, and the line drawing of those series.
/// </summary>
public class ChartBase
{
    private List<ChartSeries> series = new List<ChartSeries>();

    public List<ChartSeries> GetSeries()
    {
        return series;
    }

    /// <summary>
    /// Draws each series as a line through its points: styles its polyline (ChartSeries brush,
    /// thickness and dash), maps the points onto the renderer's draw canvas, puts the series'
    /// marker on each point and adds the polyline to that canvas. The points are replaced by their
    /// canvas positions, so a series is drawn once.
    /// </summary>
    public void RenderSteps(ChartRenderer renderer)
    {
        foreach (ChartSeries item in series)
        {
            item.ApplyStyle();
            System.Windows.Media.PointCollection points = item.GetPolyline().Points;
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = renderer.TransDlgPos(points[i]);
                item.GetAnnotation().Draw(renderer.GetDrawCanvas(), points[i]);
            }
            renderer.GetDrawCanvas().Children.Add(item.GetPolyline());
        }
    }
}
