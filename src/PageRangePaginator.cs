using System;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;

/// <summary>
/// Presents pages PageFrom..PageTo of the wrapped paginator as pages 0..n-1, so a range of 3..5
/// gives PageCount 3 and GetPage(0) returns source page 2.
/// </summary>
public sealed class PageRangePaginator : DocumentPaginator {
  private int PageBegin; //First pagenumber to print (zero-based)
  private int PageEnd;   //Last pagenumber to print (zero-based)
  private DocumentPaginator DocumentPaginator;

  public PageRangePaginator(DocumentPaginator Paginator, PageRange aPageRange) {
    // PageRange is one-based; subtracting 1 aligns it with the zero-based indexes GetPage expects.
    PageBegin = aPageRange.PageFrom - 1;
    PageEnd   = aPageRange.PageTo   - 1;
    DocumentPaginator = Paginator;
    // Clamps the end to the last existing page, so a range running past the document is cut short.
    PageEnd = Math.Min(PageEnd, DocumentPaginator.PageCount - 1);
  }

  public override DocumentPage GetPage(int Index) {
    return DocumentPaginator.GetPage(Index + PageBegin);
  }

  public override bool IsPageCountValid {
    get { return true; }
  }

  public override int PageCount {
    get {
      // Checked against the current source count on every read.
      if (PageBegin > DocumentPaginator.PageCount - 1) return 0;  // PageBegin was out of document pagerange
      if (PageBegin > PageEnd) return 0;                          // PageRange was empty or invalid. Empty PageRange is ofcourse allowed.
      return PageEnd - PageBegin + 1;
    }
  }

  public override Size PageSize {
    get { return DocumentPaginator.PageSize; }
    set { DocumentPaginator.PageSize = value; }
  }

  public override IDocumentPaginatorSource Source {
    get { return DocumentPaginator.Source; }
  }
}
