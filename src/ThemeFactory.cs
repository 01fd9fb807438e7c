/*
 * Builds WPF styles from the shared AppState.ChartColorSetValue palette, supplies fixed short and
 * long filter label arrays, and loads package type names from a resource string. The loader
 * expands a localized entry through AppState.ExpandLocalizedSections, then reorders it by
 * AppState.RasiDisplayOrder.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Reflection;
using System.Runtime;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Runtime.ConstrainedExecution;
using System.Globalization;
using System.Data;
using System.Timers;
using System.Resources;

public sealed class ThemeFactory
{
    public ThemeFactory() { }

    internal static Style CalendarStyle()
    {
        // Builds a fresh Style and brushes on every call, so later changes to AppState.ChartColorSetValue
        // only show in styles built after them.
        Style style = new Style(typeof(System.Windows.Controls.Calendar));
        style.Setters.Add(new Setter(Control.ForegroundProperty, new SolidColorBrush(AppState.ChartColorSetValue.Color10)));
        style.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(AppState.ChartColorSetValue.Color9)));
        return style;
    }
    /// <summary>
    /// Uses palette colors 15 and 14, unlike the calendar's 10 and 9.
    /// </summary>
    internal static Style ControlStyle()
    {
        Style style = new Style(typeof(Control));
        style.Setters.Add(new Setter(Control.ForegroundProperty, new SolidColorBrush(AppState.ChartColorSetValue.Color15)));
        style.Setters.Add(new Setter(Control.BackgroundProperty, new SolidColorBrush(AppState.ChartColorSetValue.Color14)));
        return style;
    }
    /// <summary>
    /// Entries line up by index with LongFilterNames, so index 3 is "Hnd" here and "Hindi" there.
    /// </summary>
    internal static string[] ShortFilterNames()
    {
        return new string[]
        {
            "All",
            "Eng",
            "Eng like",
            "Hnd",
            "Hnd Like"
        };
    }
    internal static string[] LongFilterNames()
    {
        return new string[]
        {
            "All",
            "English",
            "English Like",
            "Hindi",
            "Hindi Like"
        };
    }
    internal static string[] LoadPackageTypeNames(ResourceManager resm)
    {
        string[] names = null;
        try
        {
            string[] expanded = AppState.ExpandLocalizedSections(resm.GetString("DBPackageTypeNm"), ref resm);
            names = new string[AppState.RasiDisplayOrder.Length];
            for (int i = 0; i < AppState.RasiDisplayOrder.Length; i++)
            {
                // RasiDisplayOrder holds 1-based positions, so a value of 1 picks expanded[0];
                // TrimStart with no characters strips leading whitespace.
                names[i] = expanded[AppState.RasiDisplayOrder[i] - 1].TrimStart(new char[0]);
            }
        }
        catch (Exception ex)
        {
            // Any failure, including an out-of-range order value, shows the message plus a method
            // name from the stack frame and returns null.
            MessageBox.Show(ex.Message + " " + new System.Diagnostics.StackFrame().GetMethod().Name);
        }
        return names;
    }
}
