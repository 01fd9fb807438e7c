/*
 * Draws point markers on a WPF Canvas, and builds styled text for TextBlocks and FlowDocuments
 * from tagged or separator-split strings. PointMarker keeps stroke, fill, size and shape settings
 * that Draw reads on each call to add one to four shapes centred on a point. RichTextBuilder's
 * static methods split an input string into pieces, turn each piece into a Run or a nested
 * TextBlock with its own font, weight, size and colour, and add them to a caller-supplied
 * TextBlock, a returned list or a new Paragraph. Two of them also count the characters they place
 * and cut the last piece so the count stays within the length of a reference string. The static
 * Run and list fields are scratch storage that every call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

/// <summary>
/// Holds one marker style; Draw can be called any number of times with it, and each call adds fresh
/// elements to the canvas.
/// </summary>
public sealed class PointMarker
{
    /// <summary>
    /// Draw has no case for None, so a marker with that shape adds nothing to the canvas.
    /// </summary>
    public enum MarkerShape
    {
        FilledSquare,
        Circle,
        Cross,
        FilledDiamond,
        FilledCircle,
        FilledDownTriangle,
        None,
        Diamond,
        DownTriangle,
        UpTringle,
        Square,
        Star,
        FilledUpTriangle,
        Plus
    }

    /// <summary>
    /// Current shape. It starts as None, so a new marker draws nothing until SetShape is called.
    /// </summary>
    MarkerShape _star = MarkerShape.None;
    /// <summary>
    /// Full edge length of the marker's bounding box in canvas units; Draw uses half of it as the
    /// offset from the centre.
    /// </summary>
    double _pixelsPerDIP = 8.0;
    Brush _penBrush = Brushes.Black;
    Brush _fillBrush = Brushes.Black;
    double _penThickness = 1.0;

    public PointMarker()
    {

    }

    public double GetStrokeThickness() { return _penThickness; }
    public void SetStrokeThickness(double value) { _penThickness = value; }

    public Brush GetStrokeBrush() { return _penBrush; }
    public void SetStrokeBrush(Brush value) { _penBrush = value; }

    public Brush GetFillBrush() { return _fillBrush; }
    public void SetFillBrush(Brush value) { _fillBrush = value; }

    public double GetSize() { return _pixelsPerDIP; }
    public void SetSize(double value) { _pixelsPerDIP = value; }

    public MarkerShape GetShape() { return _star; }
    public void SetShape(MarkerShape value) { _star = value; }


    /// <summary>
    /// Adds the marker centred on pt to canvas.Children and never removes earlier elements, so
    /// repeated calls stack up. Polygons and lines use absolute canvas coordinates, while the
    /// ellipse is placed through Canvas.SetLeft and SetTop.
    /// </summary>
    public void Draw(Canvas canvas, Point pt)
    {
        // A single Polygon serves every triangle, diamond and square case; it gets the stroke here
        // and is added to the canvas only by those cases.
        Polygon triangle = new Polygon();
        triangle.Stroke = GetStrokeBrush();
        triangle.StrokeThickness = GetStrokeThickness();

        Ellipse ellipse = new Ellipse();
        ellipse.Stroke = GetStrokeBrush();
        ellipse.StrokeThickness = GetStrokeThickness();

        // Each line-based case creates a new Line for every stroke, because one WPF element can
        // have only one parent and cannot be added twice.
        Line line = new System.Windows.Shapes.Line();

        // Half the size, used as the offset from the centre: with size 8, s is 4 and every shape
        // fits in the box from pt-4 to pt+4 on both axes.
        double s = 0.5 * GetSize();

        // Z-index 5 draws the markers above canvas children that have a lower z-index.
        Panel.SetZIndex(triangle, 5);
        Panel.SetZIndex(ellipse, 5);

        switch (GetShape())
        {
            case MarkerShape.Circle:
                // The outline variants fill with white rather than the fill brush, so the inside
                // hides whatever lies beneath; the Filled variants use GetFillBrush.
                ellipse.Fill = Brushes.White;
                ellipse.Width = GetSize();
                ellipse.Height = GetSize();

                // Canvas positions an ellipse by its top-left corner, so it is shifted by s to
                // centre it: pt (100,50) with size 8 gives left 96, top 46.
                Canvas.SetLeft(ellipse, pt.X - s);
                Canvas.SetTop(ellipse, pt.Y - s);
                canvas.Children.Add(ellipse);
                break;
            case MarkerShape.Cross:
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                // Cross is the two diagonals of the bounding box. Canvas Y grows downward, so this
                // first line runs from bottom-left to top-right.
                line.X1 = pt.X - s;
                line.Y1 = pt.Y + s;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y - s;
                canvas.Children.Add(line);
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X - s;
                line.Y1 = pt.Y - s;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y + s;
                canvas.Children.Add(line);
                Panel.SetZIndex(line, 5);
                break;
            case MarkerShape.DownTriangle:
                triangle.Fill = Brushes.White;
                // Base at pt.Y - s and apex at pt.Y + s; since Y grows downward, the apex points
                // down.
                triangle.Points.Add(new Point(pt.X - s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X, pt.Y + s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y - s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.Diamond:
                triangle.Fill = Brushes.White;
                // Vertices go left, top, right, bottom around the centre.
                triangle.Points.Add(new Point(pt.X - s, pt.Y));
                triangle.Points.Add(new Point(pt.X, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y));
                triangle.Points.Add(new Point(pt.X, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.FilledCircle:
                ellipse.Fill = GetFillBrush();
                ellipse.Width = GetSize();
                ellipse.Height = GetSize();
                Canvas.SetLeft(ellipse, pt.X - s);
                Canvas.SetTop(ellipse, pt.Y - s);
                canvas.Children.Add(ellipse);
                break;
            case MarkerShape.FilledDownTriangle:
                triangle.Fill = GetFillBrush();
                triangle.Points.Add(new Point(pt.X - s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X, pt.Y + s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y - s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.FilledDiamond:
                triangle.Fill = GetFillBrush();
                triangle.Points.Add(new Point(pt.X - s, pt.Y));
                triangle.Points.Add(new Point(pt.X, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y));
                triangle.Points.Add(new Point(pt.X, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.FilledSquare:
                triangle.Fill = GetFillBrush();
                // Corners are listed clockwise from top-left so the polygon does not cross itself.
                triangle.Points.Add(new Point(pt.X - s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y + s));
                triangle.Points.Add(new Point(pt.X - s, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.FilledUpTriangle:
                triangle.Fill = GetFillBrush();
                // Base at pt.Y + s (bottom) and apex at pt.Y - s (top), so the triangle points up.
                triangle.Points.Add(new Point(pt.X - s, pt.Y + s));
                triangle.Points.Add(new Point(pt.X, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
            case MarkerShape.Plus:
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                // Plus is one horizontal and one vertical line through the centre, each 2·s long.
                line.X1 = pt.X - s;
                line.Y1 = pt.Y;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y;
                canvas.Children.Add(line);

                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X;
                line.Y1 = pt.Y - s;
                line.X2 = pt.X;
                line.Y2 = pt.Y + s;
                canvas.Children.Add(line);
                break;
            case MarkerShape.Square:
                triangle.Fill = Brushes.White;
                triangle.Points.Add(new Point(pt.X - s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y + s));
                triangle.Points.Add(new Point(pt.X - s, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
            // Star is the two Cross diagonals plus the two Plus lines, four Line elements in all.
            case MarkerShape.Star:
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X - s;
                line.Y1 = pt.Y + s;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y - s;
                canvas.Children.Add(line);
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X - s;
                line.Y1 = pt.Y - s;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y + s;
                canvas.Children.Add(line);
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X - s;
                line.Y1 = pt.Y;
                line.X2 = pt.X + s;
                line.Y2 = pt.Y;
                canvas.Children.Add(line);
                line = new System.Windows.Shapes.Line();

                Panel.SetZIndex(line, 5);
                line.Stroke = GetStrokeBrush();
                line.StrokeThickness = GetStrokeThickness();
                line.X1 = pt.X;
                line.Y1 = pt.Y - s;
                line.X2 = pt.X;
                line.Y2 = pt.Y + s;
                canvas.Children.Add(line);

                break;
            case MarkerShape.UpTringle:
                triangle.Fill = Brushes.White;
                triangle.Points.Add(new Point(pt.X - s, pt.Y + s));
                triangle.Points.Add(new Point(pt.X, pt.Y - s));
                triangle.Points.Add(new Point(pt.X + s, pt.Y + s));
                canvas.Children.Add(triangle);
                break;
        }
    }
}

/// <summary>
/// All members are static; the Run and list fields are shared by every method and every call.
/// </summary>
internal sealed class RichTextBuilder
{
    /// <summary>
    /// Scratch reference for the most recently built emphasized Run; it is overwritten for each
    /// piece and holds no state that later code relies on.
    /// </summary>
    static Run ObjRunBold;
    static Run ObjRunNormal;

    /// <summary>
    /// Replaced with a new list at the start of AppendFormattedRuns, SplitRunsByPattern and
    /// BuildFlowParagraph.
    /// </summary>
    static List<Run> ObjListRun;

    static string mystring;

    public RichTextBuilder()
    {
    }

    /// <summary>
    /// Splits strVariable on the literal "&lt;SplitChar&gt;" and turns each piece into one Run,
    /// appended after any inlines the TextBlock already holds; the same TextBlock is returned. For
    /// example "A&lt;SplitChar&gt;&lt;Bold&gt;B" yields a normal "A" and a bold "B". Empty pieces
    /// still produce empty Runs.
    /// </summary>
    public static TextBlock AppendFormattedRuns(string strVariable, FontFamily FontFamilyNormal, int Size, FontFamily objFontFamilytcb, System.Windows.Media.Color ColorOne, System.Windows.Media.Color ColorTwo, TextBlock ObjTextBlockBorder)
    {
        ObjListRun = new List<Run>();
        string[] words = strVariable.Split(new string[] { "<SplitChar>" }, StringSplitOptions.None);
        for (int i = 0; i < words.Length; i++)
        {
            // Tags are found with Contains, so they may sit anywhere in a piece. A piece holding
            // both <Bold> and <Eng> takes this branch and keeps the "<Eng>" text.
            if (words[i].Contains("<Bold>"))
            {
                ObjRunBold = new Run();
                ObjRunBold.FontFamily = objFontFamilytcb;
                // Bold pieces use objFontFamilytcb and ColorOne, and every "<Bold>" in the piece
                // is removed.
                ObjRunBold.Text = words[i].ToString().Replace("<Bold>", "");
                ObjRunBold.FontWeight = FontWeights.Bold;
                ObjRunBold.FontSize = Size;
                ObjRunBold.Foreground = new SolidColorBrush(ColorOne);
                ObjListRun.Add(ObjRunBold);

            }
            else if (words[i].Contains("<Eng>"))
            {
                ObjRunBold = new Run();
                // <Eng> pieces use FontFamilyNormal and ColorTwo at normal weight.
                ObjRunBold.FontFamily = FontFamilyNormal;
                ObjRunBold.Text = words[i].ToString().Replace("<Eng>", "");
                ObjRunBold.FontSize = Size;
                ObjRunBold.Foreground = new SolidColorBrush(ColorTwo);
                ObjListRun.Add(ObjRunBold);
            }
            else
            {
                ObjRunNormal = new Run();
                ObjRunNormal.FontFamily = objFontFamilytcb;
                ObjRunNormal.Text = words[i].ToString();
                ObjRunNormal.FontSize = Size;
                ObjRunNormal.Foreground = new SolidColorBrush(ColorTwo);
                ObjListRun.Add(ObjRunNormal);
            }

        }
        // Runs go into the TextBlock only after every piece has been built.
        foreach (var item in ObjListRun)
        {
            ObjTextBlockBorder.Inlines.Add(item);
        }
        return ObjTextBlockBorder;
    }

    /// <summary>
    /// Splits strVariable around the separators, puts every piece into one justified, wrapping
    /// inner TextBlock, adds that block to ObjTextBlockBorder, and returns the number of characters
    /// placed, separator text and its spaces included. Separators are inserted into the regex as
    /// written, so characters such as . or ( keep their regex meaning.
    /// </summary>
    public static int WrapTextWithHighlights(string strVariable, string strAddress, int fntSize, double parLineSpacing, string[] strSplitCharacter, string strSpacing, System.Windows.Media.Color colEngClrCode, System.Windows.Media.Color colAdrClrCode, Byte ReportID, TextBlock ObjTextBlockBorder)
    {
        int intVisibleReturnLength = 0;
        int intStartLineLength = 0;
        int intLineLength = 0;

        string szphrase = "";
        string mystring = "";
        string mystr = "";

        for (int i = 0; i < strSplitCharacter.Length; i++)
        {
            if (strSplitCharacter[i].Length > 0)
            {
                // For separator "X" this adds "( X )|(X )|( X)|(\tX )|". Every alternative is a
                // capture group, so Regex.Split keeps each matched separator, with its surrounding
                // spaces, as a piece of its own.
                szphrase = szphrase + "( " + strSplitCharacter[i] + " )" + "|" + "(" + strSplitCharacter[i] + " )" + "|" + "( " + strSplitCharacter[i] + ")" + "|" + "(\t" + strSplitCharacter[i] + " )" + "|";
            }
        }
        // Removes the trailing "|". If every separator is empty the string is empty and Substring
        // throws ArgumentOutOfRangeException.
        szphrase = szphrase.Substring(0, szphrase.Length - 1);
        string[] words = System.Text.RegularExpressions.Regex.Split(strVariable, szphrase);
        TextBlock tbkMulti = new TextBlock();
        tbkMulti = new TextBlock();
        tbkMulti.FontFamily = new FontFamily(strAddress);
        tbkMulti.Width = ObjTextBlockBorder.Width;
        tbkMulti.TextAlignment = TextAlignment.Justify;
        tbkMulti.TextWrapping = TextWrapping.Wrap;
        // Pieces carry their own font sizes; the block's foreground colour is inherited by
        // separator runs, which set none.
        tbkMulti.LineHeight = parLineSpacing;
        tbkMulti.Foreground = new SolidColorBrush(colAdrClrCode);
        for (int i = 0; i < words.Length; i++)
        {
            mystring = words[i];
            // Only the first two separators get the separator styling, compared after trimming the
            // captured spaces. The array needs a second entry whenever a piece does not match the
            // first.
            if (mystring.Trim() == strSplitCharacter[0] || mystring.Trim() == strSplitCharacter[1])
            {
                ObjRunBold = new Run();
                ObjRunBold.FontFamily = new FontFamily(strSpacing);
                // Report IDs 0, 11 and 12 keep the full font size; any other ID uses four points
                // less, so fntSize 20 becomes 16.
                switch (ReportID)
                {
                    case 0:
                    case 11:
                    case 12:
                        ObjRunBold.FontSize = fntSize;
                        break;
                    default:
                        ObjRunBold.FontSize = fntSize - 4;
                        break;
                }

                for (int j = 0; j < strSplitCharacter.Length; j++)
                {
                    // Finds the matching separator so the piece is counted and added once, with
                    // its spaces untrimmed.
                    if (mystring.Trim() == strSplitCharacter[j])
                    {
                        mystr = mystring.ToString();
                        intStartLineLength = intStartLineLength + mystr.Length;
                        intLineLength = mystr.Length;
                        intVisibleReturnLength = intVisibleReturnLength + mystr.Length;
                        ObjRunBold.Text = mystring;
                        tbkMulti.Inlines.Add(ObjRunBold);
                        break;
                    }
                }
            }
            else
            {
                mystr = mystring.ToString();
                intStartLineLength = intStartLineLength + mystr.Length;
                intLineLength = mystr.Length;
                // Running total of piece lengths is compared with the length of strVariable; while
                // it fits, the whole piece is counted.
                if (intStartLineLength <= strVariable.Length)
                {
                    intVisibleReturnLength = intVisibleReturnLength + mystr.Length;
                    // A single empty piece comes from an empty strVariable; it gets a small spacer
                    // rather than a text run.
                    if (mystr == "" && words.Length == 1)
                    {
                        if (words.Length > 1)
                        {
                            ObjTextBlockBorder.Inlines.Add(tbkMulti);
                        }
                        // Spacer: 6 pt font and half the line spacing, giving a short blank gap
                        // the width of the border block.
                        TextBlock tbkMulti2 = new TextBlock();
                        tbkMulti2.FontSize = 6;
                        tbkMulti2.Text = "";
                        tbkMulti2.LineHeight = parLineSpacing / 2;
                        tbkMulti2.Width = ObjTextBlockBorder.Width;
                        ObjTextBlockBorder.Inlines.Add(tbkMulti2);
                        if (words.Length > 1)
                        {
                            tbkMulti = new TextBlock();
                            tbkMulti.FontFamily = new FontFamily(strAddress);
                            tbkMulti.Width = ObjTextBlockBorder.Width;
                            tbkMulti.TextAlignment = TextAlignment.Justify;
                            tbkMulti.TextWrapping = TextWrapping.Wrap;
                            tbkMulti.FontSize = fntSize;
                            tbkMulti.LineHeight = parLineSpacing;
                            tbkMulti.Foreground = new SolidColorBrush(colAdrClrCode);
                        }
                    }
                    else
                    {
                        ObjRunNormal = new Run();
                        ObjRunNormal.FontFamily = new FontFamily(strAddress);
                        ObjRunNormal.Text = mystring;
                        ObjRunNormal.FontSize = fntSize;
                        ObjRunNormal.Foreground = new SolidColorBrush(colAdrClrCode);
                        tbkMulti.Inlines.Add(ObjRunNormal);
                    }
                }
                else
                {
                    // Keeps only the characters that still fit: with strVariable length 10, an
                    // earlier total of 7 and a 5-character piece, the total becomes 12 and
                    // intLineLength = 10 - (12 - 5) = 3.
                    intLineLength = strVariable.Length - (intStartLineLength - intLineLength);
                    intVisibleReturnLength = intVisibleReturnLength + intLineLength;
                    mystring = words[i].ToString().Substring(0, intLineLength);
                    ObjRunNormal = new Run();
                    ObjRunNormal.FontFamily = new FontFamily(strAddress);
                    ObjRunNormal.Text = mystring;
                    ObjRunNormal.FontSize = fntSize;
                    ObjRunNormal.Foreground = new SolidColorBrush(colAdrClrCode);
                    tbkMulti.Inlines.Add(ObjRunNormal);
                }
            }
        }
        // When SolvoTix.OblaDex.ksh is false, a fixed literal run in white is appended after the
        // text; it is not counted in the return value.
        if (!SolvoTix.OblaDex.ksh)
        {
            mystring = "                                                           |      .                    .                      .";
            ObjRunBold = new Run();
            ObjRunBold.FontFamily = new FontFamily(strAddress);
            ObjRunBold.Text = mystring;
            ObjRunBold.FontSize = fntSize;
            ObjRunBold.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
            tbkMulti.Inlines.Add(ObjRunBold);
        }
        // The inner block is attached only when there is text; the single-empty-piece case has
        // already added its spacer instead.
        if ((words.Length == 1 && words[0].Length > 0) || (words.Length > 1))
        {
            ObjTextBlockBorder.Inlines.Add(tbkMulti);
        }
        return intVisibleReturnLength;
    }

    /// <summary>
    /// Splits strAddress on CRLF and adds each line as its own TextBlock in font strSpacing;
    /// strVariable supplies only the length limit. Line lengths exclude the CRLF pairs. Returns the
    /// number of characters placed.
    /// </summary>
    public static int BuildParagraphs(string strVariable, string strAddress, string strSpacing, int fntSize, double parLineSpacing, System.Windows.Media.Color ColAdrClrCode, TextBlock ObjTextBlockBorder)
    {
        int intVisibleReturnLength = 0;
        int intStartLineLength = 0;
        int intLineLength = 0;
        string mystr = "";
        string[] words = strAddress.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        TextBlock tbkMulti = new TextBlock();


        for (int i = 0; i < words.Length; i++)
        {
            mystr = words[i].ToString();
            intStartLineLength = intStartLineLength + mystr.Length;
            intLineLength = mystr.Length;
            if (intStartLineLength <= strVariable.Length)
            {
                intVisibleReturnLength = intVisibleReturnLength + mystr.Length;
                // Empty lines become spacers whose font size scales with line spacing:
                // parLineSpacing 24 gives 6, 36 gives 9.
                if (mystr == "")
                {
                    tbkMulti = new TextBlock();
                    tbkMulti.FontSize = 6 * (parLineSpacing / 24);
                    tbkMulti.Text = "";
                    tbkMulti.LineHeight = parLineSpacing / 2;
                    tbkMulti.Width = ObjTextBlockBorder.Width;
                    ObjTextBlockBorder.Inlines.Add(tbkMulti);
                }
                else
                {
                    tbkMulti = new TextBlock();
                    tbkMulti.FontFamily = new FontFamily(strSpacing);
                    tbkMulti.Width = ObjTextBlockBorder.Width;
                    tbkMulti.Text = mystr;
                    tbkMulti.TextAlignment = TextAlignment.Justify;
                    tbkMulti.TextWrapping = TextWrapping.Wrap;
                    tbkMulti.FontSize = fntSize;
                    tbkMulti.LineHeight = parLineSpacing;
                    tbkMulti.Foreground = new SolidColorBrush(ColAdrClrCode);
                    ObjTextBlockBorder.Inlines.Add(tbkMulti);
                }
            }
            else
            {
                // The first line that overflows is cut to what remains, and the loop then stops.
                // Example: limit 12 and lines "Hello", "World!!", "More" give totals 5, 12, 16;
                // the third gets 12 - (16 - 4) = 0 characters, and 12 is returned.
                intLineLength = strVariable.Length - (intStartLineLength - intLineLength);
                intVisibleReturnLength = intVisibleReturnLength + intLineLength;
                mystr = words[i].ToString().Substring(0, intLineLength);
                tbkMulti = new TextBlock();
                tbkMulti.FontFamily = new FontFamily(strSpacing);
                tbkMulti.Width = ObjTextBlockBorder.Width;
                tbkMulti.TextAlignment = TextAlignment.Justify;
                tbkMulti.TextWrapping = TextWrapping.Wrap;
                tbkMulti.FontSize = fntSize;
                tbkMulti.LineHeight = parLineSpacing;
                ObjRunNormal = new Run();
                ObjRunNormal.FontFamily = new FontFamily(strSpacing);
                ObjRunNormal.Text = mystr;
                ObjRunNormal.FontSize = fntSize;
                ObjRunNormal.Foreground = new SolidColorBrush(ColAdrClrCode);
                tbkMulti.Inlines.Add(ObjRunNormal);
                // The white literal run is added only on this truncating path, so it appears only
                // when text was cut.
                if (!SolvoTix.OblaDex.ksh)
                {
                    mystr = "                                                           |      .               .                          .";
                    ObjRunBold = new Run();
                    ObjRunBold.FontFamily = new FontFamily(strSpacing);
                    ObjRunBold.Text = mystr;
                    ObjRunBold.FontSize = fntSize;
                    ObjRunBold.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
                    tbkMulti.Inlines.Add(ObjRunBold);
                }
                ObjTextBlockBorder.Inlines.Add(tbkMulti);
                break;
            }
        }
        return intVisibleReturnLength;
    }

    /// <summary>
    /// Splits strValue around the two patterns in parFontBFStyle, keeping the matches as pieces
    /// because both are capture groups. Matches become Runs in objFntFamilyBFStyle and other pieces
    /// Runs in strAdr, all at parFontSize and without a foreground, so they inherit their
    /// container's colour.
    /// </summary>
    public static List<Run> SplitRunsByPattern(string strValue, string strAdr, int parFontSize, string[] parFontBFStyle, string objFntFamilyBFStyle)
    {
        ObjListRun = new List<Run>();
        string szphrase = @"(" + parFontBFStyle[0] + ")|(" + parFontBFStyle[1] + ")";
        string[] words = System.Text.RegularExpressions.Regex.Split(strValue, szphrase);

        foreach (string s in words)
        {
            // The test is whether the piece occurs inside the pattern text, not equality. Empty
            // pieces, which Regex.Split yields at the ends or between adjacent matches, always
            // pass it; they equal neither pattern and are then dropped.
            if (szphrase.Contains(s))
            {

                ObjRunBold = new Run();
                ObjRunBold.FontFamily = new FontFamily(objFntFamilyBFStyle);
                if (s == parFontBFStyle[0])
                {
                    ObjRunBold.Text = parFontBFStyle[0];
                    ObjRunBold.FontSize = parFontSize;
                    ObjListRun.Add(ObjRunBold);
                }
                else if (s == parFontBFStyle[1])
                {
                    ObjRunBold.Text = parFontBFStyle[1];
                    ObjRunBold.FontSize = parFontSize;
                    ObjListRun.Add(ObjRunBold);
                }
            }
            else
            {
                ObjRunNormal = new Run();
                ObjRunNormal.FontFamily = new FontFamily(strAdr);
                ObjRunNormal.Text = s;
                ObjRunNormal.FontSize = parFontSize;
                ObjListRun.Add(ObjRunNormal);
            }
        }
        // The returned list is also held by the static field until the next call replaces it.
        return ObjListRun;
    }

    /// <summary>
    /// Splits strValue on "&lt;Bold&gt;" and builds one Run per piece, puts them all in a new
    /// Paragraph, appends it to Par.Blocks and returns the same FlowDocument.
    /// </summary>
    public static FlowDocument BuildFlowParagraph(string strValue, string strAdr, int strFontSize, System.Windows.Media.Color ColorOne, System.Windows.Media.Color ColorTwo, FlowDocument Par)
    {
        string fontName = "";
        ObjListRun = new List<Run>();
        string[] words = strValue.Split(new string[] { "<Bold>" }, StringSplitOptions.None);
        foreach (string s in words)
        {
            if (s.Contains("<Font>"))
            {
                // Reads the font name between "<Font><" and the first "/>". For
                // "<Font><Arial/>Title</Font></Bold> rest" the start is 0 + 7 = 7 and the length
                // is 12 - 0 - 7 = 5, giving "Arial". A piece without "/>" yields a negative
                // length, and Substring throws.
                fontName = s.Substring(s.IndexOf("<Font><") + 7, s.IndexOf("/>") - s.IndexOf("<Font><") - 7);
                ObjRunBold = new Run();
                ObjRunBold.FontFamily = new FontFamily(fontName);
                // Strips the tags, so the example becomes "Title rest": the whole piece, including
                // text after "</Bold>", becomes one bold run at the base size plus 3 in ColorOne.
                ObjRunBold.Text = s.ToString().Replace("</Bold>", "").Replace("<Font>", "").Replace("</Font>", "").Replace("<" + fontName + "/>", "");
                ObjRunBold.FontWeight = FontWeights.Bold;
                ObjRunBold.FontSize = strFontSize + 3;
                ObjRunBold.Foreground = new SolidColorBrush(ColorOne);
                ObjListRun.Add(ObjRunBold);
            }
            else if (s.Contains("</Font>"))
            {
                // A piece with "</Font>" but no "<Font>" becomes a bold run in strAdr at the base
                // size, kept only if more than two characters remain once "</Font>" is removed.
                fontName = s.ToString().Replace("</Font>", "");
                if (fontName.Length > 2)
                {
                    ObjRunBold = new Run();
                    ObjRunBold.FontFamily = new FontFamily(strAdr);
                    ObjRunBold.Text = s.ToString().Replace("</Bold>", "").Replace("<Font>", "").Replace("</Font>", "");
                    ObjRunBold.FontWeight = FontWeights.Bold;
                    ObjRunBold.FontSize = strFontSize;
                    ObjRunBold.Foreground = new SolidColorBrush(ColorOne);
                    ObjListRun.Add(ObjRunBold);
                }
            }
            else
            {
                // Any other piece, including text before the first "<Bold>", becomes a normal run
                // in strAdr and ColorTwo.
                ObjRunNormal = new Run();
                ObjRunNormal.FontFamily = new FontFamily(strAdr);
                ObjRunNormal.Text = s.ToString();
                ObjRunNormal.FontSize = strFontSize;
                ObjRunNormal.Foreground = new SolidColorBrush(ColorTwo);
                ObjListRun.Add(ObjRunNormal);
            }
        }
        Paragraph par1 = new Paragraph();
        foreach (var item1 in ObjListRun)
        {
            par1.Inlines.Add(item1);
        }
        Par.Blocks.Add(par1);
        return Par;
    }
}
