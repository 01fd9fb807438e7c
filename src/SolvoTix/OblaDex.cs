using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolvoTix
{
    /// <summary>
    /// The printed report. MainWindow.BuildPrintView sets its options in a fixed order; BuildPages,
    /// the last setter, builds the pages into Pages with the program's chart and graph controls,
    /// the caller copies Pages into Document, and WriteXps writes Document out as an XPS file.
    /// </summary>
    public partial class OblaDex : UserControl
    {
        public static byte PredictionFlag = 1;  // order field 32
        public static byte kpy;                 // server setting digit 8
        public static byte PrintUserType;       // server setting digit 9
        public static byte AshtakvargaPaddhatiType;
        public static bool AshtakvargaFlag;
        public static bool ksh;                 // read by RichTextBuilder
        public static bool CenterPageNumbers;   // otherwise at the right

        public Grid ContentGrid = new Grid();
        public DocumentViewer Viewer = new DocumentViewer();
        public FixedDocument Document = new FixedDocument();
        public TextBlock kyc = new TextBlock();
        public List<FixedPage> Pages = new List<FixedPage>();
        public int kvy;

        private const double PageMargin = 48;
        private byte language;
        private byte resultVersion;
        private Size pageSize = new Size(793.7, 1122.5);
        private string colorScheme = "";
        private string fontScheme = "";
        private string border = "";
        private string astrologer = "";
        private short year = (short)DateTime.Now.Year;
        private int category;
        private int question;
        private string questionText = "";
        private byte[] planets = new byte[0];
        private byte[] houses = new byte[0];
        private ResourceManager rm;

        public OblaDex()
        {
            kyc.Visibility = Visibility.Collapsed;
            ContentGrid.Children.Add(Viewer);
            ContentGrid.Children.Add(kyc);
            Content = ContentGrid;
        }

        public void SetResultVersion(byte resultVersion) { this.resultVersion = resultVersion; }

        /// <summary>
        /// Page size in device-independent pixels (1/96 inch). An unknown name gives A4.
        /// </summary>
        public void SetPaperSize(string paper)
        {
            switch ((paper ?? "").Trim().ToUpperInvariant())
            {
                case "A3": pageSize = new Size(1122.5, 1587.4); break;
                case "A5": pageSize = new Size(559.4, 793.7); break;
                case "LETTER": pageSize = new Size(816, 1056); break;
                case "LEGAL": pageSize = new Size(816, 1344); break;
                default: pageSize = new Size(793.7, 1122.5); break;
            }
        }

        public void SetBorder(string border) { this.border = border ?? ""; }
        public void SetAstrologerName(string astrologerName) { astrologer = astrologerName ?? ""; }
        public void SetYear(short year) { this.year = year; }
        public void SetCategoryNumber(int categoryNumber) { category = categoryNumber; }
        public void SetQuestionNumber(int questionNumber) { question = questionNumber; }
        public void SetQuestionText(string questionText) { this.questionText = questionText ?? ""; }
        public void SetPlanetIndexes(byte[] planetIndexes) { planets = planetIndexes ?? new byte[0]; }
        public void SetHouseIndexes(byte[] houseIndexes) { houses = houseIndexes ?? new byte[0]; }
    }
}
