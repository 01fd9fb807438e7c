/*
 * At startup, an optional first command-line argument is taken as an order number, stored in
 * AppState and used to update that order's rows in FreeClientOrderDetails. A multi-value converter
 * returns the items of the first bound array minus the other bound values. A Label subclass
 * captures the mouse while the left button is held and reports its position or size as text,
 * chosen by its current cursor.
 */
namespace SolvoTix
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Button = System.Windows.Controls.Button;
    using Label = System.Windows.Controls.Label;
    using TextBox = System.Windows.Controls.TextBox;
    using UserControl = System.Windows.Controls.UserControl;

    #endregion

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public sealed partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Only the first argument is read. Convert.ToInt32 throws FormatException on
            // non-numeric text.
            if (e.Args.Length > 0)
            {
                AppState.OrderNumber = Convert.ToInt32(e.Args[0]);
                // Sets status to 3 on every row that carries this order number.
                string sql = "update FreeClientOrderDetails set status=3 where orderno=" + AppState.OrderNumber + "";
                LeoCalc.DBModule.GetExecuteNonQuery(sql, "LeoStar", false);
            }
        }
    }

    public sealed class ComboBoxItemSourceFilter : IMultiValueConverter
    {
        /// <summary>
        /// values[0] must be an object[], or the cast throws. Each later non-null value removes
        /// only its first equal occurrence from a new list. For example, {A,B,B} with A and B bound
        /// yields {B}, and the source array is left unchanged.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var result = new List<object>((object[])values[0]);
            foreach (var item in values.Skip(1))
            {
                if (item != null)
                {
                    result.Remove(item);
                }
            }
            return result;
        }

        /// <summary>
        /// The converter works one way only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class DraggableLabel : Label
    {
        static DraggableLabel()
        {
            // Makes the control look up Label's default style instead of a style of its own.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
               typeof(DraggableLabel), new FrameworkPropertyMetadata(typeof(Label)));
        }

        public event ItemChangedHandler Drag;
        public event ValueChangedHandler Resize;

        public Point _previousLocation = new Point();
        public Transform _previousTransform;

        protected void OnDrag(LabelDragArgs e)
        {
            if (Drag != null)
                Drag(this, e);
        }

        protected void OnResize(PageSizeEventArgs e)
        {
            if (Resize != null)
                Resize(this, e);
        }

        public override string ToString()
        {
            string sValue = String.Empty;
            // A NaN size means the label is auto-sized, so the rendered size is used instead.
            double ldValeur = double.IsNaN(Width) ? ActualWidth : Width;
            double lhValeur = double.IsNaN(Height) ? ActualHeight : Height;
            // Hand gives the top-left point relative to the window, SizeWE gives the width and
            // SizeNS the height. Any other cursor returns the Name alone.
            if (Cursor == Cursors.Hand)
            {
                Window parenteWindow = Window.GetWindow(this);
                Point lp = TranslatePoint(new Point(0, 0), parenteWindow);
                sValue = " : X = " + lp.X + ", Y = " + lp.Y;
            }
            else if (Cursor == Cursors.SizeWE)
            {
                sValue = " : Width2 = " + ldValeur;
            }
            else if (Cursor == Cursors.SizeNS)
            {
                sValue = " : Height2 = " + lhValeur;
            }
            return Name + sValue;
        }

        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            // With ClipToBounds off, returning null lets content draw outside the layout slot.
            if (!ClipToBounds)
                return null;

            return base.GetLayoutClip(layoutSlotSize);
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            // A drag that enters with the button already held keeps receiving mouse input.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                CaptureMouse();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            ReleaseMouseCapture();

            base.OnMouseLeave(e);
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Capturing on press sends mouse moves outside the label's bounds to it until the
            // button is released.
            CaptureMouse();

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();

            base.OnMouseLeftButtonUp(e);
        }
    }
}
