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
	
	/// <summary>
	/// Measures the widest series name, then draws a bordered box with one sample line, marker and
	/// name per series into the legend canvas, and places that canvas in the parent. It does
	/// nothing if drawing is off or there are no series.
	/// </summary>
	public void DrawLegend(global::System.Windows.Controls.Canvas parent, global::ChartBase chart)
	{
		global::System.Windows.Controls.TextBlock textBlock = new global::System.Windows.Controls.TextBlock();
		if (chart.GetSeries().Count < 1 || !this.GetDrawEnabled())
		{
			return;
		}
		else
		{
			int num = 0;
			string[] array = new string[chart.GetSeries().Count];
			foreach (global::ChartSeries series in chart.GetSeries())
			{
				array[num] = series.GetName();
				num++;
			}
			double num2 = 0.0;
			global::System.Windows.Size desiredSize = new global::System.Windows.Size(0.0, 0.0);
			for (int i = 0; i < array.Length; i++)
			{
				textBlock = new global::System.Windows.Controls.TextBlock();
				textBlock.Text = array[i];
				textBlock.Measure(new global::System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
				desiredSize = textBlock.DesiredSize;
				if (num2 < desiredSize.Width)
				{
					num2 = desiredSize.Width;
				}
			}
			// The extra 50 leaves room for the sample line and its margins. For example, a 60-wide
			// name gives a 110-wide box.
			num2 += 50.0;
			this.canvas.Width = num2 + 5.0;
			// Each series gets a 17-unit row, so 3 series give a box 51 high.
			double num3 = 17 * chart.GetSeries().Count;
			double num4 = 6.0;
			double num5 = 0.0;
			// Uses the height of the last measured name for every row.
			double height = desiredSize.Height;
			double num6 = 34.0;
			global::System.Windows.Shapes.Rectangle rectangle = new global::System.Windows.Shapes.Rectangle();
			rectangle.Stroke = global::System.Windows.Media.Brushes.Black;
			rectangle.Fill = global::System.Windows.Media.Brushes.White;
			rectangle.Width = num2;
			rectangle.Height = num3;
			if (this.GetDrawEnabled() && this.GetAttachToCanvas())
			{
				this.GetCanvas().Children.Add(rectangle);
			}
			global::System.Windows.Controls.Panel.SetZIndex(this.GetCanvas(), 10);
			num = 1;
			foreach (global::ChartSeries series2 in chart.GetSeries())
			{
				global::System.Windows.Shapes.Line line = new global::System.Windows.Shapes.Line();
				this.ApplyLineStyle(line, series2);
				// Names start after the 6-unit margin, the 34-unit line and another margin, which
				// puts them at x=46.
				double num8 = 2.0 * num4 + num6;
				// Because num5 is 0, row n is centred at (2n-1)*h/2. For example, with h=16 the
				// rows sit at 8, 24 and 40.
				double num9 = num * num5 + (2 * num - 1) * height / 2.0;
				line.X1 = num4;
				line.Y1 = num9;
				line.X2 = num4 + num6;
				line.Y2 = num9;
				this.GetCanvas().Children.Add(line);
				series2.GetAnnotation().Draw(this.canvas, new global::System.Windows.Point(0.5 * (line.X2 - line.X1 + series2.GetAnnotation().GetSize()) + 1.0, line.Y1));
				textBlock = new global::System.Windows.Controls.TextBlock();
				textBlock.Text = series2.GetName();
				this.GetCanvas().Children.Add(textBlock);
				global::System.Windows.Controls.Canvas.SetTop(textBlock, num9 - desiredSize.Height / 2.0);
				global::System.Windows.Controls.Canvas.SetLeft(textBlock, num8);
				num++;
			}
			// This resets the width from the earlier value plus 5 to the exact box width.
			this.canvas.Width = rectangle.Width;
			this.canvas.Height = rectangle.Height;
			double num10 = 7.0;
			// Each case sets only the edges it uses. Edges set earlier on this canvas stay
			// attached to it.
			switch (this.GetPlacement())
			{
			case global::LegendRenderer.LegendPlacement.gridLeftCenter:
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, parent.Height / 2.0 - rectangle.Height / 2.0);
				return;
			case global::LegendRenderer.LegendPlacement.gridTopRight:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, num10);
				return;
			case global::LegendRenderer.LegendPlacement.gridTopCenter:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, parent.Width / 2.0 - rectangle.Width / 2.0);
				return;
			// The "Bottom" placements use the same anchors as the code below. gridBottomRight
			// actually pins to the top left.
			case global::LegendRenderer.LegendPlacement.gridBottomRight:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, num10);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomCenter:
				global::System.Windows.Controls.Canvas.SetTop(this.canvas, parent.Height / 2.0 - rectangle.Height / 2.0);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, num10);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomStart:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, num10);
				return;
			case global::LegendRenderer.LegendPlacement.gridBottomEnd:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetLeft(this.canvas, parent.Width / 2.0 - rectangle.Width / 2.0);
				return;
			case global::LegendRenderer.LegendPlacement.gridRightBottom:
				global::System.Windows.Controls.Canvas.SetBottom(this.canvas, num10);
				global::System.Windows.Controls.Canvas.SetRight(this.canvas, num10);
				return;
			default:
				return;
			}
		}
	}
	
	/// <summary>
	/// Uses the same dash patterns as ChartSeries.ApplyStyle, so the legend lines match the plotted
	/// lines. A solid style or any other style keeps the default stroke.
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
			// A hidden series keeps its row in the legend, with an invisible line.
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
