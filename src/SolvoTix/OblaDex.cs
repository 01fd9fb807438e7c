using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolvoTix
{
    // The printed report: MainWindow.BuildPrintView sets its options, copies kre into kxw and calls mnc.
    public class OblaDex : UserControl
    {
        public static byte kpx = 1;   // prediction flag (order field 32)
        public static byte kpy;       // server setting digit 8
        public static byte kpz;       // print user type (server setting digit 9)
        public static byte kqb;       // ashtakvarga paddhati type
        public static bool kqc;       // ashtakvarga flag
        public static bool ksh;       // read by RichTextBuilder
        public static bool ksy;       // page number centred

        public Grid kxo = new Grid();
        public DocumentViewer kxv = new DocumentViewer();
        public FixedDocument kxw = new FixedDocument();
        public TextBlock kyc = new TextBlock();
        public List<FixedPage> kre = new List<FixedPage>();
        public int kvy;

        public OblaDex()
        {
            kyc.Visibility = Visibility.Collapsed;
            kxo.Children.Add(kxv);
            kxo.Children.Add(kyc);
            Content = kxo;
        }

        public void mln(byte languageCode) { }
        public void mlo(byte resultVersion) { }
        public void mlq(string paper) { }
        public void mmj(string colorScheme) { }
        public void mml(string fontScheme) { }
        public void mmp(string border) { }
        public void mmq(string astrologerName) { }
        public void lqx(short year) { }
        public void mls(int categoryNumber) { }
        public void mlt(int questionNumber) { }
        public void mlu(string questionText) { }
        public void mlv(byte[] planetIndexes) { }
        public void mlw(byte[] houseIndexes) { }
        public void mlp(string productName) { }
        public void mnc() { }
    }
}
