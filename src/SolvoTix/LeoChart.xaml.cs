/*
 * A WPF user control that lays out a chart drawing. It picks a layout style and a border, loads
 * the border image, and fits an inner chart canvas inside the border canvas. ApplyStyleBorder sets
 * StyleCode and borderName. DrawChart later reads both to load the border design row, scale and
 * place ChartCanvas, and set colorScheme, which GetColorBrush then reads. RefreshChartDisplay
 * sends each redraw to one of several builders, chosen by the global package type and ChartMode,
 * and falls back to DrawChart. The ColorScheme name decides whether images come from the
 * black-and-white folders or the colour folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace SolvoTix {
    public sealed partial class LeoChart : UserControl {
        public byte[] HouseCodes;
        public byte[] PlanetPositions;
        private string[] houseLabelList;
        private string chartTitle;
        public int ChartType;
        public int SignIndexA;
        public int ExtraIndex;
        public int ExtraCount;
        public int ExtraValue;
        private byte ChartMode;
        private string[] NumberLabels;
        private string[] aspectNames;
        private string[] BaseLabels;
        private string[] altNames;
        private string[] SignLabels;
        private int HouseIndex;
        private int EntryIndex;
        private int RetryCount;
        private int DirectionCode;
        private int currentSign;
        /// <summary>
        /// These four floats are static, so every LeoChart instance shares them, and a value
        /// written by one chart is seen by all the others.
        /// </summary>
        private static float originX;
        private static float originY;
        private static float extentX;
        private static float extentY;
        private int EntryCount;
        private int CurrentHouse;
        private int houseCounter;
        /// <summary>
        /// These are static as well, so all instances share them, like originX through extentY.
        /// </summary>
        private static float minX;
        private static float minY;
        private static float baseWidth;
        private static float baseHeight;
        private int BaseCount;
        private int ItemIndex;
        private int HouseNumber;
        private int[,] FirstLabelPositions;
        private int[,] HouseLabelPositions;
        public byte LineWeight;
        public byte FillWeight;
        public bool HasBackground;
        public bool ShowDegrees;
        public bool ShowLabels;
        public bool IsMirrored;
        private bool KpRequested;
        /// <summary>
        /// Angles and cusp data held per chart; the methods in this document neither fill nor read
        /// these arrays.
        /// </summary>
        private double[] Longitudes;
        private double[] Cusps;
        private byte[] CuspSigns;
        private byte[] HouseSignMap;
        private byte[] CuspSignIndexes;
        private byte[] CuspDegreeFlags;
        private byte[] CuspMinutes;
        private byte[] CuspSeconds;
        private byte[] CuspRetrograde;
        private double[] CuspDegrees;
        private LeoCalc.House_KP HouseCalculator;
        private ThemeStyles colorScheme;
        private bool IsRotated;
        private int RotatedHouse;
        private byte PackageType;
        private string[] PlanetNames;
        private string[] PlanetNamesAlt;
        private string[] HouseNumberLabels;
        private string[] UpagrahaNames;
        private string[] ArudhaNames;
        private string[] RetroLabels;
        private string[] CombustLabels;
        private string[] RasiNames;
        private string[] RasiNamesShort;
        private string AstroMonthName;
        private short VarshYear;
        private LeoCalc.VarshPhal VarshPhalData;
        private int sizeOffset;
        public byte ChartKind2;
        public byte LanguageFlag;
        private byte KpMode;
        private ThemeStyles ChartSetInfo;
        private System.Resources.ResourceManager resources;
        private double OriginX;
        private double OriginY;
        private double chartX;
        private double chartY;
        private double BaseWidth;
        private double BaseHeight;
        private double offsetX;
        private double offsetY;
        private double innerWidth;
        private double innerHeight;
        private Rectangle rectShape;
        private Line lineShape;
        private Ellipse ellipseShape;
        internal Grid RootGrid;
        internal Canvas BorderCanvas;
        internal Canvas OverlayCanvas;
        internal Canvas ChartCanvas;
        /// <summary>
        /// Thirteen slots, so indexes 0 through 12 are valid.
        /// </summary>
        private string[] Labels = new string[13];
        private byte[] lineCoordsA = new byte[] { 5, 80, 80, 20, 80, 20, 155, 80, 155, 80, 80, 140, 80, 140, 5, 80, 5, 20, 155, 140, 5, 140, 155, 20 };
        private byte[] lineCoordsB = new byte[] { 42, 20, 42, 140, 80, 20, 80, 50, 80, 110, 80, 140, 118, 20, 118, 140, 5, 50, 155, 50, 5, 80, 42, 80, 118, 80, 155, 80, 5, 110, 155, 110 };
        private byte[] lineCoordsC = new byte[] { 60, 20, 60, 140, 100, 20, 100, 140, 5, 60, 155, 60, 5, 100, 155, 100, 5, 20, 60, 60, 155, 20, 100, 60, 100, 100, 155, 140, 60, 100, 5, 140 };
        private byte[] lineCoordsD = new byte[] { 60, 20, 60, 140, 100, 20, 100, 140, 5, 60, 155, 60, 5, 100, 155, 100, 5, 20, 60, 60, 155, 20, 100, 60, 100, 100, 155, 140, 60, 100, 5, 140 };
        private byte[] lineCoordsE = new byte[] { 5, 20, 155, 140, 155, 20, 5, 140, 55, 20, 105, 140, 105, 20, 55, 140, 5, 60, 155, 100, 5, 100, 155, 60 };
        /// <summary>
        /// Like Labels, these two arrays have 13 slots each, indexed 0 through 12.
        /// </summary>
        private double[] angleValues = new double[13];
        private byte[] HoraryHouses = new byte[13];
        /// <summary>
        /// All four grids have 12 rows, and C# rectangular arrays force every row to the same
        /// length: 6, 10, 14 and 18 values per row, in the order declared.
        /// </summary>
        private byte[,] chartPointsBasic = new byte[,] { { 118, 55, 80, 55, 150, 55 }, { 55, 30, 25, 2, 75, 2 }, { 24, 55, 2, 30, 2, 70 }, { 55, 118, 28, 118, 80, 118 }, { 24, 180, 2, 160, 2, 205 }, { 50, 210, 25, 230, 75, 230 }, { 118, 180, 80, 180, 145, 180 }, { 183, 210, 145, 230, 200, 230 }, { 210, 180, 225, 200, 225, 160 }, { 183, 118, 150, 118, 205, 118 }, { 210, 55, 225, 35, 225, 70 }, { 183, 30, 145, 2, 200, 2 } };
        private byte[,] chartPointsExtended = new byte[,] { { 118, 55, 80, 55, 150, 55, 118, 33, 118, 82 }, { 55, 30, 25, 5, 75, 5, 50, 5, 61, 19 }, { 30, 55, 5, 25, 5, 65, 5, 45, 5, 85 }, { 55, 118, 23, 118, 80, 118, 52, 150, 52, 85 }, { 30, 180, 5, 190, 5, 150, 5, 170, 5, 210 }, { 55, 200, 25, 230, 75, 230, 50, 230, 61, 215 }, { 118, 180, 80, 180, 150, 180, 118, 207, 118, 150 }, { 185, 200, 145, 230, 210, 230, 175, 230, 170, 215 }, { 205, 180, 225, 190, 225, 150, 225, 170, 225, 210 }, { 185, 118, 150, 118, 205, 118, 180, 150, 180, 85 }, { 205, 55, 225, 28, 225, 65, 225, 45, 225, 85 }, { 185, 30, 145, 5, 200, 5, 170, 5, 165, 19 } };
        private byte[,] chartPointsFull = new byte[,] { { 118, 52, 80, 52, 150, 52, 130, 31, 130, 81, 100, 31, 100, 81 }, { 55, 33, 20, 2, 70, 2, 45, 2, 63, 19, 95, 2, 40, 19 }, { 33, 52, 2, 25, 2, 65, 2, 45, 2, 85, 20, 35, 20, 60 }, { 55, 118, 23, 118, 80, 118, 65, 145, 65, 90, 40, 145, 40, 90 }, { 30, 180, 2, 190, 2, 150, 2, 170, 2, 210, 20, 165, 20, 200 }, { 55, 200, 20, 235, 70, 235, 45, 235, 63, 215, 40, 215, 95, 235 }, { 118, 180, 80, 180, 150, 180, 130, 200, 130, 160, 100, 200, 100, 160 }, { 185, 200, 140, 235, 190, 235, 165, 235, 215, 235, 170, 215, 200, 215 }, { 202, 180, 230, 190, 230, 150, 230, 170, 230, 210, 212, 170, 212, 198 }, { 185, 118, 150, 118, 210, 118, 190, 145, 190, 90, 165, 145, 165, 90 }, { 202, 50, 230, 25, 230, 65, 230, 45, 230, 85, 214, 35, 212, 65 }, { 185, 35, 140, 2, 190, 2, 165, 2, 215, 2, 170, 19, 200, 19 } };
        private byte[,] chartPointsWide = new byte[,] { { 118, 55, 80, 55, 150, 55, 130, 25, 130, 85, 100, 25, 100, 85, 90, 44, 140, 44 }, { 55, 33, 18, 2, 58, 2, 38, 2, 78, 2, 71, 17, 30, 17, 49, 17, 98, 2 }, { 35, 55, 2, 20, 2, 60, 2, 40, 2, 80, 20, 30, 20, 70, 2, 100, 18, 52 }, { 55, 118, 23, 118, 80, 118, 65, 140, 65, 90, 40, 140, 40, 90, 55, 70, 55, 160 }, { 35, 180, 2, 175, 2, 135, 2, 155, 2, 195, 18, 165, 18, 203, 18, 185, 2, 215 }, { 55, 200, 18, 235, 58, 235, 38, 235, 78, 235, 71, 219, 32, 219, 51, 219, 98, 235 }, { 118, 180, 80, 180, 150, 180, 130, 198, 130, 163, 100, 198, 100, 163, 112, 148, 115, 215 }, { 185, 200, 135, 235, 175, 235, 155, 235, 215, 235, 160, 218, 200, 218, 180, 218, 195, 235 }, { 198, 182, 230, 175, 230, 135, 230, 155, 230, 195, 212, 167, 212, 201, 217, 183, 230, 215 }, { 178, 118, 150, 118, 210, 118, 190, 140, 190, 93, 165, 140, 165, 93, 180, 70, 178, 160 }, { 200, 52, 230, 20, 230, 60, 230, 40, 230, 80, 214, 35, 212, 64, 230, 100, 217, 50 }, { 185, 35, 135, 2, 175, 2, 155, 2, 215, 2, 160, 17, 200, 17, 180, 17, 195, 2 } };
        /// <summary>
        /// Both grids have 12 rows, of 10 and 18 values per row.
        /// </summary>
        private byte[,] positionsSetE = new byte[,] { { 68, 2, 68, 42, 100, 2, 100, 42, 85, 22 }, { 130, 2, 130, 42, 160, 2, 160, 42, 145, 22 }, { 195, 2, 195, 42, 220, 2, 225, 42, 210, 22 }, { 195, 65, 195, 110, 225, 65, 225, 110, 210, 90 }, { 195, 130, 195, 170, 225, 130, 225, 170, 210, 150 }, { 195, 190, 195, 230, 225, 190, 210, 210, 222, 230 }, { 130, 190, 130, 230, 160, 190, 160, 230, 145, 210 }, { 68, 190, 68, 230, 100, 190, 100, 230, 85, 210 }, { 3, 190, 35, 230, 35, 190, 23, 210, 5, 230 }, { 3, 130, 3, 170, 35, 130, 35, 170, 23, 150 }, { 3, 65, 3, 110, 35, 65, 35, 110, 23, 90 }, { 3, 42, 35, 2, 35, 42, 23, 22, 5, 5 } };
        private byte[,] positionsSetF = new byte[,] { { 66, 2, 66, 42, 105, 2, 105, 42, 105, 22, 66, 22, 86, 22, 86, 2, 86, 42 }, { 128, 2, 128, 42, 165, 2, 165, 42, 165, 22, 128, 22, 146, 22, 146, 2, 146, 42 }, { 191, 2, 191, 42, 228, 42, 210, 22, 228, 2, 191, 22, 228, 22, 210, 2, 210, 42 }, { 191, 65, 191, 110, 228, 65, 228, 110, 228, 88, 191, 88, 208, 88, 208, 65, 208, 110 }, { 191, 130, 191, 170, 228, 130, 228, 170, 228, 148, 191, 148, 208, 148, 208, 130, 208, 170 }, { 191, 190, 191, 230, 228, 190, 228, 228, 228, 208, 191, 208, 208, 208, 208, 190, 208, 230 }, { 128, 190, 128, 230, 165, 190, 165, 230, 165, 208, 128, 208, 146, 208, 146, 190, 146, 230 }, { 66, 190, 66, 230, 105, 190, 105, 230, 105, 208, 66, 208, 86, 208, 86, 190, 86, 230 }, { 2, 190, 41, 230, 41, 190, 2, 228, 41, 208, 2, 208, 21, 208, 21, 190, 21, 230 }, { 2, 130, 2, 170, 41, 130, 41, 170, 41, 148, 2, 148, 21, 148, 21, 130, 21, 170 }, { 2, 65, 2, 110, 41, 65, 41, 110, 41, 88, 2, 88, 21, 88, 21, 65, 21, 110 }, { 2, 42, 3, 4, 41, 2, 41, 42, 41, 22, 2, 22, 21, 22, 21, 2, 21, 42 } };
        private byte[,] planetPointsA = new byte[,] { { 90, 35, 140, 35, 90, 2, 90, 62, 140, 2, 140, 62 }, { 60, 25, 60, 2, 21, 2, 60, 46, 40, 22, 42, 2 }, { 5, 43, 5, 65, 5, 21, 40, 65, 22, 43, 23, 65 }, { 5, 115, 5, 85, 5, 145, 60, 85, 60, 115, 60, 145 }, { 5, 190, 5, 170, 5, 215, 25, 170, 25, 190, 50, 170 }, { 42, 210, 20, 233, 60, 233, 60, 190, 60, 210, 42, 233 }, { 90, 200, 140, 200, 90, 233, 90, 170, 140, 170, 140, 233 }, { 170, 210, 170, 233, 170, 188, 190, 210, 215, 233, 190, 233 }, { 202, 170, 202, 190, 225, 170, 225, 212, 225, 190, 183, 170 }, { 170, 115, 225, 115, 170, 145, 170, 85, 225, 85, 225, 145 }, { 208, 43, 185, 65, 225, 65, 225, 24, 225, 43, 205, 65 }, { 170, 2, 170, 25, 210, 2, 170, 46, 190, 25, 190, 2 } };
        private byte[,] planetPointsB = new byte[,] { { 90, 2, 90, 62, 140, 2, 140, 62, 90, 35, 140, 35, 115, 35, 115, 2, 115, 62 }, { 63, 28, 63, 2, 21, 2, 41, 15, 52, 40, 40, 28, 63, 50, 45, 2, 63, 15 }, { 3, 50, 3, 18, 3, 65, 42, 65, 22, 38, 23, 65, 3, 33, 38, 50, 20, 50 }, { 3, 115, 3, 85, 3, 145, 60, 85, 60, 115, 60, 145, 35, 85, 35, 115, 35, 145 }, { 3, 185, 3, 170, 3, 215, 25, 170, 48, 170, 20, 185, 22, 200, 35, 185, 3, 200 }, { 42, 233, 20, 233, 63, 233, 63, 215, 63, 185, 48, 215, 45, 202, 33, 216, 63, 200 }, { 90, 200, 90, 170, 90, 233, 140, 200, 140, 170, 140, 233, 115, 170, 115, 200, 115, 233 }, { 170, 215, 170, 185, 170, 233, 190, 233, 215, 233, 187, 215, 202, 215, 190, 200, 170, 200 }, { 205, 167, 182, 167, 228, 167, 228, 217, 228, 187, 211, 187, 210, 200, 195, 181, 228, 203 }, { 170, 115, 170, 85, 170, 145, 228, 85, 228, 115, 228, 145, 198, 85, 198, 115, 198, 145 }, { 208, 65, 185, 65, 228, 65, 228, 48, 228, 19, 211, 49, 195, 52, 211, 35, 228, 32 }, { 190, 2, 170, 2, 210, 2, 170, 18, 170, 50, 190, 18, 207, 16, 187, 31, 170, 38 } };
        /// <summary>
        /// planetPointsC holds the same rows as planetPointsA, shifted by three: row 0 here equals
        /// row 3 of planetPointsA, and row 9 here equals row 0. planetPointsD is shifted the same
        /// way from planetPointsB.
        /// </summary>
        private byte[,] planetPointsC = new byte[,] { { 5, 115, 5, 85, 5, 145, 60, 85, 60, 115, 60, 145 }, { 5, 190, 5, 170, 5, 215, 25, 170, 25, 190, 50, 170 }, { 42, 210, 20, 233, 60, 233, 60, 190, 60, 210, 42, 233 }, { 90, 200, 140, 200, 90, 233, 90, 170, 140, 170, 140, 233 }, { 170, 210, 170, 233, 170, 188, 190, 210, 215, 233, 190, 233 }, { 202, 170, 202, 190, 225, 170, 225, 212, 225, 190, 183, 170 }, { 170, 115, 225, 115, 170, 145, 170, 85, 225, 85, 225, 145 }, { 208, 43, 185, 65, 225, 65, 225, 24, 225, 43, 205, 65 }, { 170, 2, 170, 25, 210, 2, 170, 46, 190, 25, 190, 2 }, { 90, 35, 140, 35, 90, 2, 90, 62, 140, 2, 140, 62 }, { 60, 25, 60, 2, 21, 2, 60, 46, 40, 22, 42, 2 }, { 5, 43, 5, 65, 5, 21, 40, 65, 22, 43, 23, 65 } };
        private byte[,] planetPointsD = new byte[,] { { 3, 115, 3, 85, 3, 145, 60, 85, 60, 115, 60, 145, 35, 85, 35, 115, 35, 145 }, { 3, 185, 3, 170, 3, 215, 25, 170, 48, 170, 20, 185, 22, 200, 35, 185, 3, 200 }, { 42, 233, 20, 233, 63, 233, 63, 215, 63, 185, 48, 215, 45, 202, 33, 216, 63, 200 }, { 90, 200, 90, 170, 90, 233, 140, 200, 140, 170, 140, 233, 115, 170, 115, 200, 115, 233 }, { 170, 215, 170, 185, 170, 233, 190, 233, 215, 233, 187, 215, 202, 215, 190, 200, 170, 200 }, { 205, 167, 182, 167, 228, 167, 228, 217, 228, 187, 211, 187, 210, 200, 195, 181, 228, 203 }, { 170, 115, 170, 85, 170, 145, 228, 85, 228, 115, 228, 145, 198, 85, 198, 115, 198, 145 }, { 208, 65, 185, 65, 228, 65, 228, 48, 228, 19, 211, 49, 195, 52, 211, 35, 228, 32 }, { 190, 2, 170, 2, 210, 2, 170, 18, 170, 50, 190, 18, 207, 16, 187, 31, 170, 38 }, { 90, 2, 90, 62, 140, 2, 140, 62, 90, 35, 140, 35, 115, 35, 115, 2, 115, 62 }, { 63, 28, 63, 2, 21, 2, 41, 15, 52, 40, 40, 28, 63, 50, 45, 2, 63, 15 }, { 3, 50, 3, 18, 3, 65, 42, 65, 22, 38, 23, 65, 3, 33, 38, 50, 20, 50 } };
        /// <summary>
        /// Both int grids have 12 rows, of 12 and 18 values. In each row, the first two values of
        /// outerPoints match the first two values of the same row in innerPoints.
        /// </summary>
        private int[,] outerPoints = new int[,] { { 74, 120, 3, 122, 33, 130, 7, 138, 40, 113, 5, 104 }, { 80, 142, 14, 165, 40, 174, 30, 190, 63, 158, 35, 155 }, { 98, 153, 50, 207, 72, 223, 82, 205, 88, 176, 73, 185 }, { 120, 160, 103, 230, 130, 230, 110, 210, 117, 182, 128, 198 }, { 142, 153, 160, 220, 167, 182, 158, 200, 148, 170, 186, 207 }, { 158, 138, 218, 148, 190, 163, 215, 165, 185, 144, 205, 182 }, { 160, 115, 225, 113, 185, 107, 220, 95, 196, 122, 220, 128 }, { 150, 94, 200, 47, 192, 78, 210, 65, 170, 83, 183, 60 }, { 138, 80, 153, 12, 150, 32, 146, 60, 165, 45, 182, 25 }, { 116, 75, 98, 5, 112, 52, 120, 22, 105, 35, 123, 5 }, { 92, 80, 45, 30, 75, 34, 85, 62, 65, 52, 73, 14 }, { 80, 98, 15, 84, 48, 73, 54, 90, 22, 67, 28, 50 } };
        private int[,] innerPoints = new int[,] { { 74, 120, 3, 120, 33, 135, 48, 112, 5, 102, 28, 108, 55, 125, 7, 140, 26, 122 }, { 80, 142, 13, 165, 48, 165, 30, 190, 31, 155, 60, 147, 44, 178, 20, 178, 65, 160 }, { 98, 153, 50, 207, 80, 208, 77, 180, 90, 165, 63, 192, 85, 194, 78, 228, 62, 220 }, { 120, 160, 103, 230, 130, 230, 110, 215, 112, 200, 135, 215, 117, 187, 118, 173, 130, 198 }, { 142, 153, 160, 220, 158, 200, 146, 168, 190, 202, 175, 190, 152, 184, 163, 172, 177, 213 }, { 158, 138, 218, 148, 188, 170, 176, 140, 198, 160, 198, 145, 213, 170, 205, 185, 175, 156 }, { 160, 115, 228, 110, 225, 128, 223, 92, 178, 106, 188, 120, 205, 125, 206, 113, 200, 98 }, { 150, 94, 200, 43, 185, 84, 210, 58, 185, 58, 168, 88, 172, 72, 198, 73, 220, 72 }, { 138, 80, 182, 28, 153, 10, 150, 26, 140, 63, 173, 40, 160, 55, 145, 43, 172, 16 }, { 116, 75, 126, 5, 95, 5, 123, 20, 112, 60, 100, 20, 121, 32, 105, 35, 118, 47 }, { 92, 80, 71, 14, 42, 35, 75, 33, 60, 48, 90, 65, 72, 63, 85, 48, 58, 22 }, { 80, 98, 28, 48, 10, 84, 15, 67, 58, 95, 62, 80, 35, 88, 45, 75, 40, 60 } };
        private AngleTimeUtils Formatter = new AngleTimeUtils();
        /// <summary>
        /// Starts as an empty string, so the StartsWith("Black") checks in ApplyStyleBorder work
        /// before SetChartName has ever been called.
        /// </summary>
        private string ColorScheme = "";
        private string ChartTheme = "";
        private string ChartSchemeName = "";
        /// <summary>
        /// Holds "style1" until ApplyStyleBorder replaces it with the value from the StyleMaster
        /// query. DrawChart loads the border design table using whatever name is here.
        /// </summary>
        private string borderName = "style1";
        private string StyleCode = "";
        private string imageFolder = "";
        /// <summary>
        /// Remembers the border whose design rows were last loaded, so DrawChart clears the shared
        /// table only when the border changes.
        /// </summary>
        private string LastBorderName = "";
        public string ChartNote = "";
        private int RotationSteps = 1;
        private byte ChartKind = 1;
        private int ScaledFontSize = 12;
        /// <summary>
        /// The default drawing area is 250 by 180. DrawChart scales the border design coordinates
        /// to this size.
        /// </summary>
        private double ChartWidth = 250d;
        private double ChartHeight = 180d;
        private double scaleX = 1d;
        private double heightScale = 1d;
        private double ratioX = 1d;
        private double ratioY = 1d;
        /// <summary>
        /// Used only for the font size in DrawChart, which is InnerH scaled by referenceHeight /
        /// BorderH rather than by ChartHeight.
        /// </summary>
        private double referenceHeight = 250d;
        private string chartLabel = "";
        private System.Windows.Shapes.Path pathShape = new System.Windows.Shapes.Path();
        private double ScaleFactor = 1d;
        private string caption = "";

        /// <summary>
        /// KpMode starts at 1. imageFolder starts on the colour ChartImage folder under the install
        /// directory; ApplyStyleBorder switches it to the BWChart folder for schemes whose name
        /// starts with "Black".
        /// </summary>
        public LeoChart() {
            InitializeComponent();
            KpMode = 1;
            imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\ChartImage\";
        }

        #region Public Access Options
        /// <summary>
        /// Returns the scheme name last given to SetChartName, or "" before any call.
        /// </summary>
        public string GetChartName() {
            return ColorScheme;
        }

        /// <summary>
        /// The value must be non-null, because StartsWith is called on it. Any name starting with
        /// "Black" selects the BWChart\ theme folder; every other name selects ColorChart\.
        /// </summary>
        public void SetChartName(string value) {
            ColorScheme = value;
            if (ColorScheme.StartsWith("Black")) {
                ChartTheme = @"BWChart\";
            } else {
                ChartTheme = @"ColorChart\";
            }
        }
        #endregion

        #region Into Charts - borders, planets

        /// <summary>
        /// A plain string tag for the caller, held in ChartSchemeName and used by no other method
        /// here.
        /// </summary>
        public void SetChartTag(string ss) { ChartSchemeName = ss; }
        public string GetChartTag() { return ChartSchemeName; }

        /// <summary>
        /// Copies pixels one at a time into a new System.Drawing bitmap of the image's pixel width
        /// and height. This copy runs in O(width × height) time.
        /// </summary>
        private BitmapSource ConvertImageToSource(BitmapImage image) {
            System.Drawing.Color color;
            System.Drawing.Bitmap bImg = Extensions2.ToBitmap(image);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(image.PixelWidth, image.PixelHeight);
            // The outer loop walks columns (x) and the inner loop walks rows (y), matching the (x,
            // y) argument order of GetPixel and SetPixel.
            for (int iW = 0; iW < image.PixelWidth; iW++) {
                for (int iH = 0; iH < image.PixelHeight; iH++) {
                    color = bImg.GetPixel(iW, iH);
                    bmp.SetPixel(iW, iH, color);
                }
            }
            // The copy, not the bitmap converted from the source image, is what gets turned back
            // into a WPF BitmapSource.
            return Extensions2.ToBitmapSource(bmp);
        }

        // set up Border image of the chart
        private void ApplyStyleBorder() {
            // These defaults stand for any ChartKind outside 1 to 6: such a value keeps code "N"
            // and the North Indian name.
            string pedamFileName = "North Indian";
            StyleCode = "N";
            string strSqlQuery = "", pdBorderType = "Rect", strValue = "";
            int i = 0;
            string SharePath;

            // The one-letter StyleCode set here is read later by DrawChart, which maps it back to
            // the same style names. ApplyStyleBorder must therefore run first, or DrawChart sees
            // "" and falls back to North Indian.
            switch (ChartKind) {
                case 1:
                    StyleCode = "N";
                    pedamFileName = "North Indian";
                    break;
                case 2:
                    StyleCode = "S";
                    pedamFileName = "South Indian";
                    break;
                case 3:
                    StyleCode = "B";
                    pedamFileName = "Bengali";
                    break;
                case 4:
                    StyleCode = "O";
                    pedamFileName = "Oriya";
                    break;
                case 5:
                    StyleCode = "W";
                    pedamFileName = "Western";
                    break;
                case 6:
                    StyleCode = "L";
                    pedamFileName = "Sri Lankan";
                    break;
            }

            // The background is cleared first, so only a "Rect" border on a chart with
            // HasBackground set gets the print colour.
            ChartCanvas.Background = null;

            strSqlQuery = "";
            strValue = "";
            pdBorderType = "";
            // The border type depends on style name, kind, mode and mirroring. The code below acts
            // on "Rect", "Circle" and "None"; any other value falls through to the plain border
            // name.
            pdBorderType = AppState.GetBorderTypeForChart(pedamFileName, ChartKind, ChartMode, IsMirrored);
            if (pdBorderType == "Rect" && HasBackground) {
                ChartCanvas.Background = new SolidColorBrush(AppState.ChartFontSetPrint.Color32);
            }

            // Where the Charts are coming from? From Database setting or from Settings "Style" table?
            strSqlQuery = "select distinct BorderName from StyleMaster where Style Like '" + (AppState.ChartStyleName ?? "").Replace("'", "''") + "' and DisplayFlag>=" + AppState.DisplayFlagLevel;
            // Apostrophes in the style name are doubled so the name stays inside the SQL string
            // literal, and a null style name becomes "". A result of "" sends the code down the
            // "None" path below.
            borderName = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(strSqlQuery, "LeoMaster", true));
            // A ".png" suffix marks the border as an image file. For example, "Floral.png" becomes
            // the name "Floral" with strValue set to ".png", which selects the image-loading
            // branch further down.
            if (borderName.EndsWith(".png")) {
                borderName = borderName.Replace(".png", "");
                strValue = ".png";
            }
            // "None" also sets strValue, but only so the image branch is taken, where the
            // borderName != "None" check then skips loading. The border canvas is left with no
            // background.
            if (borderName == "" || pdBorderType == "None") {
                borderName = "None";
                strValue = ".png";
            } else if (pdBorderType == "Circle") {
                borderName = "Circle-" + borderName;
            }

            // Each removal resets i to -1, so the loop's i++ restarts the scan at index 0 and no
            // child is skipped as indexes shift. Canvas children are kept, and every other child
            // is removed.
            for (i = 0; i < OverlayCanvas.Children.Count; i++) {
                if (OverlayCanvas.Children[i].GetType() != typeof(Canvas)) {
                    OverlayCanvas.Children.RemoveAt(i);
                    i = -1;
                }
            }
            OverlayCanvas.Background = null;
            BorderCanvas.Background = null;

            // For black-and-white schemes, chart images are read from the BWChart subfolder
            // instead of the default folder set in the constructor.
            if (ColorScheme.StartsWith("Black")) {
                imageFolder = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartImage\";
            }

            // Getting border image and texts for each Charts
            if (strValue != "") {
                // Child elements of the chart canvas are cleared only when a border image is
                // actually loaded.
                if (borderName != "None") {
                    SharePath = AppState.InstallDirectory + @"\Database\Images\Charts\ChartsBorder\" + borderName + ".png";
                    if (ColorScheme.StartsWith("Black")) {
                        SharePath = AppState.InstallDirectory + @"\Database\Images\Charts\BWChart\ChartsBorder\" + borderName + ".png";
                    }

                    ChartCanvas.Children.Clear();
                    ImageBrush ib1 = new ImageBrush();
                    // The image is loaded through a file URI built from the install path. If the
                    // border PNG is missing, the load fails here instead of being skipped.
                    ib1.ImageSource = new BitmapImage(new Uri(SharePath));
                    BorderCanvas.Background = ib1;
                }
            } else {
                // Border names without a ".png" suffix, other than the "None" case, go to
                // SetCaption instead of being loaded as an image.
                SetCaption(borderName);
            }
        }

        #endregion

        /// <summary>
        /// Picks one builder per redraw from the global package type and ChartMode. Most special
        /// cases clear all three canvas backgrounds first, so no earlier border or fill shows
        /// through. Any combination not matched here ends in DrawChart.
        /// </summary>
        private void RefreshChartDisplay() {
            ClearInnerText();

            if (LeoCalc.GlobalFunction.gPackageType == 3 && ChartMode == 13) {
                OverlayCanvas.Background = null;
                BorderCanvas.Background = null;
                ChartCanvas.Background = null;
                BuildChart();
            } else
                if (LeoCalc.GlobalFunction.gPackageType == 12 && ChartMode == 83) {
                    // ChartType is compared before ChartKind is forced to 1, so the Chalit design
                    // rows are dropped only when the caller's chart type differed from the
                    // previous kind.
                    if (ChartType != ChartKind) AppState.ChalitHouseDesignTable.Rows.Clear();
                    ChartKind = 1;
                    // The character 'A' stores the value 65 in ChartMode. Because of this, later
                    // calls no longer match mode 83 and take a different branch.
                    ChartMode = (byte)'A';
                    RenderByMode();
                    RefreshChart();
                } else
                    if (LeoCalc.GlobalFunction.gPackageType == 12 && ChartMode == 84) {
                        OverlayCanvas.Background = null;
                        BorderCanvas.Background = null;
                        ChartCanvas.Background = null;
                        RefreshChartBorder();
                    } else
                        if (LeoCalc.GlobalFunction.gPackageType == 12 && ChartMode == 85) {
                            OverlayCanvas.Background = null;
                            BorderCanvas.Background = null;
                            ChartCanvas.Background = null;
                            LoadBorderChart();
                        } else
                            if (LeoCalc.GlobalFunction.gPackageType == 7 && ChartMode == 86) {
                                OverlayCanvas.Background = null;
                                BorderCanvas.Background = null;
                                ChartCanvas.Background = null;
                                LoadShapedBorder();
                            } else
                                DrawChart();
        }

        /// <summary>
        /// Brings an angle into the range from 0 up to, but not including, range, using floor
        /// division, so negative input works too. For example, (-30, 360): Floor(-30/360) = -1, so
        /// the result is -30 + 360 = 330. For (370, 360) the result is 10. A range of 0 gives NaN.
        /// </summary>
        public double WrapAngle(double angle, double range) {
            return angle - Math.Floor(angle / range) * range;
        }

        /// <summary>
        /// Sets strResult to a degrees:minutes:seconds string and drops the sign of the input. Each
        /// part is truncated, not rounded. For example, 200.25 gives 200, then 0.25 × 60 = 15
        /// minutes, then 0 seconds, so "200:15:00". D2 pads to at least two digits but does not cut
        /// longer values.
        /// </summary>
        internal void FormatDegreesToDms(double dValue, ref string strResult) {
            if (dValue < 0d) {
                dValue = Math.Abs(dValue);
            }
            double degrees = Math.Floor(dValue);
            double minutesPart = (dValue - degrees) * 60d;
            double minutes = Math.Floor(minutesPart);
            double seconds = Math.Floor((minutesPart - minutes) * 60d);
            strResult = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)degrees, (int)minutes, (int)seconds);
        }

        /// <summary>
        /// Requires ApplyStyleBorder to have set StyleCode and borderName. It also requires the
        /// border design table to have at least one row for this border once loaded, because
        /// Rows[0] is read directly.
        /// </summary>
        internal void DrawChart() {
            string chartStyle = "North Indian";
            // This maps StyleCode back to the names used in ApplyStyleBorder. An unknown or empty
            // code keeps "North Indian".
            if (StyleCode == "N") {
                chartStyle = "North Indian";
            } else if (StyleCode == "S") {
                chartStyle = "South Indian";
            } else if (StyleCode == "B") {
                chartStyle = "Bengali";
            } else if (StyleCode == "O") {
                chartStyle = "Oriya";
            } else if (StyleCode == "W") {
                chartStyle = "Western";
            } else if (StyleCode == "L") {
                chartStyle = "Sri Lankan";
            }

            // Charts with a background use the print colour set, and others use the display set.
            // GetColorBrush reads colorScheme, so it depends on this assignment having run first.
            if (HasBackground) {
                colorScheme = AppState.ChartFontSetPrint;
            } else {
                colorScheme = AppState.ChartFontSetDisplay;
            }

            // BorderDesignTable is shared application state. Its rows are cleared only when the
            // border changes, so the load call that follows can start from an empty table for a
            // new border.
            if (LastBorderName != borderName) {
                LastBorderName = borderName;
                AppState.BorderDesignTable.Rows.Clear();
            }

            AppState.LoadBorderDesignTable(borderName);

            double borderWidth, borderHeight;
            double borderRatioW = 1, borderRatioH = 1;

            // BorderW and BorderH are the border design's own units. The ratios scale them to this
            // control. For example, a ChartWidth of 250 with BorderW 500 gives borderRatioW 0.5. A
            // zero BorderW or BorderH makes the ratio infinite.
            borderWidth = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderW"]);
            borderHeight = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["BorderH"]);
            borderRatioW = ChartWidth / borderWidth;
            borderRatioH = ChartHeight / borderHeight;

            BorderCanvas.Width = ChartWidth;
            BorderCanvas.Height = ChartHeight;
            // The offsets are reset on every redraw, so the overload called below always starts
            // from the canvas origin.
            offsetX = 0;
            offsetY = 0;
            // The inner area uses the same ratios. Continuing the example, InnerW 400 × 0.5 gives
            // an innerWidth of 200, and InnerX 50 × 0.5 places ChartCanvas 25 units from the left.
            innerWidth = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerW"]) * borderRatioW;
            innerHeight = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) * borderRatioH;

            // Top and left are set as attached properties, which take effect only while
            // ChartCanvas sits inside a Canvas parent.
            Canvas.SetTop(ChartCanvas, Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerY"]) * borderRatioH);
            Canvas.SetLeft(ChartCanvas, Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerX"]) * borderRatioW);
            ChartCanvas.Width = innerWidth;
            ChartCanvas.Height = innerHeight;

            // For example, with InnerH 300 and BorderH 360, the value is 300 × 250 / 360, or about
            // 208.3. It does not depend on ChartHeight.
            double fontSize = Convert.ToDouble(AppState.BorderDesignTable.Rows[0]["InnerH"]) * (referenceHeight / borderHeight);

            // Hands the style name, scaled inner size and font size to the four-argument overload
            // of DrawChart.
            DrawChart(chartStyle, innerWidth, innerHeight, fontSize);

        }

        /// <summary>
        /// Maps a named chart colour slot to a new SolidColorBrush built from colorScheme. Five
        /// line colours, four fill colours and a background colour map to Color38 through Color47
        /// in that order. colorScheme must already be set by DrawChart.
        /// </summary>
        private Brush GetColorBrush(string sColor) {
            // Any name not listed below, including null, falls back to this black brush. A new
            // brush is made on every call.
            Brush lineColor = new SolidColorBrush(System.Windows.Media.Colors.Black);
            if (sColor == "ChartLineColor1") {
                lineColor = new SolidColorBrush(colorScheme.Color38);
            } else if (sColor == "ChartLineColor2") {
                lineColor = new SolidColorBrush(colorScheme.Color39);
            } else if (sColor == "ChartLineColor3") {
                lineColor = new SolidColorBrush(colorScheme.Color40);
            } else if (sColor == "ChartLineColor4") {
                lineColor = new SolidColorBrush(colorScheme.Color41);
            } else if (sColor == "ChartLineColor5") {
                lineColor = new SolidColorBrush(colorScheme.Color42);
            } else if (sColor == "ChartFillColor1") {
                lineColor = new SolidColorBrush(colorScheme.Color43);
            } else if (sColor == "ChartFillColor2") {
                lineColor = new SolidColorBrush(colorScheme.Color44);
            } else if (sColor == "ChartFillColor3") {
                lineColor = new SolidColorBrush(colorScheme.Color45);
            } else if (sColor == "ChartFillColor4") {
                lineColor = new SolidColorBrush(colorScheme.Color46);
            } else if (sColor == "ChartBackColor") {
                lineColor = new SolidColorBrush(colorScheme.Color47);
            }

            return lineColor;
        }

    }
}
