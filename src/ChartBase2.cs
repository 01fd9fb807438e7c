using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Base of ChartRenderer: the draw canvas that the frame, grid and series go on, the X and Y data
/// ranges, and the mapping of a data point onto that canvas.
/// </summary>
public class ChartBase2
{
    private Canvas drawCanvas;
    private double minX;
    private double maxX;
    private double minY;
    private double maxY;
    /// <summary>
    /// RenderCategoryAxes labels every slot whose index is a multiple of this, so 1 labels them all.
    /// </summary>
    private double labelInterval = 1;

    public Canvas GetDrawCanvas()
    {
        return drawCanvas;
    }

    public void SetOverlayCanvas(Canvas value)
    {
        drawCanvas = value;
    }

    public double GetMinX()
    {
        return minX;
    }

    public void SetXMin(double value)
    {
        minX = value;
    }

    public double GetMaxX()
    {
        return maxX;
    }

    public void SetXMax(double value)
    {
        maxX = value;
    }

    public double GetMinY()
    {
        return minY;
    }

    public void SetYMin(double value)
    {
        minY = value;
    }

    public double GetMaxY()
    {
        return maxY;
    }

    public void SetYMax(double value)
    {
        maxY = value;
    }

    public double GetLabelInterval()
    {
        return labelInterval;
    }

    /// <summary>
    /// Scales the X and Y ranges onto the draw canvas's Width and Height. Canvas Y grows downward,
    /// so GetMinY() lands on the bottom edge and GetMaxY() on the top: with X 0..10, Y 0..100 and a
    /// 200 by 100 canvas, (5, 25) maps to (100, 75).
    /// </summary>
    public Point TransDlgPos(Point point)
    {
        double x = (point.X - minX) * drawCanvas.Width / (maxX - minX);
        double y = drawCanvas.Height - (point.Y - minY) * drawCanvas.Height / (maxY - minY);
        return new Point(x, y);
    }
}
