/*
 * Sets up a bordered chart inside the control and fills it from database tables. LoadBorderLayout
 * picks the colour set, looks up the border for the current style, and shows it either as an image
 * or as a caption. It then reads BorderDesign to size and place the inner ChartCanvas, and passes
 * control to DrawChartShapes. DrawChartShapes adds lines, rectangles, ellipses, curves and
 * background images from ChartDesign, then calls DrawPopulationText, which places section names,
 * computed values and a heading. The three share innerWidth, innerHeight, offsetX, offsetY,
 * BaseWidth and BaseHeight, so they must run in that order. ApplyRegionStyle repeats the border
 * step for a style code and then hands off to DrawChart.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Data.OleDb;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Markup;
using LeoCalc;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoChart.xaml
    /// </summary>
    public sealed partial class LeoChart : System.Windows.Controls.UserControl
    {
        internal void LoadBorderLayout()
        {
            // Both the background and every child of the inner canvas are reset first, so repeated
            // calls start from an empty chart.
            ChartCanvas.Background = null;
            ChartCanvas.Children.Clear();
            // A control with a background uses the print font and colour set; otherwise the
            // display set is used. Later text colours come from colorScheme.
            if (HasBackground)
            {
                colorScheme = AppState.ChartFontSetPrint;
            }
            else
            {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            string k_SQLQuery = "";

            string k_Style = "";

            string stBordStyle = "";

            stBordStyle = AppState.GetShannadiBorderType();

            // Only a "Rect" border on a control with a background gets a solid fill, in the print
            // set's Color32. A later "Img-" design row can still replace this background.
            if (stBordStyle == "Rect")
            {
                if (HasBackground)
                {
                    ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
                }
            }

            // Any border named for the current style and display level is read; if several
            // distinct names match, ExecuteScalar returns only the first column of the first row.
            k_SQLQuery = "select distinct BorderName from StyleMaster where Style Like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;

            // Convert.ToString turns a null or DBNull result into an empty string, which the check
            // below maps to "None".
            borderName = Convert.ToString(DBModule.GetExecuteScalar(k_SQLQuery, "LeoMaster", true));

            // A ".png" suffix marks an image border. Replace removes every ".png" in the name, so
            // "Gold.png" becomes "Gold" and k_Style is set to ".png".
            if (borderName.EndsWith(".png"))
            {
                borderName = borderName.Replace(".png", "");
                k_Style = ".png";
            }

            // An empty name or a "None" border type forces "None" and also sets k_Style, so
            // SetCaption is skipped and no image is loaded. A "Circle" type prefixes the name, for
            // example "Gold" becomes "Circle-Gold", which selects a separate image file and
            // BorderDesign row.
            if (borderName == "" || stBordStyle == "None")
            {
                borderName = "None";
                k_Style = ".png";

            }
            else if (stBordStyle == "Circle")
            {
                borderName = "Circle-" + borderName;
            }



            // After each removal the index is reset to -1, so the scan restarts from the first
            // child. When it ends, every child that is not exactly a Canvas has been removed and
            // Canvas children stay.
            for (int i = 0; i < OverlayCanvas.Children.Count; i++)
            {
                if (OverlayCanvas.Children[i].GetType() != typeof(System.Windows.Controls.Canvas))
                {
                    OverlayCanvas.Children.RemoveAt(i);
                    i = -1;
                }
            }
            OverlayCanvas.Background = null;

            BorderCanvas.Background = null;

            // imageFolder changes only for black schemes; otherwise it keeps whatever value it
            // already had. The "Img-" rows in DrawChartShapes read it later.
            if (ColorScheme.StartsWith("Black"))
            {
                imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartImage\";
            }

            // A non-empty k_Style means an image border. A name without ".png" that is not "None"
            // is passed to SetCaption instead.
            if (k_Style != "")
            {
                if (borderName != "None")
                {
                    // The file name is the border name plus ".png", taken from the colour folder
                    // or, for black schemes, from the black-and-white folder. The path is given to
                    // Uri as is, so it must be absolute or the Uri constructor throws.
                    string p_SQLQuery = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black"))
                    {
                        p_SQLQuery = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartsBorder\" + borderName + ".png";
                    }
                    ChartCanvas.Children.Clear();
                    ImageBrush p_Stretch = new ImageBrush();
                    p_Stretch.ImageSource = new BitmapImage(new Uri(p_SQLQuery));
                    BorderCanvas.Background = p_Stretch;
                }
            }
            else
            {
                SetCaption(borderName);
            }



            // The border geometry is looked up by the final name, including any "Circle-" prefix
            // or "None". Only the first returned row is used, and an empty result makes Rows[0]
            // throw.
            k_SQLQuery = "Select * from BorderDesign where BorderName like '" + EscapeSqlText(borderName) + "'";

            DataTable m_dtTable = DBModule.GetDataTable(k_SQLQuery, "ChartMaster", false);

            double intPWO = 1d;

            double intPHO = 1d;

            double intOPW = 1d;

            double intOPH = 1d;

            // BorderW and BorderH are the design size of the border. Dividing the real chart size
            // by them gives the scale from design units to pixels, for example ChartWidth 250 over
            // BorderW 500 gives 0.5.
            intOPW = Convert.ToDouble(m_dtTable.Rows[0]["BorderW"]);
            intOPH = Convert.ToDouble(m_dtTable.Rows[0]["BorderH"]);

            intPWO = ChartWidth / intOPW;
            intPHO = ChartHeight / intOPH;

            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;

            // The offsets are reset to zero here, so the shape and text code below adds nothing to
            // design coordinates.
            offsetX = 0;
            offsetY = 0;
            // The inner drawing area is the design's inner rectangle scaled. With a horizontal
            // scale of 0.5, InnerW 400 and InnerX 50 give a 200 pixel wide ChartCanvas placed 25
            // pixels from the left.
            innerWidth = Convert.ToDouble(m_dtTable.Rows[0]["InnerW"]) * intPWO;
            innerHeight = Convert.ToDouble(m_dtTable.Rows[0]["InnerH"]) * intPHO;

            Canvas.SetTop(ChartCanvas, Convert.ToDouble(m_dtTable.Rows[0]["InnerY"]) * intPHO);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(m_dtTable.Rows[0]["InnerX"]) * intPWO);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;
            // Computes InnerH scaled by referenceHeight rather than ChartHeight. SetChartHeight
            // sets both to the same value, so this equals innerHeight unless SetBaseHeight was
            // called later. For example InnerH 400, referenceHeight 300 and BorderH 600 give 200.
            double pdFactor = Convert.ToDouble(m_dtTable.Rows[0]["InnerH"]) * (referenceHeight / intOPH);

            DrawChartShapes(innerWidth, innerHeight, pdFactor);
        }

        /// <summary>
        /// Draws the "Shannadi" design for the current style into ChartCanvas. It reads the
        /// design's rows and maps each one from the design's base size to the inner area set by
        /// LoadBorderLayout. When the design has no rows, it draws nothing and no text is added.
        /// </summary>
        private void DrawChartShapes(double intChartW, double intChartH, double pdFactor)
        {
            string k_SQLQuery = "";

            string k_Style = "";

            // Only the first matching design name is used. If the style has no "Shannadi" design,
            // Rows[0] throws before anything is drawn.
            k_SQLQuery = "Select DesignName from StyleMaster where Chart like 'Miscellaneous' and DesignName like 'Shannadi%' and Style like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;

            k_Style = DBModule.GetDataTable(k_SQLQuery, "LeoMaster", true).Rows[0]["DesignName"].ToString();

            k_SQLQuery = "Select * from ChartDesign where ChartStyle like 'Miscellaneous' and DesignName like '" + EscapeSqlText(k_Style) + "'";

            DataTable m_FDataTable = DBModule.GetDataTable(k_SQLQuery, "ChartMaster", false);

            double intChtIW = 1d;

            double intChtIH = 1d;

            double intChtOW = 1d;

            if (m_FDataTable.Rows.Count > 0)
            {
                // The first row supplies the design's base size for every row. BaseWidth and
                // BaseHeight stay set afterwards and DrawPopulationText divides by them.
                chartX = Convert.ToDouble(m_FDataTable.Rows[0]["ChartX"]);

                chartY = Convert.ToDouble(m_FDataTable.Rows[0]["ChartY"]);
                BaseWidth = Convert.ToDouble(m_FDataTable.Rows[0]["ChartW"]);
                BaseHeight = Convert.ToDouble(m_FDataTable.Rows[0]["ChartH"]);

                // Separate horizontal and vertical scales stretch the coordinates to fill the
                // inner area. intChtOW keeps the smaller of the two and is used only for stroke
                // thickness, so lines do not thicken along the stretched axis: inner 200x300 over
                // base 400x400 gives 0.5 and 0.75, and strokes use 0.5.
                intChtIW = innerWidth / BaseWidth;
                intChtIH = innerHeight / BaseHeight;

                intChtOW = intChtIW;
                if (intChtIW > intChtIH)
                {
                    intChtOW = intChtIH;
                }


                ChartCanvas.Children.Clear();
                double dlbIFX1 = 0;
                double dlbIFX2 = 0;
                double dlbIFY1 = 0;
                double dlbIFY2 = 0;
                double dlbIFW = 0;
                double dlbIFH = 0;

                // Each row is one object, matched on ObjectName with case-sensitive equality. Rows
                // with any other name are skipped, apart from names starting with "Img-".
                for (int i = 0; i < m_FDataTable.Rows.Count; i++)
                {

                    // The endpoints are scaled as given. Width and height use the absolute
                    // difference, so reversed points still give a positive size: X1 300 and X2 100
                    // at scale 0.5 give 150, 50 and a width of 100.
                    dlbIFX1 = (Convert.ToDouble(m_FDataTable.Rows[i]["X1"]) + offsetX) * intChtIW;
                    dlbIFX2 = (Convert.ToDouble(m_FDataTable.Rows[i]["X2"]) + offsetX) * intChtIW;
                    dlbIFY1 = (Convert.ToDouble(m_FDataTable.Rows[i]["Y1"]) + offsetY) * intChtIH;
                    dlbIFY2 = (Convert.ToDouble(m_FDataTable.Rows[i]["Y2"]) + offsetY) * intChtIH;

                    dlbIFW = Math.Abs(Convert.ToDouble(m_FDataTable.Rows[i]["X2"]) - Convert.ToDouble(m_FDataTable.Rows[i]["X1"])) * intChtIW;
                    dlbIFH = Math.Abs(Convert.ToDouble(m_FDataTable.Rows[i]["Y2"]) - Convert.ToDouble(m_FDataTable.Rows[i]["Y1"])) * intChtIH;

                    if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "line")
                    {
                        lineShape = new System.Windows.Shapes.Line();
                        // Shape names join ObjectName and ObjectSeq, for example "line" and 3 give
                        // "line3".
                        lineShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();
                        lineShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        lineShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        lineShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());
                        lineShape.X1 = dlbIFX1;
                        lineShape.Y1 = dlbIFY1;
                        lineShape.X2 = dlbIFX2;
                        lineShape.Y2 = dlbIFY2;

                        ChartCanvas.Children.Add(lineShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "Rect")
                    {
                        rectShape = new System.Windows.Shapes.Rectangle();
                        rectShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();

                        // Rectangles and ellipses are placed at the smaller X and smaller Y, so
                        // corners given in either order produce the same box.
                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(rectShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(rectShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, dlbIFY2);

                        }
                        rectShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        rectShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());
                        rectShape.Width = dlbIFW;
                        rectShape.Height = dlbIFH;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "FRect")
                    {
                        rectShape = new System.Windows.Shapes.Rectangle();
                        rectShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();
                        // Filled rectangles use LineColor for both the fill and the outline.
                        rectShape.Fill = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());

                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(rectShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(rectShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(rectShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(rectShape, dlbIFY2);

                        }
                        rectShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        rectShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        rectShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());

                        rectShape.Width = dlbIFW;
                        rectShape.Height = dlbIFH;
                        ChartCanvas.Children.Add(rectShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "Circle")
                    {
                        // A circle uses the horizontal extent for both width and height. Y1 and Y2
                        // only decide its top edge, so X 0–100 and Y 0–40 at scale 1 draw a 100
                        // pixel circle.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();

                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY2);

                        }
                        ellipseShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());

                        ellipseShape.Width = dlbIFW;
                        ellipseShape.Height = dlbIFW;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "FCircle")
                    {
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());

                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY2);

                        }
                        ellipseShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());

                        ellipseShape.Width = dlbIFW;
                        ellipseShape.Height = dlbIFW;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "Oval")
                    {
                        // Ovals, unlike circles, use the horizontal and vertical extents
                        // separately.
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();

                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY2);

                        }
                        ellipseShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());

                        ellipseShape.Width = dlbIFW;
                        ellipseShape.Height = dlbIFH;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "FOval")
                    {
                        ellipseShape = new System.Windows.Shapes.Ellipse();
                        ellipseShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();
                        ellipseShape.Fill = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());

                        if (dlbIFX1 < dlbIFX2)
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX1);
                        }
                        else
                        {
                            Canvas.SetLeft(ellipseShape, dlbIFX2);
                        }

                        if (dlbIFY1 < dlbIFY2)
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY1);
                        }
                        else
                        {
                            Canvas.SetTop(ellipseShape, dlbIFY2);

                        }
                        ellipseShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        ellipseShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        ellipseShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());

                        ellipseShape.Width = dlbIFW;
                        ellipseShape.Height = dlbIFH;
                        ChartCanvas.Children.Add(ellipseShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString() == "Poly")
                    {
                        double dlbCPX = 0;
                        double dlbCPX1 = 0;
                        double dlbCPY = 0;
                        double dlbCPY1 = 0;

                        // The Polygon column must hold at least four comma-separated numbers, read
                        // as x1,y1,x2,y2 of two control points; fewer entries make the index
                        // throw. Values are parsed with the current culture and scaled like the
                        // endpoints, so "10,20,30,40" at scale 0.5 gives (5,10) and (15,20).
                        string strCP = m_FDataTable.Rows[i]["Polygon"].ToString();

                        string[] strPoly = strCP.Split(',');

                        dlbCPX = (Convert.ToDouble(strPoly[0]) + offsetX) * intChtIW;
                        dlbCPX1 = (Convert.ToDouble(strPoly[2]) + offsetX) * intChtIW;
                        dlbCPY = (Convert.ToDouble(strPoly[1]) + offsetY) * intChtIH;
                        dlbCPY1 = (Convert.ToDouble(strPoly[3]) + offsetY) * intChtIH;


                        pathShape = new System.Windows.Shapes.Path();
                        pathShape.Name = m_FDataTable.Rows[i]["ObjectName"].ToString() + m_FDataTable.Rows[i]["ObjectSeq"].ToString();
                        System.Windows.Media.PathFigure myPathFigure = new System.Windows.Media.PathFigure();
                        // Builds one cubic Bezier curve from (X1,Y1) to (X2,Y2), bent by the two
                        // control points read above.
                        myPathFigure.StartPoint = new System.Windows.Point(Convert.ToDouble(dlbIFX1), Convert.ToDouble(dlbIFY1));
                        System.Windows.Media.BezierSegment myBezierSegment = new System.Windows.Media.BezierSegment();
                        myBezierSegment.Point1 = new System.Windows.Point(dlbCPX, dlbCPY);
                        myBezierSegment.Point2 = new System.Windows.Point(dlbCPX1, dlbCPY1);
                        myBezierSegment.Point3 = new System.Windows.Point(Convert.ToDouble(dlbIFX2), Convert.ToDouble(dlbIFY2));
                        myPathFigure.Segments.Add(myBezierSegment);
                        System.Windows.Media.PathGeometry myPathGeometry = new System.Windows.Media.PathGeometry();
                        myPathGeometry.Figures.Add(myPathFigure);

                        pathShape.Stroke = GetColorBrush(m_FDataTable.Rows[i]["LineColor"].ToString());
                        pathShape.StrokeThickness = Convert.ToDouble(m_FDataTable.Rows[i]["LineWidth"].ToString()) * intChtOW;
                        pathShape.StrokeDashArray = AppState.GetDashArray(m_FDataTable.Rows[i]["LineStyle"].ToString());
                        pathShape.Data = myPathGeometry;
                        ChartCanvas.Children.Add(pathShape);
                    }
                    else if (m_FDataTable.Rows[i]["ObjectName"].ToString().StartsWith("Img-"))
                    {
                        // An image row sets the whole inner canvas background to imageFolder plus
                        // ImgName, replacing the "Rect" fill or any earlier image row. Its
                        // coordinates are not used.
                        ImageBrush p_Stretch = new ImageBrush();

                        p_Stretch.ImageSource = new BitmapImage(new Uri(imageFolder + m_FDataTable.Rows[i]["ImgName"].ToString()));

                        ChartCanvas.Background = p_Stretch;
                    }
                }

                // The text layer is chosen from the first design row's PopulationName and scaled
                // with the same BaseWidth and BaseHeight.
                DrawPopulationText(pdFactor, m_FDataTable.Rows[0]["PopulationName"].ToString());

            }
        }

        /// <summary>
        /// Places the localized section names, their computed values and a heading onto the inner
        /// canvas. sizeFactor is divided by BaseHeight here and is not used afterwards.
        /// </summary>
        private void DrawPopulationText(double sizeFactor, string strPopulationName)
        {
            // CallShannadiChakra fills intNatPo through the ref argument. The loop below reads one
            // entry per section name, so it must be at least as long as algShttt.
            int[] intNatPo = null;

            LeoCalc.Astrology objAstro = new LeoCalc.Astrology();

            objAstro.CallShannadiChakra(ref intNatPo);

            // The section names come from a localized resource and set the loop count. The heading
            // is the first element of its expanded resource.
            string[] algShttt = AppState.ExpandLocalizedSections(resources.GetString("PrnShannadiNm"), ref resources);
            string strShttR = AppState.ExpandLocalizedSections(resources.GetString("PrnShannadiHead"), ref resources)[0];

            int intCnvsX = 0;

            int intCnvsY = 0;

            double[] numEnagle = null;

            string strTxtChart = "Su";
            // Both position tables are replaced with new arrays on every call, so positions from
            // an earlier chart do not remain.
            FirstLabelPositions = new int[13, 2];
            HouseLabelPositions = new int[12, 2];
            ChartType = ChartKind;

            DataTable m_dtChartPopMaster = new DataTable();

            DataRow[] m_dlbChartPopMaster;

            double intPIW = 1d;

            double intPIH = 1d;

            double intPOW = 1d;

            // The same inner-to-base scales as in DrawChartShapes. intPOW averages them for font
            // sizing, for example 0.5 and 0.75 give 0.625.
            intPIW = innerWidth / BaseWidth;
            intPIH = innerHeight / BaseHeight;

            sizeFactor = sizeFactor / BaseHeight;

            HouseLabelPositions[0, 0] = (int)offsetX + (int)(offsetX * intPIW);
            HouseLabelPositions[0, 1] = (int)offsetY + (int)(offsetY * intPIH);

            intPOW = (intPIW + intPIH) / 2;

            // Default sizes apply when a section has no layout rows. With Font10Size 14,
            // ChartSizeValue 2, sizeOffset 1 and intPOW 0.625, intSFS is 13 × 0.625 = 8.
            // ScaledFontSize is 15 × 0.625 = 9, or 10 × 0.625 = 6 when ChartKind2 is neither 0 nor
            // 11.
            int intSFS = (int)(ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset);
            ScaledFontSize = (int)ChartSetInfo.Font10Size;

            if (ChartKind2 != 0 && ChartKind2 != 11)
            {
                ScaledFontSize = (int)(ChartSetInfo.Font10Size - 5);
            }
            ScaledFontSize += sizeOffset;

            ScaledFontSize = (int)(ScaledFontSize * intPOW);

            intSFS = (int)(intSFS * intPOW);

            string kSQLQuery = "";

            RetryCount = 0;


            // Only LanguageCode 0 layout rows are read, in PopulationNo order. If there are none,
            // no text is drawn.
            kSQLQuery = "Select * from ChartPopMaster where PopulationName like '" + EscapeSqlText(strPopulationName) + "' and LanguageCode=0 order by PopulationNo";

            m_dtChartPopMaster = DBModule.GetDataTable(kSQLQuery, "ChartMaster", false);

            if (m_dtChartPopMaster.Rows.Count > 0)
            {
                //draw shannadi

                HouseIndex = 0;

                while (HouseIndex < algShttt.Length)
                {

                    RetryCount = 0;
                    // For each section, its rows with Population=2 are taken in PopulationNo
                    // order. The first row places the name and the second row places the value.
                    m_dlbChartPopMaster = m_dtChartPopMaster.Select("HouseNo=" + (HouseIndex + 1) + " and Population=2", "PopulationNo ASC");

                    strTxtChart = algShttt[HouseIndex];

                    intCnvsX = 0;

                    intCnvsY = 0;

                    if (m_dlbChartPopMaster.Length > 0)
                    {
                        // Font size is the row's FontSize plus the same base adjustment, times
                        // intPOW. intSFS truncates the adjustment before multiplying, while
                        // ScaledFontSize keeps its fraction, so the two can differ by one point.
                        intSFS = (int)((Convert.ToInt32(m_dlbChartPopMaster[0]["FontSize"]) + (int)(ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                        ScaledFontSize = (int)((Convert.ToInt32(m_dlbChartPopMaster[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                        if (ChartKind2 != 0 && ChartKind2 != 11)
                        {
                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                        }
                        numEnagle = ComputeTextPosition(Convert.ToInt32(m_dlbChartPopMaster[0]["X"]), Convert.ToInt32(m_dlbChartPopMaster[0]["Y"]), m_dlbChartPopMaster[0]["Align"].ToString(), intPOW, strTxtChart.Length, offsetX, offsetY, intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[0]["Width"]));

                        // ComputeTextPosition returns x at index 0 and y at index 1, which are
                        // rounded to whole pixels. With no layout rows the label stays at (0,0).
                        intCnvsX = Convert.ToInt32(numEnagle[0]);
                        intCnvsY = Convert.ToInt32(numEnagle[1]);
                    }
                    // This slot is overwritten by the value label's position further down, so
                    // after the loop each section's entry holds where its value was placed.
                    HouseLabelPositions[HouseIndex, 0] = intCnvsX;
                    HouseLabelPositions[HouseIndex, 1] = intCnvsY;



                    TextBlock tbka = new TextBlock();
                    // The name and value labels of a section share the same Uid, "tx" plus the
                    // section index.
                    tbka.Uid = "tx" + HouseIndex.ToString();
                    tbka.Text = algShttt[HouseIndex];
                    tbka.Foreground = new SolidColorBrush(colorScheme.Color10);
                    tbka.FontFamily = ChartSetInfo.Font10Family;
                    tbka.FontSize = intSFS;
                    if (m_dlbChartPopMaster.Length > 0)
                    {
                        ApplyTextLayout(m_dlbChartPopMaster[0]["Align"].ToString(), intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[0]["Width"]), Convert.ToDouble(m_dlbChartPopMaster[0]["Height"]), Convert.ToInt32(m_dlbChartPopMaster[0]["Angle"]), ref tbka);
                    }
                    else
                    {
                        tbka.TextAlignment = TextAlignment.Center;
                    }
                    Canvas.SetLeft(tbka, intCnvsX);
                    Canvas.SetTop(tbka, intCnvsY);
                    ChartCanvas.Children.Add(tbka);
                    // Advancing RetryCount to 1 makes the value label below read the second layout
                    // row of this section.
                    RetryCount++;

                    // The string used to size the value label is the raw number, but the label
                    // shows the number plus one. For example 9 is measured as "9" while "10" is
                    // displayed.
                    strTxtChart = System.Convert.ToString(intNatPo[HouseIndex].ToString());


                    intCnvsX = 0;

                    intCnvsY = 0;

                    if (m_dlbChartPopMaster.Length > 0)
                    {
                        intSFS = (int)((Convert.ToInt32(m_dlbChartPopMaster[RetryCount]["FontSize"]) + (int)(ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                        ScaledFontSize = (int)((Convert.ToInt32(m_dlbChartPopMaster[RetryCount]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                        if (ChartKind2 != 0 && ChartKind2 != 11)
                        {
                            ScaledFontSize = (int)(ScaledFontSize * 0.8);
                        }
                        numEnagle = ComputeTextPosition(Convert.ToInt32(m_dlbChartPopMaster[RetryCount]["X"]), Convert.ToInt32(m_dlbChartPopMaster[RetryCount]["Y"]), m_dlbChartPopMaster[RetryCount]["Align"].ToString(), intPOW, strTxtChart.Length, offsetX, offsetY, intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[RetryCount]["Width"]));

                        intCnvsX = Convert.ToInt32(numEnagle[0]);
                        intCnvsY = Convert.ToInt32(numEnagle[1]);
                    }
                    HouseLabelPositions[HouseIndex, 0] = intCnvsX;
                    HouseLabelPositions[HouseIndex, 1] = intCnvsY;


                    TextBlock tbaNa = new TextBlock();
                    tbaNa.Uid = "tx" + HouseIndex.ToString();
                    tbaNa.Text = System.Convert.ToString(intNatPo[HouseIndex] + 1);
                    // Values use Color5, Font25Family and ScaledFontSize, which sets them apart
                    // from the names drawn in Color10 with Font10Family and intSFS.
                    tbaNa.Foreground = new SolidColorBrush(colorScheme.Color5);
                    tbaNa.FontFamily = ChartSetInfo.Font25Family;
                    tbaNa.FontSize = ScaledFontSize;
                    if (m_dlbChartPopMaster.Length > 0)
                    {
                        ApplyTextLayout(m_dlbChartPopMaster[RetryCount]["Align"].ToString(), intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[RetryCount]["Width"]), Convert.ToDouble(m_dlbChartPopMaster[RetryCount]["Height"]), Convert.ToInt32(m_dlbChartPopMaster[RetryCount]["Angle"]), ref tbaNa);
                    }
                    else
                    {
                        tbaNa.TextAlignment = TextAlignment.Center;
                    }
                    Canvas.SetLeft(tbaNa, intCnvsX);
                    Canvas.SetTop(tbaNa, intCnvsY);
                    ChartCanvas.Children.Add(tbaNa);
                    HouseIndex++;
                }

                // The heading always uses the layout rows of HouseNo 7. Its position goes into the
                // table slot at the index the loop ended on.
                m_dlbChartPopMaster = m_dtChartPopMaster.Select("HouseNo=7 and Population=2", "PopulationNo ASC");

                strTxtChart = strShttR;

                intCnvsX = 0;

                intCnvsY = 0;

                if (m_dlbChartPopMaster.Length > 0)
                {
                    intSFS = (int)((Convert.ToInt32(m_dlbChartPopMaster[0]["FontSize"]) + (int)(ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                    ScaledFontSize = (int)((Convert.ToInt32(m_dlbChartPopMaster[0]["FontSize"]) + (ChartSetInfo.Font10Size - AppState.ChartSizeValue + sizeOffset)) * intPOW);
                    if (ChartKind2 != 0 && ChartKind2 != 11)
                    {
                        ScaledFontSize = (int)(ScaledFontSize * 0.8);
                    }

                    numEnagle = ComputeTextPosition(Convert.ToInt32(m_dlbChartPopMaster[0]["X"]), Convert.ToInt32(m_dlbChartPopMaster[0]["Y"]), m_dlbChartPopMaster[0]["Align"].ToString(), intPOW, strTxtChart.Length, offsetX, offsetY, intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[0]["Width"]));

                    intCnvsX = Convert.ToInt32(numEnagle[0]);

                    intCnvsY = Convert.ToInt32(numEnagle[1]);
                }
                HouseLabelPositions[HouseIndex, 0] = intCnvsX;
                HouseLabelPositions[HouseIndex, 1] = intCnvsY;


                TextBlock tbkA = new TextBlock();
                tbkA.Uid = "tx" + HouseIndex.ToString();
                tbkA.Text = strShttR;
                tbkA.Foreground = new SolidColorBrush(colorScheme.Color10);
                tbkA.FontFamily = ChartSetInfo.Font10Family;
                tbkA.FontSize = intSFS;
                if (m_dlbChartPopMaster.Length > 0)
                {
                    ApplyTextLayout(m_dlbChartPopMaster[0]["Align"].ToString(), intPIW, intPIH, Convert.ToDouble(m_dlbChartPopMaster[0]["Width"]), Convert.ToDouble(m_dlbChartPopMaster[0]["Height"]), Convert.ToInt32(m_dlbChartPopMaster[0]["Angle"]), ref tbkA);
                }
                else
                {
                    tbkA.TextAlignment = TextAlignment.Center;
                }
                Canvas.SetLeft(tbkA, intCnvsX);
                Canvas.SetTop(tbkA, intCnvsY);
                ChartCanvas.Children.Add(tbkA);

            }


        }

        public double GetChartWidth()
        {
            return ChartWidth;
        }

        /// <summary>
        /// Keeps the control, ChartCanvas and BorderCanvas widths equal. scaleX is the width per
        /// 250 units, so 500 gives 2. LoadBorderLayout later narrows ChartCanvas to the inner area.
        /// </summary>
        public void SetChartWidth(double value)
        {
            ChartWidth = value;
            this.Width = ChartWidth;
            ChartCanvas.Width = ChartWidth;
            BorderCanvas.Width = ChartWidth;
            scaleX = ChartWidth / 250;
        }

        public double GetChartHeight()
        {
            return ChartHeight;
        }

        /// <summary>
        /// Resets referenceHeight to the new height as well. A value set through SetBaseHeight only
        /// lasts if it is set after this call.
        /// </summary>
        public void SetChartHeight(double value)
        {
            ChartHeight = value;
            referenceHeight = ChartHeight;
            this.Height = ChartHeight;
            ChartCanvas.Height = ChartHeight;
            BorderCanvas.Height = ChartHeight;
            heightScale = ChartHeight / 250;
        }

        public double GetOriginX()
        {
            return OriginX;
        }

        public void SetOriginX(double value)
        {
            OriginX = value;
        }

        public double GetOriginY()
        {
            return OriginY;
        }

        public void SetOriginY(double value)
        {
            OriginY = value;
        }

        public double GetBaseHeight()
        {
            return referenceHeight;
        }

        /// <summary>
        /// Changes only the reference height used for pdFactor. The control and canvas sizes are
        /// left as they are.
        /// </summary>
        public void SetBaseHeight(double value)
        {
            referenceHeight = value;
        }

        /// <summary>
        /// Draws the KP chart for one chart number. It maps StyleCode to a style name, sets up the
        /// border and inner canvas exactly as LoadBorderLayout does, and then calls DrawChart
        /// instead of the Shannadi drawing.
        /// </summary>
        internal void ApplyRegionStyle(byte chartNum)
        {

            ChartCanvas.Background = null;

            // Codes N, S, B, O, W and L select a style name. Any other code, including null, keeps
            // "North Indian".
            string k_Style = "North Indian";

            if (StyleCode == "N")
            {
                k_Style = "North Indian";
            }
            else if (StyleCode == "S")
            {
                k_Style = "South Indian";
            }
            else if (StyleCode == "B")
            {
                k_Style = "Bengali";
            }
            else if (StyleCode == "O")
            {
                k_Style = "Oriya";
            }
            else if (StyleCode == "W")
            {
                k_Style = "Western";
            }
            else if (StyleCode == "L")
            {
                k_Style = "Sri Lankan";
            }

            if (HasBackground)
            {
                colorScheme = AppState.ChartFontSetPrint;
            }
            else
            {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            string k_SQLQuery = "";

            string k_Style2 = "";

            string stBordStyle = "";

            // Here the border type depends on the mapped style name, while the border name is
            // still looked up by AppState.ChartStyleName.
            stBordStyle = AppState.GetKpBorderType(k_Style);

            if (stBordStyle == "Rect")
            {
                if (HasBackground)
                {
                    ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
                }
            }

            k_SQLQuery = "select distinct BorderName from StyleMaster where Style Like '" + EscapeSqlText(AppState.ChartStyleName) + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;

            borderName = Convert.ToString(DBModule.GetExecuteScalar(k_SQLQuery, "LeoMaster", true));

            if (borderName.EndsWith(".png"))
            {
                borderName = borderName.Replace(".png", "");
                k_Style2 = ".png";
            }

            if (borderName == "" || stBordStyle == "None")
            {
                borderName = "None";
                k_Style2 = ".png";

            }
            else if (stBordStyle == "Circle")
            {
                borderName = "Circle-" + borderName;
            }

            for (int i = 0; i < OverlayCanvas.Children.Count; i++)
            {
                if (OverlayCanvas.Children[i].GetType() != typeof(System.Windows.Controls.Canvas))
                {
                    OverlayCanvas.Children.RemoveAt(i);
                    i = -1;
                }
            }
            OverlayCanvas.Background = null;

            BorderCanvas.Background = null;

            if (ColorScheme.StartsWith("Black"))
            {
                imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartImage\";
            }

            if (k_Style2 != "")
            {
                if (borderName != "None")
                {
                    string p_SQLQuery = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black"))
                    {
                        p_SQLQuery = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartsBorder\" + borderName + ".png";
                    }
                    ChartCanvas.Children.Clear();
                    ImageBrush p_Stretch = new ImageBrush();
                    p_Stretch.ImageSource = new BitmapImage(new Uri(p_SQLQuery));
                    BorderCanvas.Background = p_Stretch;
                }
            }
            else
            {
                SetCaption(borderName);
            }



            k_SQLQuery = "Select * from BorderDesign where BorderName like '" + EscapeSqlText(borderName) + "'";

            DataTable m_dtTable = DBModule.GetDataTable(k_SQLQuery, "ChartMaster", false);

            double intPWO = 1d;

            double intPHO = 1d;

            double intOPW = 1d;

            double intOPH = 1d;

            intOPW = Convert.ToDouble(m_dtTable.Rows[0]["BorderW"]);
            intOPH = Convert.ToDouble(m_dtTable.Rows[0]["BorderH"]);

            intPWO = ChartWidth / intOPW;
            intPHO = ChartHeight / intOPH;

            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;

            offsetX = 0;
            offsetY = 0;
            innerWidth = Convert.ToDouble(m_dtTable.Rows[0]["InnerW"]) * intPWO;
            innerHeight = Convert.ToDouble(m_dtTable.Rows[0]["InnerH"]) * intPHO;

            Canvas.SetTop(ChartCanvas, Convert.ToDouble(m_dtTable.Rows[0]["InnerY"]) * intPHO);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(m_dtTable.Rows[0]["InnerX"]) * intPWO);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;
            double pdFactor = Convert.ToDouble(m_dtTable.Rows[0]["InnerH"]) * (referenceHeight / intOPH);

            // DrawChart receives the chart number, the mapped style name, "KP", 2 and the pdFactor
            // computed above.
            DrawChart(chartNum, k_Style, "KP", 2, pdFactor);
        }
    }
}
