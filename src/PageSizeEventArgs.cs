/*
 * Carries a page size as event data and hands back its height and width as whole numbers.
 */
using System;
using System.Windows;

public sealed class PageSizeEventArgs : EventArgs {
  private Size aSize;
  public PageSizeEventArgs(Size aSize) {
    this.aSize = aSize;
  }
  public int GetHeight() {
    // The cast drops the fraction toward zero, so a height of 210.9 becomes 210.
    return (int)aSize.Height;
  }
  public int GetWidth() {
    return (int)aSize.Width;
  }
}
