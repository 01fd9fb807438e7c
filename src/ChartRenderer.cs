/*
 * Draws the frame of a chart with WPF shapes: a bordered plot area, optional grid lines, two axis
 * lines and text labels for ticks, categories or values, plus two plot variants that also draw
 * coloured lines out from the centre. Each Render method works in the same order. It measures
 * label text to choose margins, then sizes and places the drawing canvas inside the plot canvas
 * from those margins, then adds the border, grid, axes and labels. Data coordinates are turned
 * into canvas positions through TransDlgPos, with the ranges coming from the base class. The plot
 * canvas must be set, with a usable Width and Height, before any Render call, and grid and axis
 * lines are styled through the shared currentLine field, so a fresh Line must be stored there
 * before ApplyGridStyle or ApplyAxisStyle runs. None of the methods removes anything from either
 * canvas, so each call adds its shapes on top of earlier ones, and the margin fields it leaves
 * behind feed later calls.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;

public sealed partial class ChartRenderer : ChartBase2
{
    /// <summary>
    /// Chart caption handed out by GetTitle. The constructor replaces this null with placeholder
    /// text, so a new instance starts with a non-null caption.
    /// </summary>
    private string title = null;
    private string xAxisTitle = null;
    private string yAxisTitle = null;
    /// <summary>
    /// Space to the left of the drawing canvas. Every render method recomputes it before use, and
    /// label placement adds it to a mapped X position to turn a drawing-canvas x into a plot-canvas
    /// x.
    /// </summary>
    private double leftOffset = 0;
    /// <summary>
    /// Space to the right of the drawing canvas in the methods that size from the MaxX label. In
    /// the methods that measure the "100" probe it is also used as the drawing canvas's left edge.
    /// </summary>
    private double rightOffset = 0;
    /// <summary>
    /// Gap under the drawing canvas, starting at 90. RenderCategoryAxes changes it to 90 plus the
    /// font size and RenderScatterPlot changes it to 20. The new value stays for later calls of the
    /// methods that read it, so RenderNumericAxes run after RenderScatterPlot lays out with 20, not
    /// 90.
    /// </summary>
    private double bottomOffset = 90;
    /// <summary>
    /// Both grid flags are checked once per render call. Turning one off removes only the interior
    /// lines; the border rectangle and the two axis lines are still drawn.
    /// </summary>
    private bool showHorizontalGrid = true;
    private bool showVerticalGrid = true;
    /// <summary>
    /// Stroke of the border rectangle in every render method except RenderNumericAxes, which
    /// strokes it black. It is also the stroke ApplyGridStyle gives every grid line, so changing it
    /// recolours both.
    /// </summary>
    private Brush borderBrush = Brushes.LightGray;
    /// <summary>
    /// Read only by ApplyAxisStyle, so it colours the two axis lines and nothing else.
    /// </summary>
    private Brush axisBrush = Brushes.LightGray;
    /// <summary>
    /// Foreground of the value labels on the Y axis. RenderNumericAxes sets no foreground, so its
    /// labels keep the TextBlock default.
    /// </summary>
    private Brush labelBrush = Brushes.LightGray;
    /// <summary>
    /// Foreground of the category or X value labels in the methods that set one.
    /// </summary>
    private Brush tickBrush = Brushes.LightGray;
    /// <summary>
    /// Stored by SetTitleBlock. The render methods write to the title block passed to them as an
    /// argument, not to this field.
    /// </summary>
    private TextBlock titleBlock = null;
    /// <summary>
    /// The line the two style methods work on. Every grid and axis step assigns a new Line here
    /// before styling it. If a style method were called without that, it would restyle the line
    /// already added to the canvas.
    /// </summary>
    private Line currentLine = new Line();
    /// <summary>
    /// Outer canvas that holds the margins and most text labels. Its Width and Height set the
    /// drawing canvas size, and a null here makes the first .Width read throw
    /// NullReferenceException. An unsized canvas has Width NaN, Math.Abs(NaN) is NaN, and the
    /// drawing canvas then goes back to automatic sizing.
    /// </summary>
    private Canvas plotCanvas = null;
    /// <summary>
    /// Left at the enum's zero value, Standard, so lines are solid until SetLineStyle changes it.
    /// </summary>
    private AxisStyle lineStyle;
    /// <summary>
    /// Data-unit spacing of ticks, grid lines and labels on each axis. Every loop adds the step
    /// until it passes the maximum, so a step of zero or less never ends. With MinY 0, MaxY 2 and
    /// the default 0.5, Y labels fall at 0, 0.5, 1, 1.5 and 2. A step such as 0.1 is not exact in
    /// binary, so the running sum drifts and can skip the last value.
    /// </summary>
    private double xStep = 1.0;
    private double yStep = 0.5;

    /// <summary>
    /// Gives the three captions placeholder text. Brushes, offsets, steps and grid flags keep their
    /// field initialisers.
    /// </summary>
    public ChartRenderer() { title = "Title"; xAxisTitle = "X Axis"; yAxisTitle = "Y Axis"; }

    public string GetTitle()
    {
        return title;
    }

    /// <summary>
    /// Only stored. It reaches the screen the next time a render method copies GetTitle into its
    /// title block; RenderCategoryAxes and RenderHorizontalBarAxes never copy it.
    /// </summary>
    public void SetTitle(string value)
    {
        title = value;
    }
    public void SetTitleBlock(TextBlock value)
    {
        titleBlock = value;
    }
    public string GetXAxisTitle()
    {
        return xAxisTitle;
    }

    /// <summary>
    /// Only RenderNumericAxes copies this caption and the Y caption into text blocks. The other
    /// methods change at most the fonts of the caption blocks.
    /// </summary>
    public void SetXAxisTitle(string value)
    {
        xAxisTitle = value;
    }

    public string GetYAxisTitle()
    {
        return yAxisTitle;
    }

    public void SetYAxisTitle(string value)
    {
        yAxisTitle = value;
    }
    public AxisStyle GetLineStyle()
    {
        return lineStyle;
    }

    /// <summary>
    /// Applies only to lines created after the change; lines already on a canvas keep the dash
    /// array they were given.
    /// </summary>
    public void SetLineStyle(AxisStyle value)
    {
        lineStyle = value;
    }
    public double GetXStep()
    {
        return xStep;
    }

    /// <summary>
    /// In the category methods each label is xLabels[(int)x], so the step also chooses which
    /// entries appear. For example, a step of 2 from MinX 0 shows entries 0, 2 and 4, and a step of
    /// 0.5 shows each entry twice.
    /// </summary>
    public void SetXStep(double value)
    {
        xStep = value;
    }

    public double GetYStep()
    {
        return yStep;
    }

    /// <summary>
    /// RenderVerticalBarAxes indexes xLabels with (int)y. With the default 0.5, y values 0 and 0.5
    /// both give index 0, so each category label is measured and drawn twice at slightly different
    /// heights.
    /// </summary>
    public void SetYStep(double value)
    {
        yStep = value;
    }

    public Brush GetBorderBrush()
    {
        return borderBrush;
    }

    /// <summary>
    /// ApplyGridStyle also reads this brush, so a change here recolours the grid lines drawn in
    /// later calls as well as the border.
    /// </summary>
    public void SetBorderBrush(Brush value)
    {
        borderBrush = value;
    }

    public Brush GetAxisBrush()
    {
        return axisBrush;
    }

    public void SetAxisBrush(Brush value)
    {
        axisBrush = value;
    }

    public Brush GetLabelBrush()
    {
        return labelBrush;
    }

    public void SetLabelBrush(Brush value)
    {
        labelBrush = value;
    }

    public Brush GetTickBrush()
    {
        return tickBrush;
    }

    public void SetTickBrush(Brush value)
    {
        tickBrush = value;
    }
    public Canvas GetPlotCanvas()
    {
        return plotCanvas;
    }
    /// <summary>
    /// The drawing canvas from GetDrawCanvas is placed with Canvas.Left and Canvas.Bottom. Those
    /// attached properties only take effect when its parent is a Canvas.
    /// </summary>
    public void SetPlotCanvas(Canvas value)
    {
        plotCanvas = value;
    }
    public bool GetShowHorizontalGrid()
    {
        return showHorizontalGrid;
    }

    public void SetShowHorizontalGrid(bool value)
    {
        showHorizontalGrid = value;
    }

    public bool GetShowVerticalGrid()
    {
        return showVerticalGrid;
    }

    public void SetShowVerticalGrid(bool value)
    {
        showVerticalGrid = value;
    }

    /// <summary>
    /// Lays out a numeric chart, with value labels on both axes, and copies the three captions into
    /// the given blocks. The right margin is half the MaxX label width plus 2, because that label
    /// is centred on the right edge and half of it overhangs. The left margin is the widest Y label
    /// plus 5. All text uses the default font.
    /// </summary>
    public void RenderNumericAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = this.GetMaxX().ToString();
        // Measuring against an unbounded size makes DesiredSize the text's natural size; before
        // Measure it is zero. A MaxX label 20 wide gives a right margin of 10 + 2 = 12.
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = ((size.Width / 2.0) + 2);
        // Runs over the same inclusive range as the Y label loop further down, so every label that
        // will be drawn is measured. Afterwards size holds the last label's measurement, which
        // sets the top gap of the drawing canvas.
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        // Y labels 18, 24 and 30 wide give maxY 30 and a left margin of 35.
        leftOffset = maxY + 5;

        // Puts the drawing canvas's left edge at leftOffset and its bottom edge bottomOffset above
        // the bottom of its parent canvas.
        Canvas.SetLeft(this.GetDrawCanvas(), leftOffset);
        Canvas.SetBottom(this.GetDrawCanvas(), bottomOffset);
        // Math.Abs keeps the result from going negative, which FrameworkElement.Width rejects with
        // an exception. A 600-wide plot with margins 35 and 12 gives 553. The height removes
        // bottomOffset and half the last label height: 400 - 90 - 8 = 302 for a label 16 high.
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        // The border matches the drawing canvas and is added first. Later Canvas children with the
        // same ZIndex render above earlier ones, so the grid and axes are drawn over it.
        Rectangle rec = new Rectangle();
        rec.Stroke = System.Windows.Media.Brushes.Black;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        // Starts one step past MinX and stops before MaxX, because the border already covers the
        // two edges. MinX 0, MaxX 5 and step 1 give interior lines at 1, 2, 3 and 4.
        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        // Same rule for horizontal lines: MinY 0, MaxY 2 and step 0.5 give lines at 0.5, 1 and
        // 1.5.
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }


        // The axes are added after the grid so they draw on top. The first runs up from (MinX,
        // MinY) to (MinX, MaxY), and the second runs along y = MinY to MaxX.
        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // X labels run from MinX to MaxX inclusive and go on the plot canvas, so leftOffset is
        // added to p.X. A tick at p.X 100 with leftOffset 35 and a label 20 wide gets left 125,
        // centring the label on the tick.
        for (double x = this.GetMinX(); x <= this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.Text = x.ToString();
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X - size.Width / 2.0);
            // The drawing canvas top sits half a label height below the plot top, so adding
            // size.Height / 2 turns p.Y into a plot-canvas y. With a 16-high label, a tick at p.Y
            // 302 gets top 312, which is 2 below the axis at plot y 310.
            Canvas.SetTop(textBlock, p.Y + 2 + size.Height / 2.0);
        }

        // Y labels are placed from the plot canvas's right edge, so labels of different widths end
        // at the same x. That right edge lands at plotWidth - drawWidth - 10, which is leftOffset
        // + rightOffset - 10: 35 + 12 - 10 = 37.
        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            // The top is the raw p.Y, half a label height above the tick's plot-canvas y. This
            // centres a label of that height on its tick.
            Canvas.SetTop(textBlock, p.Y);
        }

        // Captions are written last. The title and X caption get a left margin of leftOffset + 2,
        // so they start just inside the drawing canvas's left edge.
        txtTitle.Text = GetTitle();
        txtXAxis.Text = GetXAxisTitle();
        txtYAxis.Text = GetYAxisTitle();
        txtXAxis.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
        txtTitle.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
    }

    /// <summary>
    /// Category layout. The X positions are indices into xLabels, only every label-interval-th
    /// entry is drawn, rotated, and both margins grow with yFontSize. The three caption blocks are
    /// left as they are. Category labels use yFont and value labels use xFont, both at yFontSize.
    /// </summary>
    public void RenderCategoryAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, FontFamily yFont, int yFontSize, FontFamily xFont)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        // The MaxX probe is measured in the default font, so the right margin does not follow
        // yFontSize.
        textBlock.Text = this.GetMaxX().ToString();
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = ((size.Width / 2.0) + 2);
        // Y labels are measured in yFont at yFontSize, matching how they are drawn further down,
        // and the widest one sets the left margin.
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        // The left margin is the widest Y label plus the font size, and the bottom gap is 90 plus
        // the font size. Widest 30 and font 12 give 42 and 102. bottomOffset keeps 102 for later
        // calls.
        leftOffset = maxY + yFontSize;
        this.bottomOffset = 90 + yFontSize;

        Canvas.SetLeft(this.GetDrawCanvas(), leftOffset);
        Canvas.SetBottom(this.GetDrawCanvas(), bottomOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        Rectangle rec = new Rectangle();
        // From here on the layout uses borderBrush and the same grid and axis sequence as
        // RenderNumericAxes.
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }


        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // The range stops before MaxX, and a label is drawn only where x modulo the label interval
        // is 0: interval 3 from MinX 0 gives 0, 3 and 6. A zero interval makes every modulo NaN,
        // so no label is drawn. A negative x, or xLabels with no entry at (int)x, throws
        // IndexOutOfRangeException.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            if (x % this.GetLabelInterval() == 0)
            {
                // Adding 0.5 maps the middle of the slot between x and x + 1, so the label sits
                // between two vertical grid lines rather than on one.
                p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
                textBlock = new TextBlock();
                textBlock.FontFamily = yFont;
                textBlock.FontSize = yFontSize;
                textBlock.Foreground = this.tickBrush;
                textBlock.Text = xLabels[(int)x];
                // A LayoutTransform rotation is included in Measure. Here size.Width is the text's
                // line height, and centring uses that rotated width.
                textBlock.LayoutTransform = new RotateTransform(-90);
                textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                size = textBlock.DesiredSize;
                GetPlotCanvas().Children.Add(textBlock);
                Canvas.SetLeft(textBlock, this.leftOffset + p.X - size.Width / 2.0);
                // Bottom-pinned 10 above the plot canvas bottom, so labels grow upward. A label
                // longer than bottomOffset - 10 reaches up into the drawing canvas area.
                Canvas.SetBottom(textBlock, 10);
            }
        }

        // Value labels have their left edge fixed 10 from the plot canvas edge. With font 12 and
        // widest 30, a label spans 10 to 40 and the drawing canvas starts at 42. A font size below
        // 10 lets the widest label run past the canvas edge.
        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, 10);
            Canvas.SetTop(textBlock, p.Y);
        }
    }

    /// <summary>
    /// Unrotated category layout. Every index from MinX below MaxX is labelled, with no interval
    /// check, and the existing bottomOffset is used unchanged. Only the title text and font size
    /// are set on the caption blocks.
    /// </summary>
    public void RenderCategoryAxesCompact(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize, FontFamily yFont, FontFamily xFont)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = this.GetMaxX().ToString();
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = ((size.Width / 2.0) + 2);
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        // A fixed 15 beyond the widest Y label. Widest 30 gives 45, and with labels starting at
        // left 10 that leaves a 5 gap.
        leftOffset = maxY + 15;

        Canvas.SetLeft(this.GetDrawCanvas(), leftOffset);
        Canvas.SetBottom(this.GetDrawCanvas(), bottomOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // xLabels needs an entry for each (int)x from MinX below MaxX. With MinX 0 and MaxX 5,
        // that is entries 0 to 4.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            // Centred on the slot middle and then shifted 5 right. A slot centre at p.X 50 with
            // leftOffset 45 and a label 30 wide gives left 85.
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            // Pinned 10 above the plot canvas bottom, unrotated, so the labels sit in one row
            // inside the bottomOffset band.
            Canvas.SetBottom(textBlock, 10);
        }

        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, 10);
            Canvas.SetTop(textBlock, p.Y);
        }
        // Only the title is updated here; the axis caption blocks are left untouched.
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
    }

    /// <summary>
    /// Layout where the drawing canvas's left edge is set from the width of a "100" probe rather
    /// than from the Y labels. Category labels hang unrotated below the X axis, and Y labels are
    /// right-aligned 10 left of the drawing canvas. The caption fonts follow yFont and yFontSize.
    /// </summary>
    public void RenderCategoryAxesLeftAligned(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize, FontFamily yFont)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        // "100" is measured in the default font. If it is 21 wide, rightOffset is 10.5 + 20 = 30.5
        // and leftOffset is 21 + 5 = 26, since maxY takes this width and the loop below never
        // changes it.
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = (size.Width / 2.0) + 20;
        maxY = size.Width;
        // The loop only refreshes size. Afterwards size holds the last Y label measured in yFont,
        // which sets the drawing canvas height. If MinY is above MaxY the loop does not run and
        // the probe's size is used.
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        leftOffset = maxY + 5;

        // Canvas.Bottom is not set here, so any value an earlier call gave the drawing canvas
        // stays in force. The width subtracts only rightOffset, so the drawing canvas reaches the
        // plot canvas's right edge.
        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // The top is 5 below the axis's mapped y, so labels hang down from the X axis. Each is
        // centred on its slot middle plus 5, using leftOffset for the horizontal shift.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        // The right edge of each label lands at plotWidth - drawWidth - 10, which is rightOffset -
        // 10: with rightOffset 30.5, that is 20.5, 10 left of the drawing canvas.
        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            // Raising the top by 5 moves each label up relative to its tick.
            Canvas.SetTop(textBlock, p.Y - 5);
        }
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
        txtYAxis.FontFamily = yFont;
        txtYAxis.FontSize = yFontSize;
        // The margin is changed only for a non-empty title, so an empty title keeps whatever
        // margin it already had.
        if (txtTitle.Text.Length > 0)
        {
            txtTitle.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
        }
    }

    /// <summary>
    /// Same layout as RenderCategoryAxesLeftAligned, except the fixed gaps are multiplied by
    /// xScale. The "100" probe itself is not scaled.
    /// </summary>
    public void RenderCategoryAxesScaled(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize, FontFamily yFont, double xScale, double yScale)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        // With xScale 2 and the probe 21 wide, rightOffset is 10.5 + 48 = 58.5 and leftOffset is
        // 21 + 10 = 31.
        rightOffset = (size.Width / 2.0) + 24 * xScale;
        maxY = size.Width;
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        leftOffset = maxY + 5 * xScale;

        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // Category labels repeat the left-aligned placement: centred on slot middle plus 5,
        // hanging 5 below the axis.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        // Value labels again end 10 left of the drawing canvas, because rightOffset is also its
        // left edge.
        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            Canvas.SetTop(textBlock, p.Y - 5);
        }
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
        txtYAxis.FontFamily = yFont;
        txtYAxis.FontSize = yFontSize;
        if (txtTitle.Text.Length > 0)
        {
            txtTitle.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
        }
    }

    /// <summary>
    /// Left-aligned layout with category labels rotated to read vertically. Value labels use xFont
    /// at xFontSize, and no title margin is set.
    /// </summary>
    public void RenderRotatedCategoryAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize,
                        FontFamily yFont, FontFamily xFont, int xFontSize)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = (size.Width / 2.0) + 20;
        maxY = size.Width;
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        // leftOffset comes from the "100" probe width plus 5, not from the Y labels measured in
        // the loop above.
        leftOffset = maxY + 5;

        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            // Rotated labels are anchored at the top, 5 below the axis, so they grow downward and
            // longer text reaches further toward the plot canvas bottom. Measure reports the
            // rotated bounds, so size.Width used for centring is the line height.
            textBlock.LayoutTransform = new RotateTransform(-90);
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        // Value labels end 10 left of the drawing canvas and sit 5 higher than their tick's mapped
        // y.
        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = xFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            Canvas.SetTop(textBlock, p.Y - 5);
        }
        // The caption blocks get yFont and yFontSize, while the value labels above use xFont and
        // xFontSize.
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
        txtYAxis.FontFamily = yFont;
        txtYAxis.FontSize = yFontSize;
    }

    /// <summary>
    /// Left-aligned layout with both fixed gaps multiplied by scale. Category and value labels are
    /// both drawn unrotated in xFont at xFontSize, while the captions use yFont and yFontSize.
    /// </summary>
    public void RenderScaledRotatedAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize,
                        FontFamily yFont, FontFamily xFont, int xFontSize, double scale)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        // With scale 1.5 and the probe 21 wide, rightOffset is 10.5 + 30 = 40.5 and leftOffset is
        // 21 + 7.5 = 28.5.
        rightOffset = (size.Width / 2.0) + 20 * scale;
        maxY = size.Width;
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        leftOffset = maxY + 5 * scale;

        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // Category labels need an entry in xLabels for each (int)x from MinX below MaxX, and they
        // hang 5 below the axis.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = xFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = xFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            Canvas.SetTop(textBlock, p.Y - 5);
        }
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
        txtYAxis.FontFamily = yFont;
        txtYAxis.FontSize = yFontSize;
        // As in the other left-aligned methods, only a non-empty title gets the left margin of
        // leftOffset + 2.
        if (txtTitle.Text.Length > 0)
        {
            txtTitle.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
        }
    }
    /// <summary>
    /// Styles whatever Line currentLine holds: it gets borderBrush, thickness 1 and a dash pattern
    /// from lineStyle. StrokeDashArray values are multiples of StrokeThickness, so at thickness 1
    /// they are device units. {4, 3} is 4 on, 3 off; {1, 2} is a dot every 3; {4, 2, 1, 2} is a
    /// dash and a dot.
    /// </summary>
    public void ApplyGridStyle()
    {
        this.currentLine.Stroke = this.GetBorderBrush();
        this.currentLine.StrokeThickness = 1;
        switch (this.GetLineStyle())
        {
            case AxisStyle.Dash:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                break;
            case AxisStyle.Dot:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                break;
            case AxisStyle.DashAndDot:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                break;
            // Standard, and any value outside the listed members, leave StrokeDashArray at its
            // default, which draws solid. No reset is needed because each line is new.
            default:
                break;
        }
    }

    /// <summary>
    /// Same pattern choice as ApplyGridStyle but with axisBrush. The axes follow the grid's dash
    /// style, so a dashed setting also dashes the axes.
    /// </summary>
    public void ApplyAxisStyle()
    {
        this.currentLine.Stroke = this.GetAxisBrush();
        this.currentLine.StrokeThickness = 1;
        switch (this.GetLineStyle())
        {
            case AxisStyle.Dash:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 4, 3 });
                break;
            case AxisStyle.Dot:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 1, 2 });
                break;
            case AxisStyle.DashAndDot:
                this.currentLine.StrokeDashArray = new DoubleCollection(new double[] { 4, 2, 1, 2 });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Category layout with two-decimal value labels. Category labels are rotated, pinned 10 above
    /// the plot canvas bottom, and drawn for every index below MaxX. The left margin is the widest
    /// formatted value plus 25. Only the title text and font size are set.
    /// </summary>
    public void RenderFormattedAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int fontSize, FontFamily fontFamilyX, FontFamily fontFamilyY)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = GetMaxX().ToString();
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = ((size.Width / 2.0) + 2);
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyY;
            textBlock.FontSize = fontSize;
            // "{0:0.00}" always shows two decimals with the current culture's separator: 0.5 gives
            // "0.50" and 2 gives "2.00". Measuring with the same format as the drawing loop keeps
            // the margin wide enough.
            textBlock.Text = string.Format("{0:0.00}", i);
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        // Widest value label 30 gives 55. Since the labels start at left 10, that leaves a 15 gap
        // before the drawing canvas.
        leftOffset = maxY + 25;

        Canvas.SetLeft(this.GetDrawCanvas(), leftOffset);
        Canvas.SetBottom(this.GetDrawCanvas(), bottomOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }


        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyX;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.LayoutTransform = new RotateTransform(-90);
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            // Pinned to the bottom like RenderCategoryAxes, but this variant labels every index
            // with no interval check.
            Canvas.SetBottom(textBlock, 10);
        }

        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = string.Format("{0:0.00}", y);
            textBlock.FontFamily = fontFamilyY;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, 10);
            Canvas.SetTop(textBlock, p.Y);
        }

        txtTitle.Text = GetTitle();
        txtTitle.FontSize = fontSize;
    }

    /// <summary>
    /// Draws centre-crossing axes and one line from the centre of the range to each (x[i], y[i])
    /// point, coloured by colors[i] with thickness 2. The margins are fixed at 1 left, 20 right and
    /// 20 bottom. Labels go on the drawing canvas beside the centre axes. The point loop runs
    /// y.Length times, so x and colors need at least that many entries.
    /// </summary>
    public void RenderScatterPlot(TextBlock txtTitle, double[] x, double[] y, Color[] colors, int fontSize, FontFamily fontFamilyX, FontFamily fontFamilyY)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = GetMaxX().ToString();
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;

        rightOffset = 20;
        // Measured with two decimals in fontFamilyX. After the loop size holds the last label's
        // measurement, which sets the top gap. The margins below are fixed and do not come from
        // maxY.
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyX;
            textBlock.FontSize = fontSize;
            textBlock.Text = string.Format("{0:0.00}", i);
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        // Fixed margins. bottomOffset stays 20 for later calls of the methods that read it.
        leftOffset = 1;
        bottomOffset = 20;

        // The literals match leftOffset and bottomOffset just set, so the width and height below
        // agree with this placement.
        Canvas.SetLeft(this.GetDrawCanvas(), 1);
        Canvas.SetBottom(this.GetDrawCanvas(), 20);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double xx = (this.GetMinX() + GetXStep()); xx < this.GetMaxX(); xx += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(xx, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(xx, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(xx, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(xx, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double yy = (this.GetMinY() + GetYStep()); yy < this.GetMaxY(); yy += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), yy)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), yy)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), yy)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), yy)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        // x2 is the middle of the X range: MinX -10 and MaxX 10 give 0, while MinX 0 and MaxX 8
        // give 4. The vertical axis runs through it, and y2 below does the same for the horizontal
        // axis.
        double x2 = (this.GetMinX() + this.GetMaxX()) / 2;
        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(x2, this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(x2, this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(x2, this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(x2, this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        double y2 = (this.GetMinY() + this.GetMaxY()) / 2;
        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y2)).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y2)).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y2)).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y2)).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        string tempstr = "";
        // Stops before MaxX. Each label's top-left corner sits at its value's mapped point on the
        // horizontal centre axis. The labels are added to the drawing canvas, so no offset is
        // added.
        for (double xx = this.GetMinX(); xx < this.GetMaxX(); xx = xx + xStep)
        {
            double xLabel = xx;
            // Values whose default text is longer than 5 characters are rounded to one decimal and
            // parsed back. For example, 1.23456 becomes "1.2" and then 1.2, while 100000 becomes
            // "100000.0" and parses back to 100000. Format and parse both use the current culture.
            // The label is also placed at the rounded value.
            if (xx.ToString().Length > 5)
            {
                tempstr = string.Format("{0:0.0}", xx);
                xLabel = Convert.ToDouble(tempstr);
            }
            p = this.TransDlgPos(new Point(xLabel, y2));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyY;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabel.ToString();
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetDrawCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, p.X);
            Canvas.SetTop(textBlock, p.Y);
        }

        tempstr = "";
        // Runs from MinY to MaxY inclusive. The labels sit along the vertical centre axis at x2.
        for (double yy = this.GetMinY(); yy <= this.GetMaxY(); yy = yy + GetYStep())
        {
            double yLabel = yy;
            if (yy.ToString().Length > 5)
            {
                tempstr = string.Format("{0:0.0}", yy);
                // Same shortening as for X: only the label value is rounded, and the loop keeps
                // its own value.
                yLabel = Convert.ToDouble(tempstr);
            }
            p = this.TransDlgPos(new Point(x2, yLabel));
            textBlock = new TextBlock();
            textBlock.Text = yLabel.ToString();
            textBlock.FontFamily = fontFamilyY;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetDrawCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, p.X);
            Canvas.SetTop(textBlock, p.Y);
        }

        // Every line starts at the centre (x2, y2) and ends at the data point, so each entry is
        // drawn as a vector from the middle of the range.
        for (int i = 0; i < y.Length; i++)
        {
            currentLine = new Line();
            currentLine.Stroke = new SolidColorBrush(colors[i]);
            currentLine.StrokeThickness = 2;
            currentLine.X1 = this.TransDlgPos(new Point(x2, y2)).X;
            currentLine.Y1 = this.TransDlgPos(new Point(x2, y2)).Y;
            currentLine.X2 = this.TransDlgPos(new Point(x[i], y[i])).X;
            currentLine.Y2 = this.TransDlgPos(new Point(x[i], y[i])).Y;
            this.GetDrawCanvas().Children.Add(currentLine);
        }

        txtTitle.Text = GetTitle();
        txtTitle.FontSize = fontSize;
    }

    /// <summary>
    /// Same centre-axis frame as RenderScatterPlot, with x[i] as a length and y[i] as an angle. The
    /// right margin is half the MaxX label plus 2, the left margin is 1, and the current
    /// bottomOffset is used. Labels show the raw values without shortening.
    /// </summary>
    public void RenderPolarPlot(TextBlock txtTitle, double[] x, double[] y, Color[] colors, int fontSize, FontFamily fontFamilyX, FontFamily fontFamilyY)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = GetMaxX().ToString();
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = (size.Width / 2.0) + 2;
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyX;
            textBlock.FontSize = fontSize;
            textBlock.Text = string.Format("{0:0.00}", i);
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            if (maxY < size.Width)
                maxY = size.Width;
        }
        leftOffset = 1;

        Canvas.SetLeft(this.GetDrawCanvas(), leftOffset);
        Canvas.SetBottom(this.GetDrawCanvas(), bottomOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - leftOffset - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - bottomOffset - size.Height / 2.0);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double xx = (this.GetMinX() + GetXStep()); xx < this.GetMaxX(); xx += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(xx, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(xx, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(xx, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(xx, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double yy = (this.GetMinY() + GetYStep()); yy < this.GetMaxY(); yy += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), yy)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), yy)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), yy)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), yy)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        double x2 = (this.GetMinX() + this.GetMaxX()) / 2;
        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(x2, this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(x2, this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(x2, this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(x2, this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        double y2 = (this.GetMinY() + this.GetMaxY()) / 2;
        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y2)).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y2)).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y2)).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y2)).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        for (double xx = this.GetMinX(); xx < this.GetMaxX(); xx = xx + xStep)
        {
            p = this.TransDlgPos(new Point(xx, y2));
            textBlock = new TextBlock();
            textBlock.FontFamily = fontFamilyX;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xx.ToString();
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetDrawCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, p.X);
            Canvas.SetTop(textBlock, p.Y);
        }

        for (double yy = this.GetMinY(); yy <= this.GetMaxY(); yy = yy + GetYStep())
        {
            p = this.TransDlgPos(new Point(x2, yy));
            textBlock = new TextBlock();
            textBlock.Text = yy.ToString();
            textBlock.FontFamily = fontFamilyY;
            textBlock.FontSize = fontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetDrawCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, p.X);
            Canvas.SetTop(textBlock, p.Y);
        }

        double x1, y1;
        int ang;
        for (int i = 0; i < y.Length; i++)
        {
            // Math.Round rounds halves to even by default, so 2.5 gives 2 and 3.5 gives 4. A value
            // outside the int range makes Convert.ToInt32 throw OverflowException.
            ang = Convert.ToInt32(Math.Round(y[i]));
            // Math.Sin and Math.Cos take radians and the angle is measured from +Y toward +X. With
            // y[i] 3 and x[i] 10: x1 = 10 sin 3 ≈ 1.41 and y1 = 10 cos 3 ≈ -9.90. The end point
            // (x1, y1) is used as it stands, not offset by the centre.
            x1 = x[i] * Math.Sin(ang);
            y1 = x[i] * Math.Cos(ang);
            currentLine = new Line();
            currentLine.Stroke = new SolidColorBrush(colors[i]);
            currentLine.StrokeThickness = 2;
            currentLine.X1 = this.TransDlgPos(new Point(x2, y2)).X;
            currentLine.Y1 = this.TransDlgPos(new Point(x2, y2)).Y;
            currentLine.X2 = this.TransDlgPos(new Point(x1, y1)).X;
            currentLine.Y2 = this.TransDlgPos(new Point(x1, y1)).Y;
            this.GetDrawCanvas().Children.Add(currentLine);
        }

        txtTitle.Text = GetTitle();
        txtTitle.FontSize = fontSize;
    }
    /// <summary>
    /// Left-aligned layout with rotated category labels hanging below the X axis. Value labels use
    /// xFont at xFontSize. Only the fonts of the title and X caption blocks are set; their text is
    /// left as it is.
    /// </summary>
    public void RenderHorizontalBarAxes(TextBlock txtTitle, TextBlock txtXAxis, string[] xLabels, int yFontSize, FontFamily yFont, FontFamily xFont, int xFontSize)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = (size.Width / 2.0) + 20;
        maxY = size.Width;
        for (double i = this.GetMinY(); i <= this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = i.ToString();
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        // The "100" probe width plus 5; the Y labels measured above do not affect it.
        leftOffset = maxY + 5;

        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // Each category label needs an entry in xLabels for (int)x from MinX below MaxX.
        for (double x = this.GetMinX(); x < this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x + 0.5, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = xLabels[(int)x];
            textBlock.LayoutTransform = new RotateTransform(-90);
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        for (double y = this.GetMinY(); y <= this.GetMaxY(); y = y + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), y));
            textBlock = new TextBlock();
            textBlock.Text = y.ToString();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = xFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 10);
            Canvas.SetTop(textBlock, p.Y - 5);
        }
        txtTitle.FontFamily = yFont;
        txtTitle.FontSize = yFontSize;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
    }

    /// <summary>
    /// Layout with the categories on the Y axis. xLabels[(int)y] is drawn at y + 0.5 for each y
    /// from MinY below MaxY, while the X axis gets rotated numeric labels from MinX to MaxX
    /// inclusive. The left margin is the "100" probe width plus 3.
    /// </summary>
    public void RenderVerticalBarAxes(TextBlock txtTitle, TextBlock txtXAxis, TextBlock txtYAxis, string[] xLabels, int yFontSize,
                        FontFamily yFont, FontFamily xFont, int xFontSize)
    {
        Point p = new Point();
        double maxY = 0;
        TextBlock textBlock = new TextBlock();
        textBlock.Text = "100";
        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        Size size = textBlock.DesiredSize;
        rightOffset = (size.Width / 2.0) + 20;
        maxY = size.Width;
        // Even this measuring loop indexes xLabels by (int)i, so xLabels needs an entry for each
        // (int)y from MinY below MaxY before anything is drawn.
        for (double i = this.GetMinY(); i < this.GetMaxY(); i = i + GetYStep())
        {
            p = this.TransDlgPos(new Point(this.GetMinX(), i));
            textBlock = new TextBlock();
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Text = xLabels[(int)i];
            textBlock.TextAlignment = TextAlignment.Right;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
        }
        leftOffset = maxY + 3;

        Canvas.SetLeft(this.GetDrawCanvas(), rightOffset);
        this.GetDrawCanvas().Width = Math.Abs(GetPlotCanvas().Width - rightOffset);
        this.GetDrawCanvas().Height = Math.Abs(GetPlotCanvas().Height - size.Height);

        Rectangle rec = new Rectangle();
        rec.Stroke = this.borderBrush;
        rec.Width = this.GetDrawCanvas().Width;
        rec.Height = this.GetDrawCanvas().Height;
        this.GetDrawCanvas().Children.Add(rec);

        if (this.GetShowVerticalGrid())
        {
            for (double x = (this.GetMinX() + GetXStep()); x < this.GetMaxX(); x += GetXStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(x, this.GetMinY())).X;
                currentLine.Y1 = this.TransDlgPos(new Point(x, this.GetMinY())).Y;
                currentLine.X2 = this.TransDlgPos(new Point(x, this.GetMaxY())).X;
                currentLine.Y2 = this.TransDlgPos(new Point(x, this.GetMaxY())).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }
        if (this.GetShowHorizontalGrid())
        {
            for (double y = (this.GetMinY() + GetYStep()); y < this.GetMaxY(); y += GetYStep())
            {
                currentLine = new Line();
                this.ApplyGridStyle();
                currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), y)).X;
                currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), y)).Y;
                currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).X;
                currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), y)).Y;
                this.GetDrawCanvas().Children.Add(currentLine);
            }
        }

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMaxY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        currentLine = new Line();
        this.ApplyAxisStyle();
        currentLine.X1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).X;
        currentLine.Y1 = this.TransDlgPos(new Point(this.GetMinX(), this.GetMinY())).Y;
        currentLine.X2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).X;
        currentLine.Y2 = this.TransDlgPos(new Point(this.GetMaxX(), this.GetMinY())).Y;
        this.GetDrawCanvas().Children.Add(currentLine);

        // Numeric X labels in xFont, rotated and hanging 5 below the axis, with MaxX included.
        for (double x = this.GetMinX(); x <= this.GetMaxX(); x = x + xStep)
        {
            p = this.TransDlgPos(new Point(x, this.GetMinY()));
            textBlock = new TextBlock();
            textBlock.FontFamily = xFont;
            textBlock.FontSize = xFontSize;
            textBlock.Foreground = this.tickBrush;
            textBlock.Text = x.ToString();
            textBlock.LayoutTransform = new RotateTransform(-90);
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            Canvas.SetLeft(textBlock, this.leftOffset + p.X + 5 - size.Width / 2.0);
            Canvas.SetTop(textBlock, p.Y + 5);
        }

        for (double y = this.GetMinY(); y < this.GetMaxY(); y = y + GetYStep())
        {
            // y + 0.5 maps the middle of the slot between y and y + 1, so each category sits
            // between two horizontal grid lines.
            p = this.TransDlgPos(new Point(this.GetMinX(), y + 0.5));
            textBlock = new TextBlock();
            textBlock.Text = xLabels[(int)y];
            textBlock.FontFamily = yFont;
            textBlock.FontSize = yFontSize;
            textBlock.Foreground = this.labelBrush;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            size = textBlock.DesiredSize;
            GetPlotCanvas().Children.Add(textBlock);
            // The right edge lands at rightOffset - 5, 5 left of the drawing canvas, and the top
            // is raised 10 above the slot middle.
            Canvas.SetRight(textBlock, this.GetDrawCanvas().Width + 5);
            Canvas.SetTop(textBlock, p.Y - 10);
        }
        txtTitle.Text = GetTitle();
        txtTitle.FontSize = yFontSize;
        // textBlock still refers to the last text block created above, so these two alignments are
        // set on that block, not on a caption.
        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
        textBlock.VerticalAlignment = VerticalAlignment.Center;
        txtXAxis.FontFamily = yFont;
        txtXAxis.FontSize = yFontSize;
        txtYAxis.FontFamily = yFont;
        txtYAxis.FontSize = yFontSize;
        if (txtTitle.Text.Length > 0)
        {
            txtTitle.Margin = new Thickness(this.leftOffset + 2, 2, 2, 2);
        }
    }

    /// <summary>
    /// Line pattern of the grid and the axes. Standard and Grid, the names the two bar-graph
    /// controls use, both draw solid lines.
    /// </summary>
    public enum AxisStyle
    {
        Standard,
        /// <summary>
        /// Each member other than Standard maps to one dash array in the two style methods.
        /// </summary>
        Dash,
        Dot,
        DashAndDot,
        Grid = Standard
    }
}
