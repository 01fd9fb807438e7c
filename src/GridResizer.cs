/*
 * Nudges the sizes of WPF Grid tracks by one pixel per call, in the direction of a drag vector.
 * One track grows by a pixel and a neighbouring track shrinks by a pixel, so the pair's total size
 * stays the same. The dominant axis of the delta decides whether columns or rows change. The sign
 * of that component is kept in static fields and read back through the accessor pair just below
 * the write.
 */
using System;
using System.Windows;
using System.Windows.Controls;

internal sealed class GridResizer
{
	/// <summary>
	/// Static, so a single value is shared by every grid and every call. It holds only the
	/// direction from the most recent horizontal call; movingUp does the same for vertical calls.
	/// </summary>
	private static bool movingLeft;

	private static bool movingUp;

	public static bool GetMovingLeft()
	{
		return GridResizer.movingLeft;
	}

	public static void SetMovingLeft(bool value)
	{
		GridResizer.movingLeft = value;
	}

	public static bool GetMovingUp()
	{
		return GridResizer.movingUp;
	}

	public static void SetMovingUp(bool value)
	{
		GridResizer.movingUp = value;
	}

	/// <summary>
	/// NaN gives true as well as zero and negatives, because !(NaN &gt; 0) is true, so a zero or
	/// NaN component counts as left or up.
	/// </summary>
	public static bool IsNonPositive(double value)
	{
		return !(value > 0.0);
	}

    /// <summary>
    /// The size of delta does not matter, only its sign. Each call changes sizes by exactly one
    /// pixel. rowCount and columnCount are track counts, and the span arguments widen the step to
    /// the neighbour track.
    /// </summary>
    public static void ResizeGridTracks(Vector delta, Grid grid, int row, int column, int rowCount, int columnCount, int columnSpan, int rowSpan)
    {
        int currentColumn = column;
        int currentRow = row;
        int lastColumn = columnCount;
        int lastRow = rowCount;
        int span = 1;
        // When |X| equals |Y| the vertical branch runs, so a diagonal drag of (3, 3) resizes rows.
        if (Math.Abs(delta.X) > Math.Abs(delta.Y))
        {
            GridResizer.SetMovingLeft(GridResizer.IsNonPositive(delta.X));
            if (GridResizer.GetMovingLeft())
            {
                if (columnSpan > 1)
                {
                    span = columnSpan;
                }
                // This checks that index currentColumn + span exists. With columnCount 4 and span
                // 1, column 2 gives 2+1+1=4<=4 and uses column 3 as the neighbour. Column 3 gives
                // 5>4, so the else branch uses column 2 instead.
                if (currentColumn + span + 1 <= lastColumn)
                {
                    // A track is shrunk only while it is wider than one pixel, so its width never
                    // drops to zero or below.
                    if (grid.ColumnDefinitions[currentColumn + span].ActualWidth - 1.0 > 0.0)
                    {
                        // Writing a Pixel GridLength replaces any Star or Auto sizing on both
                        // tracks with fixed values taken from their current rendered size.
                        grid.ColumnDefinitions[currentColumn].Width = new GridLength(grid.ColumnDefinitions[currentColumn].ActualWidth + 1.0, GridUnitType.Pixel);
                        grid.ColumnDefinitions[currentColumn + span].Width = new GridLength(Math.Abs(grid.ColumnDefinitions[currentColumn + span].ActualWidth - 1.0), GridUnitType.Pixel);
                    }
                }
                else
                {
                    // At the far edge with column 0 and no neighbour before it, the index
                    // currentColumn - span would be negative, so the resize is skipped.
                    if (currentColumn - span >= 0 && grid.ColumnDefinitions[currentColumn].ActualWidth - 1.0 > 0.0)
                    {
                        grid.ColumnDefinitions[currentColumn].Width = new GridLength(Math.Abs(grid.ColumnDefinitions[currentColumn].ActualWidth - 1.0), GridUnitType.Pixel);
                        grid.ColumnDefinitions[currentColumn - span].Width = new GridLength(grid.ColumnDefinitions[currentColumn - span].ActualWidth + 1.0, GridUnitType.Pixel);
                        return;
                    }
                }
            }
            else
            {
                if (columnSpan > 1)
                {
                    span = columnSpan;
                }
                if (currentColumn + span + 1 <= lastColumn)
                {
                    // Moving right reverses the pair: the current column gives up a pixel and the
                    // column after the span gains it.
                    if (grid.ColumnDefinitions[currentColumn].ActualWidth - 1.0 > 0.0)
                    {
                        grid.ColumnDefinitions[currentColumn].Width = new GridLength(Math.Abs(grid.ColumnDefinitions[currentColumn].ActualWidth - 1.0), GridUnitType.Pixel);
                        grid.ColumnDefinitions[currentColumn + span].Width = new GridLength(grid.ColumnDefinitions[currentColumn + span].ActualWidth + 1.0, GridUnitType.Pixel);
                    }
                }
                else
                {
                    // Here the shrinking track is the one before the span, so the size check moves
                    // to index currentColumn - span.
                    if (currentColumn - span >= 0 && grid.ColumnDefinitions[currentColumn - span].ActualWidth - 1.0 > 0.0)
                    {
                        grid.ColumnDefinitions[currentColumn].Width = new GridLength(grid.ColumnDefinitions[currentColumn].ActualWidth + 1.0, GridUnitType.Pixel);
                        grid.ColumnDefinitions[currentColumn - span].Width = new GridLength(Math.Abs(grid.ColumnDefinitions[currentColumn - span].ActualWidth - 1.0), GridUnitType.Pixel);
                        return;
                    }
                }
            }
        }
        else
        {
            // The rows follow the same four-way pattern as columns. Up plays the role of left: the
            // current row grows at the expense of the row after the span.
            GridResizer.SetMovingUp(GridResizer.IsNonPositive(delta.Y));
            if (rowSpan > 1)
            {
                span = rowSpan;
            }
            if (GridResizer.GetMovingUp())
            {
                if (currentRow + span + 1 <= lastRow)
                {
                    if (grid.RowDefinitions[currentRow + span].ActualHeight - 1.0 > 0.0)
                    {
                        grid.RowDefinitions[currentRow].Height = new GridLength(grid.RowDefinitions[currentRow].ActualHeight + 1.0, GridUnitType.Pixel);
                        grid.RowDefinitions[currentRow + span].Height = new GridLength(Math.Abs(grid.RowDefinitions[currentRow + span].ActualHeight - 1.0), GridUnitType.Pixel);
                        return;
                    }
                }
                else
                {
                    // rowSpan equal to rowCount means the element covers every row, so there is no
                    // neighbour row to trade height with and nothing changes.
                    if (rowSpan != lastRow && currentRow - span >= 0 && grid.RowDefinitions[currentRow].ActualHeight - 1.0 > 0.0)
                    {
                        grid.RowDefinitions[currentRow].Height = new GridLength(Math.Abs(grid.RowDefinitions[currentRow].ActualHeight - 1.0), GridUnitType.Pixel);
                        grid.RowDefinitions[currentRow - span].Height = new GridLength(grid.RowDefinitions[currentRow - span].ActualHeight + 1.0, GridUnitType.Pixel);
                        return;
                    }
                }
            }
            else
            {
                if (rowSpan > 1)
                {
                    span = rowSpan;
                }
                if (currentRow + span + 1 <= lastRow)
                {
                    if (grid.RowDefinitions[currentRow].ActualHeight - 1.0 > 0.0)
                    {
                        // Moving down shrinks the current row and grows the row after the span,
                        // provided the current row is taller than one pixel.
                        grid.RowDefinitions[currentRow].Height = new GridLength(Math.Abs(Math.Abs(grid.RowDefinitions[currentRow].ActualHeight - 1.0)), GridUnitType.Pixel);
                        grid.RowDefinitions[currentRow + span].Height = new GridLength(grid.RowDefinitions[currentRow + span].ActualHeight + 1.0, GridUnitType.Pixel);
                        return;
                    }
                }
                else
                {
                    // This is the last-row case when moving down. Height moves from the row before
                    // the span to the current row.
                    if (rowSpan != lastRow && currentRow - span >= 0 && grid.RowDefinitions[currentRow - span].ActualHeight - 1.0 > 0.0)
                    {
                        grid.RowDefinitions[currentRow].Height = new GridLength(grid.RowDefinitions[currentRow].ActualHeight + 1.0, GridUnitType.Pixel);
                        grid.RowDefinitions[currentRow - span].Height = new GridLength(Math.Abs(grid.RowDefinitions[currentRow - span].ActualHeight - 1.0), GridUnitType.Pixel);
                    }
                }
            }
        }
    }
}
