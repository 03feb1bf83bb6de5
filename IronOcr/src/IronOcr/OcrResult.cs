using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ImageMagick;
using System.Text;
namespace IronOcr
{
    /// <summary>
    /// Represents the data returned from an OCR Read
    /// </summary>
	public class OcrResult
	{
        public OcrResult() { }

        #region Public Methods

        /// <summary>
        /// Saves the Text of the result to a file.
        /// </summary>
        public void SaveAsTextFile(string FilePath)
        {
            // File.WriteAllText creates or overwrites the file and writes UTF-8 without a byte
            // order mark. The text comes from Text, so without a valid licence this can throw or
            // save shortened text.
            File.WriteAllText(FilePath, this.Text);
        }
        #endregion


        #region Public Attributes

        /// <summary>
        /// The most common font of the Pages.
        /// </summary>
		public string FontName
        {
            get
            {
                try
                {
                    // No pages gives a null group from FirstOrDefault, so First() throws
                    // NullReferenceException, and the catch turns that into null. When counts tie,
                    // OrderByDescending is stable, so the value met first wins.
                    return (PageList.Select(x => x.FontName).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).First();
                }
                catch
                {
                    // Returned for no pages, and for any exception thrown while the page font
                    // names are read.
                    return null;
                }
            }
        }

        /// <summary>
        /// The most common font Size of the Pages.
        /// </summary>
        public double FontSize
        {
            get
            {
                try
                {
                    // Same pattern as FontName: no pages makes the null group throw, and the catch
                    // returns 0.
                    return (PageList.Select(x => x.FontSize).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).First();
                }
                catch
                {
                    return 0;
                }
            }

        }

		/// <summary>
        /// String value of all characters read from an Image.
        /// </summary>
		public string Text
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Each page is followed by four line breaks, which leaves three blank lines
				// between pages. Trim below removes the breaks after the last page.
				foreach (OcrPage P in this.PageList)
				{
					stringBuilder.Append(P.Text);
					stringBuilder.AppendLine();
					stringBuilder.AppendLine();
					stringBuilder.AppendLine();
					stringBuilder.AppendLine();
				}

				// Trim also strips leading whitespace of the first page and trailing whitespace of
				// the last.
				string returnVal = stringBuilder.ToString().Trim();

				// When License.aim() returns false, the text is either refused or cut to a length
				// that changes with the clock.
				if (!License.aim())
				{
					// len runs from 1 to 333. For example, Millisecond 500 gives 500 % 333 = 167,
					// so len is 168. Millisecond 10 gives len 11.
					int len = 1 + (DateTime.Now.Millisecond) % 333;
					// A short len means no text is returned at all. The read throws whenever
					// Millisecond % 333 is below 29.
					if (len < 30)
					{
						throw new Exception(_jh3k57jkjsa.asa2583());
					}
					// Text no longer than len is returned whole. Longer text keeps its first len
					// characters and then gets the two appended strings.
					if (returnVal.Length > len)
					{
						returnVal = returnVal.Substring(0, len) + _jh3k57jkjsa.asa2581() + Environment.NewLine + Environment.NewLine + _jh3k57jkjsa.asa2583();
					}
				}

				return returnVal;
			}
		}

        /// <summary>
        /// String value of all characters read from an Image.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        /// <summary>
        /// Barcodes discovered on all pages of the image.
        /// </summary>
        public OcrBarcode[] Barcodes
        {
            get
            {
        		// The licence check runs before any page is read, so an unlicensed call always
        		// throws, even when there are no barcodes.
        		if (!License.aim()) throw new Exception( _jh3k57jkjsa.asa2583() );
                // The barcodes are collected in page order, then in each page's own list order.
                // The result is a new array, while the Barcode objects themselves are shared.
                List<OcrBarcode> bcList = new List<OcrBarcode>();
                foreach (OcrPage page in PageList)
                {
                    bcList.AddRange(page.Barcodes);
                }
                return bcList.ToArray();
            }
        }

        /// <summary>
        /// Pages of text discovered from the image. Only populated for Multi Page Tiff images and PDF files. 
        /// This is to allow per page processing, status reports etc. 
        /// </summary>
        public List<OcrPage> Pages
        {
            get
            {

        		if (!License.aim()) throw new Exception( _jh3k57jkjsa.asa2583() );
                // This returns the live PageList, not a copy. Adding or removing pages through it
                // changes this result.
                return PageList;
            }
        }


        internal List<OcrPage> PageList = new List<OcrPage>();

        #endregion


        #region Nested type: OcrPage

        /// <summary>
        /// A region from layout analysis. An OcrParagraph refers to its region through Block.
        /// </summary>
        internal sealed class LayoutBlock
        {
            internal OcrPage OwnerPage;
            public Rectangle Bounds;
            public double Rotation;
            internal string Script;
            internal string Label;
            public int Index;
        }

        /// <summary>
        /// A barcode found on one page. Image and PageNumber read through OwnerPage, so OwnerPage
        /// must be set before either is used.
        /// </summary>
        public class OcrBarcode
        {
            internal OcrPage OwnerPage;

            /// <summary>
            /// The area of an image a barcode was located - X,Y,Width,Height property values are in pixels
            /// </summary>
            public Rectangle Location;

            /// <summary>
            /// Format / Encoding of the BarCode
            /// </summary>
            public BarcodeFormat Format;

            /// <summary>
            /// String value of the BarCode
            /// </summary>
            public String Value;

            /// <summary>
            /// Sequence number of the barcode.
            /// </summary>
            public int BarcodeNumber;

            /// <summary>
            /// Width in pixels.
            /// </summary>
            public int Width { get { return Location.Width; } }

            /// <summary>
            /// Height in pixels.
            /// </summary>
            public int Height { get { return Location.Height; } }

            /// <summary>
            /// X Pixel Value.
            /// </summary>
            public int X { get { return Location.X; } }

            /// <summary>
            /// Y Pixel Value.
            /// </summary>
            public int Y { get { return Location.Y; } }

            /// <summary>
            /// A cropped GdiPlus Bitmap image of the Barcode location from the Image.
            /// </summary>
            public Bitmap Image { get { return OwnerPage.CropImage(Location); } }

            /// <summary>
            /// Page number of the page within the OCR'd image - Barcodes can range from page 0 - n + 1
            /// </summary>
            public int PageNumber
            {
                get
                {
                    return OwnerPage.PageNumber;
                }
            }

            /// <summary>
            /// Unique identifier to this specific object in an OCR Read.
            /// </summary>
            public string OcrObjectId
            {
                get
                {
                    // The page number and BarcodeNumber are joined by strings from _jh3k57jkjsa.
                    // The id is unique only if BarcodeNumber is unique within its page.
                    return _jh3k57jkjsa.asa2545() + OwnerPage.PageNumber + _jh3k57jkjsa.asa2544() + BarcodeNumber;
                }
            }

            public override string ToString() { return Value; }

            /// <summary>
            /// Each value is a distinct power of two. 64 and 65536 are not assigned.
            /// </summary>
            public enum BarcodeFormat { Aztec = 1, CodaBar = 2, Code39 = 4, Code93 = 8, Code128 = 16, DataMatrix = 32, EAN13 = 128, ITF = 256, MaxiCode = 512, PDF417 = 1024, QRCode = 2048, Rss14 = 4096, RssExpanded = 8192, UPCA = 16384, UPCE = 32768, MSI = 131072, Plessey = 262144, IMB = 524288 }
        }

        /// <summary>
        /// A single recognised character. Its Location is in pixels of the page's original image,
        /// the same space CropImage uses.
        /// </summary>
        public class OcrCharacter
        {
            internal OcrPage OwnerPage;

            /// <summary>
            /// The area of an image where a character was located. X,Y,Width,Height property values are in pixels.
            /// </summary>
            public Rectangle Location;

            /// <summary>
            /// The Tesseract OCR Engines estimate of the accuracy of a Character in the Text - Range 0.0-100.0
            /// </summary>
            public double Confidence;

            /// <summary>
            /// The character itself.
            /// </summary>
            public string Text;

            /// <summary>
            /// Order position within a word.
            /// </summary>
            internal int CharacterIndex;

            /// <summary>
            /// Paragraph of the current Paragraph within the OCR'd image - Paragraphs can range from 0 - n + 1.
            /// </summary>
            public int ParagraphNumber;

            /// <summary>
            /// Line Number of the current Line within the OCR'd image - Lines can range from 0 - n + 1.
            /// </summary>
            public int LineNumber;

            /// <summary>
            /// Word Number of the current Word within the OCR'd image - Words can range from 0 - n + 1.
            /// </summary>
            public int WordNumber;

            /// <summary>
            /// Character Number of the current Charcater within the OCR'd image - Characters can range from 0 - n + 1.
            /// </summary>
            public int CharacterNumber;

            /// <summary>
            /// Width in pixels.
            /// </summary>
            public int Width { get { return Location.Width; } }

            /// <summary>
            /// Height in pixels.
            /// </summary>
            public int Height { get { return Location.Height; } }

            /// <summary>
            /// X Pixel Value.
            /// </summary>
            public int X { get { return Location.X; } }

            /// <summary>
            /// Y Pixel Value.
            /// </summary>
            public int Y { get { return Location.Y; } }

            /// <summary>
            /// A cropped GdiPlus Bitmap image of the Character location from the Image.
            /// </summary>
            public Bitmap Image { get { return OwnerPage.CropImage(Location); } }

            /// <summary>
            /// Unique identifier to this specific object in an OCR Read.
            /// </summary>
            public string OcrObjectId
            {
                get
                {
                    // The id is built from page, paragraph, line, word and character numbers in
                    // that order. CharacterIndex is not part of it.
                    return _jh3k57jkjsa.asa2579() + OwnerPage.PageNumber + _jh3k57jkjsa.asa2544() + ParagraphNumber + _jh3k57jkjsa.asa2544() + LineNumber + _jh3k57jkjsa.asa2544() + WordNumber + _jh3k57jkjsa.asa2544() + CharacterNumber;
                }
            }

            public override string ToString() { return this.Text; }

            /// <summary>
            /// Page number of the page within the OCR'd image.
            /// </summary>
            public int PageNumber { get { return OwnerPage.PageNumber; } }
        }

        /// <summary>
        /// A line of words in reading order. Text and ToString are built from Words each time they
        /// are called.
        /// </summary>
        public class OcrLine
        {
            internal OcrPage OwnerPage;

            /// <summary>
            /// The area of an image where a line was located. X,Y,Width,Height property values are in pixels.
            /// </summary>
            public Rectangle Location;

            /// <summary>
            /// List of Word Number objects located in the Image.
            /// </summary>
            public List<OcrWord> Words = new List<OcrWord>();

            /// <summary>
            /// The Tesseract OCR Engines estimate of the accuracy of the Line - Range 0.0-100.0
            /// </summary>
            public double Confidence;
            public int BaselineOffset;
            public double BaselineAngle;

            /// <summary>
            /// Order position of the line.
            /// </summary>
            internal int LineIndex;

            /// <summary>
            /// Paragraph of the current Paragraph within the OCR'd image - Paragraphs can range from 0 - n + 1.
            /// </summary>
            public int ParagraphNumber;

            /// <summary>
            /// Line Number of the current Line within the OCR'd image - Lines can range from 0 - n + 1.
            /// </summary>
            public int LineNumber;

            /// <summary>
            /// Width in pixels.
            /// </summary>
            public int Width { get { return Location.Width; } }

            /// <summary>
            /// Height in pixels.
            /// </summary>
            public int Height { get { return Location.Height; } }

            /// <summary>
            /// X Pixel Value.
            /// </summary>
            public int X { get { return Location.X; } }

            /// <summary>
            /// Y Pixel Value.
            /// </summary>
            public int Y { get { return Location.Y; } }

            /// <summary>
            /// A cropped GdiPlus Bitmap image of the Line location from the Image.
            /// </summary>
            public Bitmap Image { get { return OwnerPage.CropImage(Location); } }

            /// <summary>
            /// Page number of the page within the OCR'd image - Lines can range from page 0 - n + 1.
            /// </summary>
            public int PageNumber { get { return OwnerPage.PageNumber; } }

            /// <summary>
            /// Unique identifier to this specific object in an OCR Read.
            /// </summary>
            public string OcrObjectId { get { return _jh3k57jkjsa.asa2547() + OwnerPage.PageNumber + _jh3k57jkjsa.asa2544() + ParagraphNumber + _jh3k57jkjsa.asa2544() + LineNumber; } }

            public override string ToString() { return this.Text; }

            /// <summary>
            /// A count of the Words read within the Line.
            /// </summary>
            public int WordCount { get { return Words.Count; } }

            /// <summary>
            /// The text of the line - This property contains all Words.
            /// </summary>
            public String Text
            {
                get
                {
                    // String.Join calls each word's ToString, which trims that word's text. A word
                    // whose Text is null throws here.
                    return String.Join(_jh3k57jkjsa.asa2551(), Words).Trim();
                }
            }
        }

        /// <summary>
        /// One page of a read. The page owns three MagickImage instances, which the finalizer
        /// releases. The temporary image can be released earlier with DisposeTemporaryImage.
        /// </summary>
        public class OcrPage
        {
            public OcrPage()
            {
            }

            /// <summary>
            /// OriginalImage sets the page Width and Height and is the source for every cropped
            /// image. Coordinates from Tesseract are relative to EnhancedSource, so they are scaled
            /// back in ToImageRectangle.
            /// </summary>
            internal MagickImage OriginalImage;
            internal MagickImage EnhancedSource;
            internal MagickImage TemporaryImage;
            private int _pageNumber;

            ///<summary> 
            ///The Barcodes found on this OCR Page.
            ///</summary> 
            public List<OcrBarcode> Barcodes = new List<OcrBarcode>();
            public List<OcrParagraph> Paragraphs = new List<OcrParagraph>();
            internal List<LayoutBlock> LayoutBlocks = new List<LayoutBlock>();

            /// <summary>
            /// The Page Width In Pixels.
            /// </summary>
            public int Width { get { return OriginalImage.Width; } }

            /// <summary>
            /// The Page Height In Pixels.
            /// </summary>
            public int Height { get { return OriginalImage.Height; } }

            /// <summary>
            /// Page number of the current page
            /// </summary>
            public int PageNumber { get { return _pageNumber; } }
            /// <summary>
            /// The setter is internal, so code outside the assembly can only read PageNumber.
            /// </summary>
            internal void SetPageNumber(int value)
            {
                _pageNumber = value;
            }

            public string Text
            {
                get
                {
                    // Paragraphs are separated by one blank line, and each paragraph's text comes
                    // from its ToString.
                    return String.Join(System.Environment.NewLine + System.Environment.NewLine, Paragraphs).Trim();
                }
            }

            public override string ToString()
            {
                return Text;
            }

            /// <summary>
            /// The most common font of the Page.
            /// </summary>
            public string FontName
            {
                get
                {
                    try
                    {
                        // A page without words gives a null group, and the catch returns null.
                        // Words is rebuilt on every call.
                        return (Words.Select(x => x.FontName).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).FirstOrDefault();
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// The most common font Size of the Page.
            /// </summary>
            public double FontSize
            {
                get
                {
                    try
                    {
                        // As with FontName, a page without words ends in the catch and returns 0.
                        return (Words.Select(x => x.FontSize).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).FirstOrDefault();
                    }
                    catch
                    {
                        return 0;
                    }
                }

            }

            /// <summary>
            /// A GdiPlus Bitmap of the enhanced Image used for OCR.
            /// </summary>
            public Bitmap EnhancedImage
            {
                get
                {
                    // Each call converts the image again and returns a new Bitmap, which the
                    // caller owns.
                    return this.EnhancedSource.ToBitmap();
                }
            }

            /// <summary>
            /// A GdiPlus Bitmap of the original Image.
            /// </summary>
            public Bitmap Image
            {
                get
                {
                    return OriginalImage.ToBitmap();
                }
            }


            /// <summary>
            /// A count of the Words read within the Page.
            /// </summary>
            public int WordCount
            {
                get
                {
                    // This counts through paragraphs and then lines, so it matches the length of
                    // Words.
                    int i = 0;
                    foreach (OcrParagraph p in Paragraphs)
                    {
                        i += p.WordCount;
                    }
                    return i;
                }
            }

            /// <summary>
            /// A collection of Words Objects read from an OCRed OcrPage.
            /// </summary>
            public OcrWord[] Words
            {
                get
                {
                    List<OcrWord> result = new List<OcrWord>();
                    foreach (OcrParagraph p in this.Paragraphs)
                    {
                        result.AddRange(p.Words);
                    }
                    return result.ToArray();
                }
            }

            /// <summary>
            /// This releases the native Magick images when the page is collected. The fields are
            /// nulled so nothing here refers to disposed images afterwards.
            /// </summary>
            ~OcrPage()
            {
                if (OriginalImage != null) OriginalImage.Dispose();
                if (EnhancedSource != null) EnhancedSource.Dispose();
                if (TemporaryImage != null) TemporaryImage.Dispose();
                this.OriginalImage = null;
                this.EnhancedSource = null;
                this.TemporaryImage = null;
            }

            internal void DisposeTemporaryImage()
            {
                // The field is nulled after disposal, so a second call does nothing.
                if (this.TemporaryImage != null)
                {
                    this.TemporaryImage.Dispose();
                }
                this.TemporaryImage = null;
            }

            public OcrLine[] LinesOfText
            {
                get
                {
                    List<OcrLine> result = new List<OcrLine>();
                    foreach (OcrParagraph p in this.Paragraphs)
                    {
                        result.AddRange(p.Lines);
                    }
                    return result.ToArray();
                }
            }

            public OcrCharacter[] Characters
            {
                get
                {
                    // Characters are flattened in paragraph, then word, then character order.
                    List<OcrCharacter> result = new List<OcrCharacter>();
                    foreach (OcrParagraph p in this.Paragraphs)
                    {
                        foreach (OcrWord w in p.Words)
                        {
                            result.AddRange(w.Characters);
                        }
                    }
                    return result.ToArray();
                }
            }

            internal Bitmap CropImage(Rectangle rect)
            {
                // Cropping works on a clone so OriginalImage keeps its full size for later crops
                // and for Width and Height.
                using (MagickImage cp = (MagickImage)OriginalImage.Clone())
                {
                    // This resets any page offset so the crop rectangle is measured from the pixel
                    // origin.
                    cp.RePage();
                    cp.Crop(new MagickGeometry((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));
                    // This drops the offset that the crop leaves behind, so the bitmap starts at 0,0.
                    cp.RePage();
                    return cp.ToBitmap();
                }
            }

            internal double GetVerticalScale()
            {
                // Zero means not yet computed. If the ratio itself is 0, it is simply recomputed
                // on each call.
                if (_pageScaleY == 0)
                {
                    // This is the enhanced height over the original height. For example, 2000 /
                    // 1000 gives 2.0.
                    _pageScaleY = (((double)EnhancedSource.Height) / ((double)Height));
                }

                return _pageScaleY;
            }

            internal double GetHorizontalScale()
            {
                if (_pageScaleX == 0)
                {
                    _pageScaleX = (((double)EnhancedSource.Width) / ((double)Width));
                }

                return _pageScaleX;
            }

            private double _pageScaleX = 0.0;
            private double _pageScaleY = 0.0;

            /// <summary>
            /// This maps a Tesseract box in enhanced-image pixels to original-image pixels. At
            /// scale 2.0, X1 = 300 becomes 150 and a width of 81 becomes 40.5, which rounds to 40.
            /// </summary>
            internal Rectangle ToImageRectangle(Tesseract.Rect bounds)
            {
                int x, y;
                double PageScaleX = GetHorizontalScale();
                double PageScaleY = GetVerticalScale();
                x = (int)Math.Round(((double)bounds.X1) / PageScaleX);
                y = (int)Math.Round(((double)bounds.Y1) / PageScaleY);

                var w = (int)Math.Round((((double)bounds.Width)) / PageScaleX);
                var h = (int)Math.Round((((double)bounds.Height)) / PageScaleY);

                // Math.Round rounds halves to even, so a width of 1 at scale 2.0 gives 0.5, which
                // rounds to 0. The clamp to 1 keeps the rectangle non-empty for cropping.
                if (w == 0) w = 1;
                if (h == 0) h = 1;

                Rectangle result = new Rectangle(x, y, w, h);
                return result;
            }


        }

        #endregion

        #region Nested type: TesseractDetected Word OcrPage Objects


        /// <summary>
        /// A paragraph made of lines. Its word count, word list and font values are all computed
        /// from Lines on each call.
        /// </summary>
        public class OcrParagraph
        {
            internal OcrPage OwnerPage;

            /// <summary>
            /// The area of an image where a paragraph was located. X,Y,Width,Height property values are in pixels.
            /// </summary>
            public Rectangle Location;

            /// <summary>
            /// The Tesseract OCR Engines calculated estimate of the accuracy of the Paragraph - Range: 0.0-100.0
            /// </summary>
            public double Confidence;

            /// <summary>
            /// List of LineNumber objects read during the OcrPage.
            /// </summary>
            public List<OcrLine> Lines = new List<OcrLine>();

            /// <summary>
            /// Order position read within the OcrPage. 
            /// </summary>
            internal int Index;

            internal LayoutBlock Block;

            /// <summary>
            /// Paragraph of the current Paragraph within the OCR'd image - Paragraphs can range from 0 - n + 1.
            /// </summary>
            public int ParagraphNumber;

            /// <summary>
            /// The broad direction of text within an Image, derived from Tesseracts LayoutAnalysis.
            /// LeftToRight = 1,
            /// RightToLeft = 2,
            /// TopToBottom = 3,
            /// BottomToTop = 4
            /// </summary>
            public TextFlow TextDirection;

            /// <summary>
            /// The Text orientation of the paragraph - in Degrees.
            /// </summary>
            public double TextOrientation;

            /// <summary>
            /// Width in pixels.
            /// </summary>
            public int Width { get { return Location.Width; } }

            /// <summary>
            /// Height in pixels.
            /// </summary>
            public int Height { get { return Location.Height; } }

            /// <summary>
            /// X Pixel Value.
            /// </summary>
            public int X { get { return Location.X; } }

            /// <summary>
            /// Y Pixel Value.
            /// </summary>
            public int Y { get { return Location.Y; } }

            /// <summary>
            /// A cropped GdiPlus Bitmap image of the Paragraph location from the Image.
            /// </summary>
            public Bitmap Image { get { return OwnerPage.CropImage(Location); } }

            /// <summary>
            /// Page number of the page within the OCR'd image - Paragraphs can range from page 0 - n + 1.
            /// </summary>
            public int PageNumber { get { return OwnerPage.PageNumber; } }

            /// <summary>
            /// All text of the Paragraph.
            /// </summary>
            public string Text
            {
                get
                {
                    // Lines are joined with single line breaks, and blank lines only appear
                    // between paragraphs.
                    return String.Join(System.Environment.NewLine, Lines).Trim();
                }
            }

            /// <summary>
            /// Unique identifier to this specific object in an OCR Read.
            /// </summary>
            public string OcrObjectId
            {
                get
                {
                    // The id combines the page number and ParagraphNumber, joined by strings from
                    // _jh3k57jkjsa.
                    return _jh3k57jkjsa.asa2541() + OwnerPage.PageNumber + _jh3k57jkjsa.asa2544() + ParagraphNumber;
                }
            }

            public override string ToString() { return this.Text; }

            /// <summary>
            /// A count of the Words read within the Paragraph.
            /// </summary>
            public int WordCount
            {
                get
                {
                    int wc = 0;
                    foreach (OcrLine l in Lines)
                    {
                        wc += l.WordCount;
                    }
                    return wc;
                }
            }

            /// <summary>
            /// A collection of Words Objects read from an OCR'd Paragraph.
            /// </summary>
            public OcrWord[] Words
            {
                get
                {
                    List<OcrWord> result = new List<OcrWord>();
                    foreach (OcrLine l in this.Lines)
                    {
                        result.AddRange(l.Words);
                    }
                    return result.ToArray();
                }
            }
            public string FontName
            {
                get
                {
                    try
                    {
                        // A paragraph without words makes First() throw on the null group, and the
                        // catch returns null.
                        return (Words.Select(x => x.FontName).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).First();
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// The most common font Size of the Paragraph.
            /// </summary>
            public double FontSize
            {
                get
                {
                    try
                    {
                        // When counts tie, the first size seen wins. A paragraph without words
                        // returns 0.
                        return (Words.Select(x => x.FontSize).GroupBy(x => x).OrderByDescending(x => x.Count()).FirstOrDefault()).First();
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// A recognised word with font hints and its characters. FontName and FontSize feed the
        /// most-common values of its paragraph and page.
        /// </summary>
        public class OcrWord
        {
            internal OcrPage OwnerPage;

            /// <summary>
            /// The area of an image where a word was located. X,Y,Width,Height property values are in pixels.
            /// </summary>
            public Rectangle Location;

            /// <summary>
            /// The Tesseract OCR Engines estimate of the accuracy of the Word in the Text - Range 0.0-100.0
            /// </summary>
            public double Confidence;

            /// <summary>
            /// All value of a Word read from an Image.
            /// </summary>
            public String Text;

            /// <summary>
            /// Order position of the word.
            /// </summary>
            internal int Sequence;

            /// <summary>
            /// Paragraph of the current Paragraph within the OCR'd image - Paragraphs can range from 0 - n + 1.
            /// </summary>
            public int ParagraphNumber;

            /// <summary>
            /// Line Number of the current Line within the OCR'd image - Lines can range from 0 - n + 1.
            /// </summary>
            public int LineNumber;

            /// <summary>
            /// Word Number of the current Word within the OCR'd image - Words can range from 0 - n + 1.
            /// </summary>
            public int WordNumber;

            /// <summary>
            /// The 3 Letter ISO code language code. 
            /// </summary>
            public string LanguageCode;

            /// <summary>
            /// Width in pixels.
            /// </summary>
            public int Width { get { return Location.Width; } }

            /// <summary>
            /// Height in pixels.
            /// </summary>
            public int Height { get { return Location.Height; } }

            /// <summary>
            /// X Pixel Value.
            /// </summary>
            public int X { get { return Location.X; } }

            /// <summary>
            /// Y Pixel Value.
            /// </summary>
            public int Y { get { return Location.Y; } }

            /// <summary>
            /// A cropped GdiPlus Bitmap image of the Word location from the Image.
            /// </summary>
            public Bitmap Image { get { return OwnerPage.CropImage(Location); } }

            /// <summary>
            /// Return true if the font indicated that Word is italic.
            /// </summary>
            public bool FontIsItalic;

            /// <summary>
            /// Return true if the font indicated that this Word is bold.
            /// </summary>
            public bool FontIsBold;

            /// <summary>
            /// Return true if the font indicated that the Word is the serif variant.
            /// </summary>
            public bool FontIsSerif;

            /// <summary>
            /// Return true if the Tesseract OCR Engine believes this Word is underlined. This is a non standard Tesseract feature using estimation and can not be correct all the time!
            /// </summary>
            public bool FontIsUnderlined;

            /// <summary>
            /// Return true if the Tesseract OCR Engine believes this Word was written using a fixed-width font (e.g. Courier)
            /// </summary>
            public bool FontIsFixedWidth;

            /// <summary>
            /// Return true if the Tesseract OCR Engin believes this Word is written using a caiigraphic font.
            /// Do not confuse calligraphic (Which means artfully written - most hand written prescriptions would be calligraphic) with calligraphy (The art of caiifgraphy)
            /// </summary>
            public bool FontIsCaligraphic;

            /// <summary>
            /// String value representing the font identified.
            /// </summary>
            public string FontName;

            /// <summary>
            /// The numerical value of the font size from 1 to 72. This is a Tesseract estimate and not the same as a typographic point - Use only as a guide!
            /// </summary>
            public double FontSize;

            /// <summary>
            /// The text direction within a Paragraph, derived from Tesseracts LayoutAnalysis
            /// LeftToRight = 1,
            /// RightToLeft = 2,
            /// TopToBottom = 3,
            /// BottomToTop = 4
            /// </summary>
            public TextFlow TextDirection;

            /// <summary>
            /// A list of all single Characters discovered in a Word object.
            /// </summary>
            public List<OcrCharacter> Characters = new List<OcrCharacter>();

            /// <summary>
            /// Page number of the page within the OCR'd image - Words can range from page 0 - n + 1.
            /// </summary>
            public int PageNumber { get { return OwnerPage.PageNumber; } }

            /// <summary>
            /// Unique identifier to this specific object in an OCR Read.
            /// </summary>
            public string OcrObjectId
            {
                get
                {
                    return _jh3k57jkjsa.asa2543() + OwnerPage.PageNumber + _jh3k57jkjsa.asa2544() + ParagraphNumber + _jh3k57jkjsa.asa2544() + LineNumber + _jh3k57jkjsa.asa2544() + WordNumber;
                }
            }

            /// <summary>
            /// This trims the word's text for use in OcrLine.Text. A null Text throws here.
            /// </summary>
            public override string ToString() { return this.Text.Trim(); }
        }

        /// <summary>
        /// The direction of text flow.
        /// </summary>
        public enum TextFlow
        {
            /// <summary>
            /// The values start at 1, so a TextFlow field that is never assigned reads as 0, which
            /// matches no named member.
            /// </summary>
            LeftToRight = 1,
            RightToLeft = 2,
            TopToBottom = 3,
            BottomToTop = 4
        }
        #endregion
    }
}
