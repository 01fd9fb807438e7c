/*
 * Draws a chart legend into a separate Canvas: a white bordered box with one row per series, each
 * row holding a short sample line styled like the series, the series' point marker and its name.
 * DrawLegend reads the series list from the chart, sizes the box from the widest measured name,
 * adds the shapes to the legend canvas and then places that canvas inside the parent canvas
 * according to the placement. Drawing is off after construction, so nothing appears until
 * SetDrawEnabled(true). SetCanvas must be called before DrawLegend, because every shape goes into
 * that canvas.
 */
#pragma warning disable 1591

internal sealed partial class LegendRenderer
{
	public LegendRenderer()
	{
		this.drawEnabled = false;
		this.attachToCanvas = true;
		this.placement = global::LegendRenderer.LegendPlacement.gridTopRight;
	}
	
	public global::LegendRenderer.LegendPlacement GetPlacement()
	{
		return this.placement;
	}
	
	public void SetPlacement(global::LegendRenderer.LegendPlacement value)
	{
		this.placement = value;
	}
	
	public global::System.Windows.Controls.Canvas GetCanvas()
	{
		return this.canvas;
	}
	
	public void SetCanvas(global::System.Windows.Controls.Canvas value)
	{
		this.canvas = value;
	}
	
	public bool GetDrawEnabled()
	{
		return this.drawEnabled;
	}
	
	public void SetDrawEnabled(bool value)
	{
		this.drawEnabled = value;
	}
	
	public bool GetAttachToCanvas()
	{
		return this.attachToCanvas;
	}
	
	public void SetAttachToCanvas(bool value)
	{
		this.attachToCanvas = value;
	}
	
	public void DrawLegend(global::System.Windows.Controls.Canvas parent, global::ChartBase chart)
	{
		global::System.Windows.Controls.TextBlock textBlock = new global::System.Windows.Controls.TextBlock();
		// An empty series list or disabled drawing leaves the legend canvas untouched.
		if (chart.GetSeries().Count < 1 || !this.GetDrawEnabled())
		{
			return;
		}
		else
		{
			int index = 0;
			string[] names = new string[chart.GetSeries().Count];
			foreach (global::ChartSeries series in chart.GetSeries())
			{
				names[index] = series.GetName();
				index++;
			}
			double boxWidth = 0.0;
			global::System.Windows.Size desiredSize = new global::System.Windows.Size(0.0, 0.0);
			// Only the widest name sets the box width, but desiredSize keeps the last name's
			// measurement, and its height is reused below as the row height for every row.
			for (int i = 0; i < names.Length; i++)
			{
				textBlock = new global::System.Windows.Controls.TextBlock();
				textBlock.Text = names[i];
				textBlock.Measure(new global::System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
				desiredSize = textBlock.DesiredSize;
				if (boxWidth < desiredSize.Width)
				{
					boxWidth = desiredSize.Width;
				}
			}
			// Adds room for the 6-unit margin, the 34-unit sample line and the gap before the
			// text; for example, a widest name of 60 gives a 110-unit box.
			boxWidth += 50.0;
			this.canvas.Width = boxWidth + 5.0;
			// Each series gets 17 units of box height, so three series give a 51-unit box, while
			// the rows themselves are spaced by the measured text height.
			double boxHeight = 17 * chart.GetSeries().Count;
			double margin = 6.0;
			double rowOffset = 0.0;
			double height = desiredSize.Height;
			double lineLength = 34.0;
			global::System.Windows.Shapes.Rectangle rectangle = new global::System.Windows.Shapes.Rectangle();
			rectangle.Stroke = global::System.Windows.Media.Brushes.Black;
			rectangle.Fill = global::System.Windows.Media.Brushes.White;
			rectangle.Width = boxWidth;
			rectangle.Height = boxHeight;
			// The frame is added only when attaching is on; the lines, markers and names below are
			// added either way.
			if (this.GetDrawEnabled() && this.GetAttachToCanvas())
			{
				this.GetCanvas().Children.Add(rectangle);
			}
			// A z-index of 10 lifts the legend canvas above siblings in its parent panel that have
			// a lower z-index.
			global::System.Windows.Controls.Panel.SetZIndex(this.GetCanvas(), 10);
			index = 1;
			foreach (global::ChartSeries series2 in chart.GetSeries())
			{
				global::System.Windows.Shapes.Line line = new global::System.Windows.Shapes.Line();
				this.ApplyLineStyle(line, series2);
				double nameLeft = 2.0 * margin + lineLength;
				// Because rowOffset is 0, row n is centred at (2n-1)*h/2. For example, with h=16 the
				// rows sit at 8, 24 and 40.
				double rowCenter = index * rowOffset + (2 * index - 1) * height / 2.0;
				line.X1 = margin;
				line.Y1 = rowCenter;
				line.X2 = margin + lineLength;
				line.Y2 = rowCenter;
				this.GetCanvas().Children.Add(line);
				// The marker's x is half of (line length plus marker size) plus 1: with the
				// 34-unit line and a marker size of 8, x = 0.5 * (34 + 8) + 1 = 22, on the row's
				// centre line.
				series2.GetAnnotation().Draw(this.canvas, new global::System.Windows.Point(0.5 * (line.X2 - line.X1 + series2.GetAnnotation().GetSize()) + 1.0, line.Y1));
				textBlock = new global::System.Windows.Controls.TextBlock();
				textBlock.Text = series2.GetName();
				this.GetCanvas().Children.Add(textBlock);
				// The name is centred vertically on the row by moving up half the measured text
				// height from the row centre.
				global::System.Windows.Controls.Canvas.SetTop(textBlock, rowCenter - desiredSize.Height / 2.0);
				global::System.Windows.Controls.Canvas.SetLeft(textBlock, nameLeft);
				index++;
			}
			// The final canvas size matches the frame, replacing the earlier width that had 5
			// extra units.
			this.canvas.Width = rectangle.Width;
			this.canvas.Height = rectangle.Height;
			double edgeMargin = 7.0;
			// Each placement sets two attached offsets on the legend canvas inside the parent,
			// using either the 7-unit edge margin or a centring offset of half the parent size
			// minus half the legend size; for example, a 400-high parent and a 51-high legend give
			// a top of 174.5. Any other value leaves the offsets unchanged.
			switch (this.GetPlacement())
			{
			case global::LegendRenderer.LegendPlacement.gridLeftCenter:
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, parent.Height / 2.0 - rectangle.Height / 2.0);
				return;
			case global::LegendRenderer.LegendPlacement.gridTopRight:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, edgeMargin);
				return;
			case global::LegendRenderer.LegendPlacement.gridTopCenter:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, parent.Width / 2.0 - rectangle.Width / 2.0);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomRight:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, edgeMargin);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomCenter:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, parent.Height / 2.0 - rectangle.Height / 2.0);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, edgeMargin);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomStart:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, edgeMargin);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomEnd:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, parent.Width / 2.0 - rectangle.Width / 2.0);
				return;
			case global::LegendRenderer.LegendPlacement.gridRightBottom:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, edgeMargin);
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, edgeMargin);
				return;
			default:
				return;
			}
		}
	}
	
	/// <summary>
	/// A fresh Line is built for each row, so unlike ChartSeries.ApplyStyle the solid case needs no
	/// dash array reset; the dash values match those used for the series polyline.
	/// </summary>
	private void ApplyLineStyle(global::System.Windows.Shapes.Line line, global::ChartSeries series)
	{
		line.Stroke = series.GetBrush();
		line.StrokeThickness = series.GetStrokeThickness();
		global::ChartSeries.LineStyle style = series.GetLineStyle();
		switch (style)
		{
		case global::ChartSeries.LineStyle.Dash:
			line.StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
			                          {
			                          	4.0,
			                          	3.0
			                          });
			return;
		case global::ChartSeries.LineStyle.Dot:
			line.StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
			                          {
			                          	1.0,
			                          	2.0
			                          });
			return;
		case global::ChartSeries.LineStyle.DashDot:
			line.StrokeDashArray = new global::System.Windows.Media.DoubleCollection(new double[]
			                          {
			                          	4.0,
			                          	2.0,
			                          	1.0,
			                          	2.0
			                          });
			return;
		case global::ChartSeries.LineStyle.Hidden:
			line.Stroke = global::System.Windows.Media.Brushes.Transparent;
			return;
		default:
			return;
		}
	}
	
	private global::System.Windows.Controls.Canvas canvas;
	
	private bool drawEnabled;
	
	private bool attachToCanvas;
	
	private global::LegendRenderer.LegendPlacement placement;

	public enum LegendPlacement
	{
		gridLeftCenter,
		gridTopRight,
		gridTopCenter,
		gridBottomRight,
		gridBottomCenter,
		gridBottomStart,
		gridBottomEnd,
		gridRightBottom
	}
}
