/*
 * Groups standalone static extension helpers: sequence lookups and index searches, per-item
 * iteration, percentage and rounding math, conversions between WPF bitmaps, GDI+ bitmaps and
 * DataTables, visual-tree searches, key-press checks and a week-start date helper. The methods
 * share no state. A few build on one another: the key checks call IsBetween, and StartOfWeek calls
 * StartOfWeekForCulture. Several copy their input into an array or list before working, so a lazy
 * sequence is enumerated at that point.
 */
using SolvoTix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Xml.Linq;

///<summary>
///<para>Some easier to use predicate for LINQ</para>
///</summary>
public static class Extensions2
{
    /// <summary>
    /// Returns the first integer between the smallest and largest key that is not a key. Range(min,
    /// max - min) covers min through max - 1, so keys {1,2,4} give 1..3 and return 3. An empty
    /// dictionary makes Min throw, and a set of keys with no gap below the maximum leaves First
    /// nothing to return, so it throws too.
    /// </summary>
    public static int FirstMissingKey(this Dictionary<int, string> source)
    {
        int min = source.Keys.Min();
        int max = source.Keys.Max();
        return Enumerable.Range(min, max - min).Except(source.Keys).First();
    }

    public static string[] ParseXmlAttributes(this string node, string elementname)
    {
        // Wraps the fragment in a dummy root so a string holding several sibling elements parses
        // as one document. It then collects the named attribute from each top-level element in
        // document order, and elements lacking that attribute are skipped.
        return XElement.Parse("<r>" + node + "</r>").Elements().Attributes(elementname).Select(r => r.Value).ToArray();
    }

    public static string GetXamlAttributeValues(this object node, string elementname)
    {
        const string c_newline = "\n";
        // Serializes the object to XAML with XamlWriter, then gathers the named attribute from
        // each direct child element of the root and joins the values with newlines.
        return string.Join(c_newline, XElement.Parse(XamlWriter.Save(node)).Elements().Attributes(elementname).Select(r => r.Value).ToArray());
    }

    /// <summary>
    /// Delegates to ObjectTableMapper with no target table and no load option;
    /// ToDataTableWithOptions passes both through.
    /// </summary>
    public static DataTable ToDataTable<T>(this IEnumerable<T> query) { return new ObjectTableMapper<T>().ToDataTable(query, null, null); }

    public static DataTable ToDataTableWithOptions<T>(this IEnumerable<T> query, DataTable table, LoadOption? options) { return new ObjectTableMapper<T>().ToDataTable(query, table, options); }

    public static IEnumerable<T> ItemsByPosition<T>(this IEnumerable<T> src)
    {
        var arr = src.ToArray();
        // With fewer than ten items, each index from AngleTimeUtils.DigitOrder is shifted down by
        // the shortfall, so with seven items index 9 reads arr[6].
        if (arr.Length < 10) return AngleTimeUtils.DigitOrder.Select(index => arr[index - (10 - arr.Length)]);
        else return AngleTimeUtils.DigitOrder.Select(index => arr[index]);
    }

    //DEEP CLONE FUNCTION
    public static T DeepClone<T>(this T source)
    {
        // Round-trips the value through BinaryFormatter in memory to build a separate object
        // graph; every object reachable from the source must be serializable or Serialize throws.
        using (var stream = new MemoryStream())
        {
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, source);
            // Rewinding is required because Serialize leaves the position at the end of the
            // written data.
            stream.Position = 0L;
            return (T)formatter.Deserialize(stream);
        }
    }

    public static IEnumerable<T> SelectByIndices<T>(this IEnumerable<T> src, int[] indexes)
    {
        var arr = src.ToArray();
        // One index past the end makes the whole result empty rather than partial; an empty index
        // array makes Max throw.
        if (indexes.Max() >= arr.Length) return new T[] { };
        else return indexes.Select(index => arr[index]);
    }

    //FIND INDEXES
    public static int[] IndexesOf<T>(this IEnumerable<T> src, T instance) { return src.Select((r, index) => { if (r.Equals(instance)) return index; else return -1; }).Where(r => r != -1).ToArray(); }

    //FIND INDEXES OF INSTANCES
    public static int[] IndexesMatching<T>(this T[] src, Predicate<T> funcs)
    {
        // Each match reports its own position, so equal matches differ, e.g. {5,5} gives {0,1}.
        return src.Select((r, index) => funcs(r) ? index : -1).Where(r => r != -1).ToArray();
    }

    //RETURNS PARENT NAME OF NEAREST ANY TYPE OF CONTROL (CONTAINERS OFCOURSE)
    public static string GetVisualTypeName<T>(this DependencyObject control) where T : DependencyObject
    {
        // Climbs parents until it reaches a Control or the root. Any failure is shown in a message
        // box with this method's name, and the type name of wherever the climb stopped is still
        // returned.
        try { while (!(control is Control) && VisualTreeHelper.GetParent(control) != null) control = VisualTreeHelper.GetParent(control); }
        catch (Exception e) { MessageBox.Show(e.Message + " " + new StackFrame().GetMethod().Name); }
        return control.GetType().Name;
    }

    public static T FindChild<T>(this DependencyObject child) where T : DependencyObject
    {
        // Depth-first search: each child is tested before its own subtree is searched, so the
        // first match in visual-tree order is returned, or null if none matches.
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
        {
            DependencyObject _child = VisualTreeHelper.GetChild(child, i);
            if (_child != null && _child is T) return (T)_child;
            T childOfChild = _child.FindChild<T>();
            if (childOfChild != null) return childOfChild;
        }
        return null;
    }

    //RETURNS ANY TYPE OF CONTROL WITH GIVEN NAME
    public static T FindNamedChild<T>(this DependencyObject child, string _name) where T : DependencyObject
    {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
        {
            DependencyObject _child = VisualTreeHelper.GetChild(child, i);
            // A child matches only if it is a T and its Name equals the given name; otherwise its
            // subtree is searched before the next sibling.
            if (_child != null && _child is T && ((FrameworkElement)_child).Name == _name) return (T)_child;
            T childOfChild = _child.FindNamedChild<T>(_name);
            if (childOfChild != null) return childOfChild;
        }
        return null;
    }

    //RETURNS PARENT OF GIVEN PARENT CONTROL PARENTS
    public static T FindAncestor<T>(this DependencyObject child) where T : DependencyObject
    {
        // Moves up one parent per call and returns the nearest ancestor of type T, or null once
        // the root is passed without a match.
        DependencyObject _parent = VisualTreeHelper.GetParent(child);
        if (_parent != null)
        {
            if (_parent is T) return ((T)(_parent as object));
            T parentOfParent = _parent.FindAncestor<T>();
            if (parentOfParent != null) return parentOfParent;
        }
        return null;
    }

    public static DependencyObject GetRootVisual(this DependencyObject child)
    {
        DependencyObject _parent = VisualTreeHelper.GetParent(child);
        while (_parent != null)
        {
            DependencyObject grandParent = _parent.GetRootVisual();
            if (grandParent != null) return grandParent;
        }
        return child;
    }

    //RETURNS PARENT OF GIVEN CHILD PARENT CONTROL PARENTS
    public static T FindNamedAncestor<T>(this DependencyObject child, string _name) where T : DependencyObject
    {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
        {
            DependencyObject _parent = VisualTreeHelper.GetParent(child);
            if (_parent != null && _parent is T && ((FrameworkElement)_parent).Name == _name) return (T)_parent;
            T childOfChild = _parent.FindNamedAncestor<T>(_name);
            if (childOfChild != null) return childOfChild;
        }
        return null;
    }

    public static void ForEachItem<T>(this IEnumerable<T> query, Action<T> actions) { foreach (T obj in query) actions(obj); }

    public static void ForEachIndexed<T>(this IEnumerable<T> query, Action<T, int> actions)
    {
        int index = 0;
        // The index counts from zero in enumeration order and is passed alongside each item.
        foreach (T obj in query) actions(obj, index++);
    }

    public static void ForEachWhere<T>(this IEnumerable<T> query, Action<T, int> actions, Func<T, int, bool> predicates)
    {
        // Count() and ElementAt(i) run on every step, so a sequence that is not a list is
        // re-enumerated on each pass; the predicate and the action both receive the item's
        // position.
        for (int i = 0; i < query.Count(); i++)
        {
            T element = query.ElementAt(i);
            if (predicates(element, i)) actions(element, i);
        }
    }

    /// <summary>
    /// Reads the member name from a lambda such as () =&gt; obj.Prop; the body must be a member
    /// access, or the cast throws.
    /// </summary>
    public static string GetMemberName<T>(this Expression<Func<T>> property) { return ((MemberExpression)property.Body).Member.Name; }

    //ADVANCED CONTAINS
    public static bool IsIn<T>(this T source, T[] values)
    {
        // A null source is rejected up front with an explicit exception instead of being searched
        // for.
        if (source == null) throw new NullReferenceException("Souce is null");
        return values.Contains(source);
    }

    //INSERT ELEMENT INTO IENUMERABLE
    public static IEnumerable<T> InsertAt<T>(this IEnumerable<T> src, T element, int position)
    {
        // Works on a copied list, so the source is not changed; position must run from 0 to the
        // count, or Insert throws.
        var list = src.ToList();
        list.Insert(position, element);
        return list.AsEnumerable();
    }

    public static bool IsBetween<T1, T2, T3>(this T1 source, T2 first, T3 second)
      where T1 : IConvertible, IComparable
      where T2 : IConvertible, IComparable
      where T3 : IConvertible, IComparable
    {
        // Both bounds are converted to T1's type before comparing, so mixed types such as int and
        // double can be tested. Both ends are inclusive: 5.IsBetween(1, 5) is true.
        return source.CompareTo(first.ToType(typeof(T1), null)) >= 0 && source.CompareTo(second.ToType(typeof(T1), null)) <= 0;
    }

    //CHECKS TO IS KEY DIGIT
    public static bool IsNonNumericKey(this KeyEventArgs e) { return !e.Key.IsBetween(Key.D0, Key.D9) && !e.Key.IsBetween(Key.NumPad0, Key.NumPad9); }

    //TRYPARSE SHORTCUT
    public static bool IsInt(this string str) { return int.TryParse(str, out int _tempint); }

    //ADVANCED DIGIT VALIDATION
    public static bool IsNonNumericEditKey(this KeyEventArgs e) { return !e.Key.IsBetween(Key.D0, Key.D9) && !e.Key.IsBetween(Key.NumPad0, Key.NumPad9) && e.Key != Key.Oem1 && e.Key != Key.Back && e.Key != Key.Tab; }

    //CHECKS IF LAST TWO INSTANCES OF COLLECTION ARE EQUAL
    public static bool LastTwoEqual<T>(this IEnumerable<T> items)
    {
        var temp = items.ToArray();
        // Compares the last two elements with object.Equals; fewer than two elements puts an index
        // out of range.
        return Equals(temp[temp.Length - 1], temp[temp.Length - 2]);
    }

    //RETURNS PERCENTAGE OF IEnumerable<int>
    public static IEnumerable<int> ToPercentages(this IEnumerable<int> _src)
    {
        var sum = _src.Sum();
        // Integer division truncates each share, so {1,1,1} sums to 3 and gives {33,33,33}, which
        // totals below 100. An all-zero or empty input returns zeros of the same length instead of
        // dividing by zero.
        if (sum != 0) return _src.Select(r => r * 100 / sum);
        else return new int[_src.ToArray().Length];
    }

    public static IEnumerable<double> ToPercentages2(this IEnumerable<double> _src)
    {
        var sum = _src.Sum();
        // Floating-point form of ToPercentages, so shares are not truncated: {1,1,1} gives about
        // 33.33 each.
        if (sum != 0) return _src.Select(r => r / sum * 100);
        else return new double[_src.ToArray().Length];
    }

    public static IEnumerable<long> ToPercentages3(this IEnumerable<long> _src)
    {
        var sum = _src.Sum();
        // Long form of the integer percentages, with the same truncation and the same all-zero
        // handling.
        if (sum != 0) return _src.Select(r => r * 100 / sum);
        else return new long[_src.ToArray().Length];
    }

    /// <summary>
    /// Rounds up, so 7.PercentOf(10) is ceil(0.7) = 1.
    /// </summary>
    public static int PercentOf(this double value, double percentile) { return (int)Math.Ceiling(value * percentile / 100); }


    //RETURNS SPECIFIED PART OF STRING OBJECT OR EMPTY STRING
    public static string SafeSubstring(this string _src, int _start, int leng)
    {
        string substring = "";
        // Any out-of-range start or length, or a null source, returns an empty string instead of
        // an exception.
        try { substring = _src.Substring(_start, leng); }
        catch { }
        return substring;
    }

    //CONVERTS BITMAPSOURCE TO BITMAP
    public static System.Drawing.Bitmap ToBitmap(this BitmapSource source)
    {
        // Encodes the WPF image as BMP into memory and decodes it with GDI+. The decoded bitmap is
        // copied before the using blocks dispose of it, since a GDI+ Bitmap read from a stream
        // needs that stream open for its lifetime.
        using (MemoryStream Stream = new MemoryStream())
        {
            BitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            encoder.Save(Stream);
            using (var bitmap = new System.Drawing.Bitmap(Stream)) return new System.Drawing.Bitmap(bitmap);
        }
    }

    //CONVERTS DOUBLE[] TO DATATABLE
    public static DataTable ToDataTable(this double[] array)
    {
        // Builds a one-column table with a default column name and one row per value, in array
        // order.
        var converted = new DataTable();
        converted.Columns.Add();
        Array.ForEach(array, r => { converted.Rows.Add()[0] = r; });
        return converted;
    }

    //CONVERTS BITMAP TO BITMAPSOURCE
    public static BitmapSource ToBitmapSource(this System.Drawing.Bitmap source)
    {
        using (MemoryStream Stream = new MemoryStream())
        {
            source.Save(Stream, System.Drawing.Imaging.ImageFormat.Bmp);
            // Rewinds the stream so the decoder reads from the start of the BMP data just saved.
            Stream.Position = 0L;
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad reads the whole stream during EndInit, so the image stays valid after the
            // stream is disposed. Freeze then makes it usable from other threads.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = Stream;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }

    //MAX ELEMENT FUNCTIONS (IEnumerables)
    public static double GetRoundedMax(this IEnumerable<double> source, int ceiler)
    {
        // Rounds the maximum up to the next multiple of ceiler, so max 73 with ceiler 20 gives 80.
        // A zero maximum falls back to 100, and an empty source makes Max throw.
        double max = source.Max();
        if (max != 0) return Math.Ceiling(max / ceiler) * ceiler;
        else return 100;
    }

    public static double GetRoundedMaxOfSeries(this IEnumerable<double>[] source, int ceiler)
    {
        // Flattens all series first, so every series shares one rounded maximum.
        double max = source.SelectMany(r => r).Max();
        if (max != 0) return Math.Ceiling(max / ceiler) * ceiler;
        else return 100;
    }

    //LINQS ZIP (.NET4.0)
    public static IEnumerable<TResult> ZipWith<TFirst, TSecond, TResult>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second, Func<TFirst, TSecond, TResult> resultSelector)
    {
        // Yields lazily and stops at the end of the shorter sequence; both enumerators are
        // disposed even if the caller stops iterating early.
        using (IEnumerator<TFirst> enumerator1 = first.GetEnumerator())
            using (IEnumerator<TSecond> enumerator2 = second.GetEnumerator()) while (enumerator1.MoveNext() && enumerator2.MoveNext()) yield return resultSelector(enumerator1.Current, enumerator2.Current);
    }

    //UNIVERSAL WORKING DATE RANGES
    public static DateTime StartOfWeek(this DateTime _date) { return StartOfWeekForCulture(_date, System.Globalization.CultureInfo.CurrentCulture); }

    public static DateTime StartOfWeekForCulture(DateTime _date, System.Globalization.CultureInfo culture)
    {
        // The first day of the week comes from the given culture; StartOfWeek passes the current
        // culture.
        DayOfWeek fdow = culture.DateTimeFormat.FirstDayOfWeek;
        DateTime d = _date.Date;
        bool changeMonth = false;
        // The walk stops on the week's first day. When it runs into the month before, the 1st of
        // _date's month is returned instead, so the result never leaves that month.
        while (d.DayOfWeek != fdow && d.Month == _date.Month)
        {
            d = d.AddDays(-1);
            changeMonth = d.Month != _date.Month;
        }
        // With Sunday as first day, a Tuesday falling on the 2nd steps to the 1st and then into
        // the prior month. That sets changeMonth and ends the loop, and adding one day returns the
        // 1st.
        if (!changeMonth) return d;
        return d.AddDays(1);
    }

    //RESEARCH MENU GENDER FILTER FUNCTION
    public static string[] GetGenderNames(this ResearchGenderEnum gender)
    {
        // Male, Female and Both each map to their own single name. Any other value returns every
        // enum name except the last one declared.
        switch (gender)
        {
            case ResearchGenderEnum.Male:
            case ResearchGenderEnum.Female:
            case ResearchGenderEnum.Both: return new[] { gender.ToString() };
            default:
                var arr = Enum.GetNames(typeof(ResearchGenderEnum));
                return arr.Take(arr.Length - 1).ToArray();
        }
    }
}
