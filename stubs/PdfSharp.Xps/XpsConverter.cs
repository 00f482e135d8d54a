// Stand-in for the XPS to PDF converter of PdfSharp.Xps, which is not served here. It has the one
// member the client calls (saving a report as PDF) and works from its input: it reads the fixed
// pages of the XPS file's document (System.IO.Packaging) and writes one PDF page of the same size
// per fixed page through PDFsharp, with the page's text runs (Glyphs: UnicodeString at
// OriginX/OriginY in FontRenderingEmSize, bold or italic as simulated, in its solid fill, under the
// render transforms of the enclosing canvases). Paths, images, clips and the embedded fonts are
// not drawn: the text is set in Arial from the fonts of Windows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace PdfSharp.Xps
{
  /// <summary>
  /// Converts XPS files to PDF (the text of their pages).
  /// </summary>
  public static class XpsConverter
  {
    private const string RelTypeFixedRepresentation = "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation";

    /// <summary>
    /// Writes the document docIndex of the XPS file as PDF, one page per fixed page.
    /// </summary>
    public static void Convert(string xpsFilename, string pdfFilename, int docIndex)
    {
      if (GlobalFontSettings.FontResolver == null && OperatingSystem.IsWindows())
        GlobalFontSettings.UseWindowsFontsUnderWindows = true;

      using (Package package = Package.Open(xpsFilename, FileMode.Open, FileAccess.Read))
      using (PdfDocument pdfDocument = new PdfDocument())
      {
        Uri uriRoot = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative),
          package.GetRelationshipsByType(RelTypeFixedRepresentation).First().TargetUri);
        Uri uriDocument = GetSources(package, uriRoot, "DocumentReference").ElementAt(docIndex);
        foreach (Uri uriPage in GetSources(package, uriDocument, "PageContent"))
        {
          XElement fixedPage = Read(package, uriPage);
          PdfPage page = pdfDocument.AddPage();
          // XPS measures in 1/96 inch, PDF in points (1/72 inch).
          page.Width = XUnit.FromPoint(ToDouble(fixedPage, "Width") * 0.75);
          page.Height = XUnit.FromPoint(ToDouble(fixedPage, "Height") * 0.75);
          using (XGraphics gfx = XGraphics.FromPdfPage(page))
          {
            gfx.ScaleTransform(0.75);
            foreach (XElement element in fixedPage.Elements())
              Draw(gfx, element);
          }
        }
        pdfDocument.Save(pdfFilename);
      }
    }

    /// <summary>
    /// The parts that the elements named nameElement of the part refer to by Source.
    /// </summary>
    private static IEnumerable<Uri> GetSources(Package package, Uri uriPart, string nameElement) =>
      Read(package, uriPart).Descendants().Where(element => element.Name.LocalName == nameElement)
        .Select(element => PackUriHelper.ResolvePartUri(uriPart, new Uri((string)element.Attribute("Source"), UriKind.Relative))).ToList();

    private static XElement Read(Package package, Uri uriPart)
    {
      using (Stream stream = package.GetPart(uriPart).GetStream(FileMode.Open, FileAccess.Read))
        return XDocument.Load(stream).Root;
    }

    /// <summary>
    /// Draws the element's text runs and those of its children, under its render transform.
    /// </summary>
    private static void Draw(XGraphics gfx, XElement element)
    {
      XGraphicsState state = gfx.Save();
      string transform = (string)element.Attribute("RenderTransform");
      if (transform != null && !transform.StartsWith("{"))
      {
        double[] m = transform.Split(',', ' ').Where(txt => txt.Length > 0).Select(txt => double.Parse(txt, CultureInfo.InvariantCulture)).ToArray();
        gfx.MultiplyTransform(new XMatrix(m[0], m[1], m[2], m[3], m[4], m[5]));
      }
      string text = (string)element.Attribute("UnicodeString");
      if (element.Name.LocalName == "Glyphs" && !string.IsNullOrEmpty(text))
      {
        // A leading "{}" escapes a text that begins with "{".
        text = text.StartsWith("{}") ? text.Substring(2) : text;
        string simulations = (string)element.Attribute("StyleSimulations") ?? "";
        XFontStyleEx style = (simulations.Contains("Bold") ? XFontStyleEx.Bold : XFontStyleEx.Regular) |
                             (simulations.Contains("Italic") ? XFontStyleEx.Italic : XFontStyleEx.Regular);
        XFont font = new XFont("Arial", ToDouble(element, "FontRenderingEmSize"), style);
        string fill = (string)element.Attribute("Fill");
        // Only a solid fill "#AARRGGBB" or "#RRGGBB" gives a colour; any other brush draws black.
        XBrush brush = fill != null && fill.StartsWith("#") && (fill.Length == 7 || fill.Length == 9) ?
          new XSolidBrush(XColor.FromArgb((int)System.Convert.ToUInt32((fill.Length == 7 ? "FF" : "") + fill.Substring(1), 16))) : XBrushes.Black;
        gfx.DrawString(text, font, brush, ToDouble(element, "OriginX"), ToDouble(element, "OriginY"), XStringFormats.BaseLineLeft);
      }
      foreach (XElement child in element.Elements())
        Draw(gfx, child);
      gfx.Restore(state);
    }

    private static double ToDouble(XElement element, string nameAttribute) =>
      double.Parse((string)element.Attribute(nameAttribute) ?? "0", CultureInfo.InvariantCulture);
  }
}
