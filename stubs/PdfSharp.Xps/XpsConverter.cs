// Stand-in for the XPS to PDF converter of PdfSharp.Xps, which is not served here. It has the one
// member the client calls (saving a report as PDF) and refuses the conversion, so that job ends
// with the client's error dialog; the report itself stays available as XPS, to print or save.
using System;

namespace PdfSharp.Xps
{
  /// <summary>
  /// Converts XPS files to PDF (not available in this build).
  /// </summary>
  public static class XpsConverter
  {
    /// <summary>
    /// Would write the document docIndex of the XPS file as PDF; throws
    /// <see cref="NotSupportedException"/> here.
    /// </summary>
    public static void Convert(string xpsFilename, string pdfFilename, int docIndex)
    {
      throw new NotSupportedException("The conversion of XPS to PDF is not available in this build.");
    }
  }
}
