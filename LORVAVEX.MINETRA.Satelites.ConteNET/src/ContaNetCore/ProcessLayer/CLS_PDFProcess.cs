/*
 * Reads PDF pages into positioned words and lines with PdfPig, and writes copies of PDFs with text
 * drawn over them with PDFsharp. ReadLines groups words into lines and gives boxes in bottom-up
 * page points. The Y, top and bottom values that WriteMarks receives use that same system, and
 * Draw flips them for PDFsharp's top-down drawing surface. WriteMarks installs
 * CLS_MachineFontResolver once, so PDFsharp can find TrueType files in the machine's font folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.ProcessLayer
{
    /// <summary>Una palabra de un PDF con su caja (puntos, origen abajo a la izquierda).</summary>
    public class CLS_PDFWord
    {
        public string Text;
        public double Left, Bottom, Right, Top;
    }

    /// <summary>Un renglón de una página: sus palabras de izquierda a derecha.</summary>
    public class CLS_PDFLine
    {
        public int Page;
        public List<CLS_PDFWord> Words = new List<CLS_PDFWord>();
        /// <summary>
        /// Words are joined with single spaces, so this text is rebuilt from the words and does not
        /// keep the page's original spacing.
        /// </summary>
        public string Text { get { return string.Join(" ", Words.Select(w => w.Text)); } }
        /// <summary>
        /// Min and Max throw on an empty Words list; ReadLines only builds lines from groups that
        /// hold at least one word.
        /// </summary>
        public double Left { get { return Words.Min(w => w.Left); } }
        public double Right { get { return Words.Max(w => w.Right); } }
        public double Bottom { get { return Words.Min(w => w.Bottom); } }
        public double Top { get { return Words.Max(w => w.Top); } }
    }

    /// <summary>Texto con su mejor posición dibujado sobre una página.</summary>
    public class CLS_PDFDrawing
    {
        public int Page;
        public string Text;
        public double X, Y;
        public string FontName;
        public double FontSize;
        public bool Bold, Italic, Underline, Strikeout;
        /// <summary>
        /// A color value of 0 turns off that part of the drawing in Draw, except TextColor, where 0
        /// falls back to red.
        /// </summary>
        public int TextColor, HighlightColor, BackgroundColor, RowUnderlineColor;
        /// <summary>
        /// The row box comes from the search result and is used only for the background rectangle
        /// and the underline.
        /// </summary>
        public double LineLeft, LineRight, LineBottom, LineTop;
    }

    /// <summary>Lectura de PDFs con posiciones (PdfPig) y escritura de marcas sobre ellos (PDFsharp).</summary>
    public static class CLS_PDFProcess
    {
        public static List<CLS_PDFLine> ReadLines(string path)
        {
            List<CLS_PDFLine> lines = new List<CLS_PDFLine>();
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(path))
            {
                foreach (Page page in document.GetPages())
                {
                    // Words whose rounded bottoms match share a line, and lines are ordered from
                    // the top of the page down. Bottoms of 100.4 and 100.6 round to 100 and 101,
                    // so such words land on separate lines.
                    foreach (var group in page.GetWords().GroupBy(w => Math.Round(w.BoundingBox.Bottom)).OrderByDescending(g => g.Key))
                    {
                        // PdfPig numbers pages from 1, which is the numbering that WriteMarks and
                        // the page sets use.
                        CLS_PDFLine line = new CLS_PDFLine() { Page = page.Number };
                        foreach (Word word in group.OrderBy(w => w.BoundingBox.Left))
                            line.Words.Add(new CLS_PDFWord() { Text = word.Text, Left = word.BoundingBox.Left, Bottom = word.BoundingBox.Bottom, Right = word.BoundingBox.Right, Top = word.BoundingBox.Top });
                        lines.Add(line);
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// Copia las páginas pedidas (todas si pages es null) del PDF a target con los textos dibujados.
        /// </summary>
        public static int WriteMarks(string source, string target, List<CLS_PDFDrawing> drawings, ICollection<int> pages)
        {
            // The resolver is a process-wide setting, so it is installed only when none is set
            // yet.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new CLS_MachineFontResolver();
            // Import mode is needed so pages of this document can be added to the new output
            // document.
            using (PdfSharp.Pdf.PdfDocument input = PdfReader.Open(source, PdfDocumentOpenMode.Import))
            using (PdfSharp.Pdf.PdfDocument output = new PdfSharp.Pdf.PdfDocument())
            {
                for (int number = 1; number <= input.PageCount; number++)
                {
                    if (pages != null && !pages.Contains(number))
                        continue;
                    // input.Pages is zero-based while number is one-based, hence number - 1.
                    PdfPage page = output.AddPage(input.Pages[number - 1]);
                    // Append draws over the copied page content instead of replacing it.
                    using (XGraphics graphics = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        // The page height flips bottom-up PDF coordinates into PDFsharp's top-down
                        // ones.
                        double height = page.Height.Point;
                        // Drawings for pages that were skipped are never used.
                        foreach (CLS_PDFDrawing drawing in drawings.Where(d => d.Page == number))
                            Draw(graphics, height, drawing);
                    }
                }
                // The count is the number of pages copied, which can be fewer than the source when
                // pages is given.
                int count = output.PageCount;
                output.Save(target);
                return count;
            }
        }

        static XColor Color(int argb, int alpha)
        {
            // Only the RGB part of the stored ARGB value is kept, and the caller's alpha replaces
            // the stored one.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(argb);
            return XColor.FromArgb(alpha, color.R, color.G, color.B);
        }

        static void Draw(XGraphics graphics, double pageHeight, CLS_PDFDrawing d)
        {
            XFontStyleEx style = (d.Bold ? XFontStyleEx.Bold : 0) | (d.Italic ? XFontStyleEx.Italic : 0) | (d.Underline ? XFontStyleEx.Underline : 0) | (d.Strikeout ? XFontStyleEx.Strikeout : 0);
            XFont font = new XFont(d.FontName ?? "Arial", d.FontSize > 0 ? d.FontSize : 10, style);
            XSize size = graphics.MeasureString(d.Text, font);
            // On a 792-point page, a Y of 100 gives a baseline at 692 from the top. The
            // highlight's top is placed 0.8 of the text height above the baseline.
            double baseLine = pageHeight - d.Y, top = baseLine - size.Height * 0.8;
            // The layers go background, underline, highlight, then text, so the text stays
            // readable over the fills. The background pads the row box by 2 points on each side.
            if (d.BackgroundColor != 0)
                graphics.DrawRectangle(new XSolidBrush(Color(d.BackgroundColor, 90)), d.LineLeft - 2, pageHeight - d.LineTop - 2, d.LineRight - d.LineLeft + 4, d.LineTop - d.LineBottom + 4);
            // The underline lies 2 points below the row's bottom; in top-down coordinates that is
            // + 2.
            if (d.RowUnderlineColor != 0)
                graphics.DrawLine(new XPen(Color(d.RowUnderlineColor, 255), 1), d.LineLeft, pageHeight - d.LineBottom + 2, d.LineRight, pageHeight - d.LineBottom + 2);
            if (d.HighlightColor != 0)
                graphics.DrawRectangle(new XSolidBrush(Color(d.HighlightColor, 120)), d.X, top, size.Width, size.Height);
            // A TextColor of 0 is drawn in red, the same default that CLS_Mark uses.
            graphics.DrawString(d.Text, font, new XSolidBrush(Color(d.TextColor == 0 ? System.Drawing.Color.Red.ToArgb() : d.TextColor, 255)), new XPoint(d.X, baseLine), XStringFormats.BaseLineLeft);
        }
    }

    /// <summary>Toma las fuentes TrueType instaladas en la máquina; sin la pedida, la primera sans.</summary>
    class CLS_MachineFontResolver : IFontResolver
    {
        /// <summary>
        /// GetFolderPath can return an empty string on some platforms; such entries and missing
        /// folders are filtered out below.
        /// </summary>
        static readonly string[] Folders = { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };
        /// <summary>
        /// The files are found once per resolver and sorted by path, so the same request always
        /// gets the same file.
        /// </summary>
        readonly List<string> Files = Folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f))
            .SelectMany(f => Directory.GetFiles(f, "*.ttf", SearchOption.AllDirectories)).OrderBy(f => f).ToList();

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Spaces are removed and the name is lowered before matching file names, so "Times New
            // Roman" is matched as "timesnewroman".
            string family = familyName.Replace(" ", "").ToLowerInvariant();
            IEnumerable<string> candidates = Files.Where(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant().StartsWith(family));
            // When no file starts with the family name, the DejaVu Sans or Liberation Sans files
            // are tried next, and after that every file.
            if (!candidates.Any()) candidates = Files.Where(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant().StartsWith("dejavusans") || Path.GetFileNameWithoutExtension(f).ToLowerInvariant().StartsWith("liberationsans"));
            if (!candidates.Any()) candidates = Files;
            string wanted = isBold && isItalic ? "bolditalic|boldoblique" : isBold ? "bold" : isItalic ? "italic|oblique" : "";
            // The style is matched on the file-name suffix after the last dash. Bold "DejaVu Sans"
            // picks "DejaVuSans-Bold.ttf". Without a suffix match, the candidate with the shortest
            // path wins, so bold "Arial" with only arial.ttf and arialbd.ttf gets arial.ttf.
            string file = candidates.FirstOrDefault(f => Suffix(f) == wanted.Split('|')[0] || (wanted.Contains("|") && Suffix(f) == wanted.Split('|')[1]))
                ?? candidates.OrderBy(f => f.Length).First();
            return new FontResolverInfo(file);
        }

        static string Suffix(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file).ToLowerInvariant();
            int dash = name.LastIndexOf('-');
            // "DejaVuSans-BoldOblique" gives "boldoblique", and a name without a dash gives "",
            // which is the suffix a regular face is matched on.
            return dash < 0 ? "" : name.Substring(dash + 1);
        }

        /// <summary>
        /// faceName is the file path that ResolveTypeface put in FontResolverInfo, so the font's
        /// bytes are read straight from that path.
        /// </summary>
        public byte[] GetFont(string faceName) { return File.ReadAllBytes(faceName); }
    }
}
