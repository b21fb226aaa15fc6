// Stand-in for the Winnovative HTML-to-PDF server client: it renders the page's text into a small valid PDF
// locally instead of asking the conversion server. It checks no licence key.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Winnovative.HtmlToPdfClient
{
    public enum PdfPageSize { A4, Letter }

    public enum PdfPageOrientation { Portrait, Landscape }

    public class PdfDocumentOptions
    {
        public PdfPageSize PdfPageSize { get; set; }
        public PdfPageOrientation PdfPageOrientation { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
    }

    public class HtmlToPdfConverter
    {
        public HtmlToPdfConverter(string serverIP, uint port)
        {
        }

        public string LicenseKey { get; set; }
        public int HtmlViewerWidth { get; set; }
        public int NavigationTimeout { get; set; }
        public int ConversionDelay { get; set; }
        public PdfDocumentOptions PdfDocumentOptions { get; } = new PdfDocumentOptions();

        /// <summary>
        /// The stub ignores baseUrl, HtmlViewerWidth, NavigationTimeout, ConversionDelay and
        /// RightMargin, and it puts all the text on one page with no wrapping. The real converter
        /// lays out the HTML with its styles and images and runs onto as many pages as it needs.
        /// </summary>
        public byte[] ConvertHtml(string html, string baseUrl)
        {
            string text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<(br|/p|/tr|/div|/h[1-6])[^>]*>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", " "));
            IEnumerable<string> lines = text.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0);
            float width = PdfDocumentOptions.PdfPageSize == PdfPageSize.A4 ? 595 : 612, height = PdfDocumentOptions.PdfPageSize == PdfPageSize.A4 ? 842 : 792;
            if (PdfDocumentOptions.PdfPageOrientation == PdfPageOrientation.Landscape)
                (width, height) = (height, width);

            var content = new StringBuilder("BT /F1 10 Tf 12 TL " + (PdfDocumentOptions.LeftMargin + 20) + " " + (height - PdfDocumentOptions.TopMargin - 30) + " Td\n");
            foreach (string line in lines)
                content.Append("(" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*\n");
            content.Append("ET");

            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " " + height + "] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + Encoding.GetEncoding(28591).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            // Characters outside Latin-1 turn into question marks here.
            return Encoding.GetEncoding(28591).GetBytes(pdf.ToString());
        }
    }
}
